/*
 * Bus handlers that edit the list of cell links stored in a table and fill the linked cells.
 * Setting or clearing a link over an area goes through SetArea, which reads the whole list,
 * changes it and writes it back. Filling asks the command's function for a value for each link
 * note.
 */
using System.Collections.Generic;
using NortaNia;
using SyroRex.Bus;
using NYAppCell.Commands.Links;

namespace NYAppCell.Links
{
    /// <summary>Sets and clears the links of a table's cells (LinkUtils), and fills the linked cells.</summary>
    public class LinkHandlers :
        ICommandHandler<SetLinkToCellAreaCommand>,
        ICommandHandler<ClearLinkToCellCommand>,
        ICommandHandler<ClearAllLinkToCellCommand>,
        ICommandHandler<FillLinkDefaultContentCommand>
    {
        public void Handle(SetLinkToCellAreaCommand command)
        {
            SetArea(command.Cell, command.Area, command.LinkNodeCode);
        }

        public void Handle(ClearLinkToCellCommand command)
        {
            SetArea(command.Cell, command.Area, null);
        }

        public void Handle(ClearAllLinkToCellCommand command)
        {
            // Replaces the stored list with an empty one, which removes every link in the table.
            command.Cell.SetCellLinkModels(new List<LinkModel>());
        }

        public void Handle(FillLinkDefaultContentCommand command)
        {
            var cell = command.Cell;
            foreach (var link in cell.GetCellLinkModels())
            {
                var value = command.GetLinkFirstValueFunc(link.Note);
                // A null value skips the cell. With AllFill set, any existing content is
                // overwritten; otherwise only empty cells get the value.
                if (value != null && (command.AllFill || string.IsNullOrEmpty(cell.GetCellString(link.Col, link.Row, link.Sheet))))
                {
                    cell.SetCellString(link.Col, link.Row, link.Sheet, value);
                }
            }
        }

        private static void SetArea(AxCELL50LibU.AxCell cell, NortaNia.Models.CellArea area, string note)
        {
            var links = cell.GetCellLinkModels();
            foreach (var position in cell.GetCellPositions(area))
            {
                // Removing the old link first keeps at most one link per position. Positions
                // outside the area keep their links.
                links.RemoveAll(m => m.Sheet == position.Sheet && m.Col == position.Col && m.Row == position.Row);
                // A null or empty note only removes links, which is how ClearLinkToCellCommand
                // clears an area.
                if (!string.IsNullOrEmpty(note))
                {
                    links.Add(new LinkModel { Sheet = position.Sheet, Col = position.Col, Row = position.Row, Note = note });
                }
            }
            cell.SetCellLinkModels(links);
        }
    }
}

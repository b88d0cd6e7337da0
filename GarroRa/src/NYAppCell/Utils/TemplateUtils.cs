using System.Collections.Generic;
using System.Security;
using System.Text.RegularExpressions;
using AxCELL50LibU;
using NortaNia;
using NYAppCell.Links;

namespace NYAppCell.Utils
{
    /// <summary>
    /// Fills a table's XML template: each {{NAME}} becomes the value set under NAME, else the text of the
    /// cell variable NAME, else the first text of the cells linked with code NAME, else nothing. The
    /// set values serve the next Build only.
    /// </summary>
    public static class TemplateUtils
    {
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public static void SetValue(string key, string value)
        {
            lock (Values)
            {
                Values[key] = value;
            }
        }

        public static string Build(AxCell cell, string xmlTemplate)
        {
            lock (Values)
            {
                var xml = Regex.Replace(xmlTemplate ?? string.Empty, @"\{\{([^{}]+)\}\}", match =>
                {
                    var name = match.Groups[1].Value.Trim();
                    string value;
                    if (!Values.TryGetValue(name, out value))
                    {
                        var position = cell.GetCellPositionByCellVar(name);
                        value = position != null ? cell.GetCellString(position) : cell.GetFirstContentByLinkCode(name);
                    }
                    return SecurityElement.Escape(value ?? string.Empty);
                });
                Values.Clear();
                return xml;
            }
        }
    }
}

using AxCELL50LibU;

namespace NYAppCell.Commands.Yuans
{
    /// <summary>Blanks the acceptance situation (验收情况) of an original record before it prints.</summary>
    public class ClearYuanCheckSituationCommand
    {
        public AxCell Cell { get; set; }
    }
}

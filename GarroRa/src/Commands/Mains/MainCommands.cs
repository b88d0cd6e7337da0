// What the panes ask of the main window.
namespace GarroRa.Commands.Mains
{
    /// <summary>A short message for the user.</summary>
    public class ShowNotifyCommand
    {
        public ShowNotifyCommand()
        {
        }

        public ShowNotifyCommand(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }

    /// <summary>A pane opened (HasTable) or closed its "已做" tree; the left area widens for it.</summary>
    public class ShowHasTableCommand
    {
        public bool HasTable { get; set; }

        public bool IsMbMode { get; set; }
    }
}

namespace SyroRex.WinForm.UserControls
{
    /// <summary>
    /// Which panel the splitter's button collapses: Left and Up collapse Panel1, Right and Down
    /// Panel2. The other values leave both panels in place and only fix the splitter.
    /// </summary>
    public enum SplitContainerType
    {
        Left,
        Right,
        Up,
        Down,
        Panel1,
        ExplorerType,
        Vertical,
        Simple
    }
}

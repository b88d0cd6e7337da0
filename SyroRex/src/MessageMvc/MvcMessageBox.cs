namespace SyroRex.WinForm.MessageMvc
{
    /// <summary>The message boxes of the message framework; the program names the class in a static using and calls none of it yet.</summary>
    public static class MvcMessageBox
    {
    }
}

namespace NortaNia.Models
{
    /// <summary>A key pressed in a cell: the key code and the Shift (1), Ctrl (2) and Alt (4) bits.</summary>
    public class KeyDownEventModel
    {
        public int KeyCode { get; set; }

        public int Shift { get; set; }
    }
}

using System.Windows.Forms;

namespace SyroRex.WinForm.Dialogs
{
    /// <summary>
    /// The base of the program's dialogs: Enter calls EnterHandler (OK) and Esc calls EscHandler
    /// (Cancel). A dialog that needs either key for itself switches it off through HandleEnterKey or
    /// HandleEscKey.
    /// </summary>
    public class DialogBase : Form
    {
        protected virtual bool HandleEnterKey
        {
            get { return true; }
        }

        protected virtual bool HandleEscKey
        {
            get { return true; }
        }

        protected virtual void EnterHandler()
        {
            DialogResult = DialogResult.OK;
        }

        protected virtual void EscHandler()
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter && HandleEnterKey)
            {
                EnterHandler();
                return true;
            }
            if (keyData == Keys.Escape && HandleEscKey)
            {
                EscHandler();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

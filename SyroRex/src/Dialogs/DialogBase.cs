using System;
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

        /// <summary>
        /// A handler's exception (a BizException for the user, say) goes to the application's
        /// thread-exception handler, as one from a click does; Mono would end the program instead.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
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
            }
            catch (Exception ex)
            {
                Application.OnThreadException(ex);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

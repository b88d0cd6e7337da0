using System;

namespace NortaNia.Forms
{
    public partial class EditFormV3
    {
        /// <summary>
        /// Mono's ShowDialog disables every other open Form, an editor embedded in the dialog being
        /// shown (TopLevel false) included, which then takes no mouse or key input. Embedded, the
        /// editor follows its window instead: it stays enabled while that window is.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!Enabled && !TopLevel && TopLevelControl != null && TopLevelControl != this && TopLevelControl.Enabled)
            {
                Enabled = true;
                return;
            }
            base.OnEnabledChanged(e);
        }
    }
}

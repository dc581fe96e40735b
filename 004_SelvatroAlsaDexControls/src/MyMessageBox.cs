/*
 * A static facade of MessageBox-style overloads that fill in defaults and forward every call to
 * FlexibleMessageForm.Show. The defaults are no owner, an empty caption, an OK button, no icon and
 * the first button as default. It also exposes a shared dictionary of FlexibleMessageForm
 * instances keyed by IntPtr. NextTopWindow reads that dictionary to compute a top coordinate that
 * lies below all registered forms. Nothing in this class adds or removes dictionary entries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvatro.AlsaDex.Controls.FlexibleMbox;

namespace Selvatro.AlsaDex.Controls
{
    public class MyMessageBox
    {
        /// <summary>
        /// The result starts at 10 and adds each form's height plus its top and bottom padding. For
        /// example, two forms of height 100 with padding 5 on every side give 10 + 110 + 110 = 230.
        /// </summary>
        public static int NextTopWindow()
        {
            int top = 10;

            // When no forms are registered the lock is skipped and 10 is returned. The lock
            // excludes only other code that locks this same dictionary instance, not the
            // dictionary's own internal writes.
            if (!Boxes.IsEmpty)
                lock (Boxes)
                    foreach (KeyValuePair<IntPtr, FlexibleMessageForm> window in Boxes)
                    {
                        top += window.Value.Height;
                        top += window.Value.Padding.Vertical;
                    }

            return top;
        }

        public static ConcurrentDictionary<IntPtr, FlexibleMessageForm> Boxes { get; } = new ConcurrentDictionary<IntPtr, FlexibleMessageForm>();

        /// <summary>
        /// Captured from IMyControl.Font once, when this class is first initialized.
        /// </summary>
        public static System.Drawing.Font FONT = IMyControl.Font;

        /// <summary>
        /// Each overload supplies the defaults for the parameters it omits, so omitted arguments
        /// never reach FlexibleMessageForm as null, except the owner.
        /// </summary>
        public static DialogResult Show(string text) => FlexibleMessageForm.Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text) => FlexibleMessageForm.Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption) => FlexibleMessageForm.Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => FlexibleMessageForm.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => FlexibleMessageForm.Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => FlexibleMessageForm.Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => FlexibleMessageForm.Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => FlexibleMessageForm.Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => FlexibleMessageForm.Show(null, text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => FlexibleMessageForm.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}

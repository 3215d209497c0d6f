/*
 * Message boxes with Polish captions. AddDialogButtons docks an OK and Cancel button bar at the
 * bottom of a form and wires both buttons to its dialog result.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Common.UI
{
    public static class CommonDialogs
    {
        public static void MessageBoxInfo(string text)
        {
            MessageBox.Show(text, "Informacja");
        }

        public static void MessageBoxError(string text)
        {
            MessageBox.Show(text, "Błąd");
        }

        public static void MessageBoxError(Exception exception)
        {
            // Only the exception's Message is shown. Inner exceptions and the stack trace are not.
            MessageBoxError(exception.Message);
        }

        public static void AddDialogButtons(XtraForm dialog)
        {
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow the first control added, Cancel, sits at the far right and
            // OK sits to its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            dialog.Controls.Add(buttons);
            // Enter triggers OK and Escape triggers Cancel. Each button's DialogResult closes a
            // form shown modally.
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
        }
    }
}

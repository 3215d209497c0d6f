/*
 * Holds the database session that one module shares and shows a small wait window. ShowWaiter
 * opens the window and CloseWaiter closes it.
 */
using DevExpress.XtraEditors;
using NHibernate;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Core.View.Views
{
    public class ModuleContext
    {
        /// <summary>
        /// Only the latest window is kept, so a second ShowWaiter replaces the reference to the
        /// first.
        /// </summary>
        private Form waiter;

        public ISession DbSession { get; set; }

        public void ShowWaiter(string caption, string description)
        {
            this.waiter = new XtraForm { Text = caption, ClientSize = new Size(300, 70), ControlBox = false, StartPosition = FormStartPosition.CenterScreen };
            this.waiter.Controls.Add(new Label { Text = description, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            this.waiter.Show();
            // Refresh paints the label right away, because the caller's work goes on running on
            // the UI thread.
            this.waiter.Refresh();
        }

        public void CloseWaiter()
        {
            // The null check lets CloseWaiter run even when no window is open.
            this.waiter?.Close();
            this.waiter = null;
        }
    }
}

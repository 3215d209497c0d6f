/*
 * A dialog listing loaded JPK files by name and period, so the user can pick one to analyse.
 */
using Common.Types;
using Common.UI;
using DevExpress.XtraEditors;
using Meltalix.Data.Items;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Analizer.View.Dialogs
{
    public class WybierzJpkDialog : XtraForm
    {
        private readonly CustomGridView jpkView = new CustomGridView();

        public WybierzJpkDialog(List<JpkItem> items)
        {
            this.Text = "Wybierz plik JPK";
            this.ClientSize = new Size(500, 300);
            this.jpkView.Columns.AddVisible(nameof(JpkItem.NazwaPliku), "Nazwa pliku");
            this.jpkView.Columns.AddVisible(nameof(JpkItem.Okres), "Okres");
            // The grid is bound to the caller's list as given, for example the newest-first
            // JpkItems from JpkLoader.
            this.Controls.Add(new CustomGridControl { Dock = DockStyle.Fill, MainView = this.jpkView, DataSource = items });
            CommonDialogs.AddDialogButtons(this);
        }

        /// <summary>
        /// The focused row, or null when the list is empty. Read this after the dialog returns OK.
        /// </summary>
        public JpkItem SelectedItem => (JpkItem)this.jpkView.GetFocusedRow();
    }
}

/*
 * A grid listing analysis results in five captioned columns, bound to the list passed to Init.
 */
using Common.Core.View.Views;
using Common.Types;
using DevExpress.XtraEditors;
using Meltalix.DB.Model;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common.Analizer.View.Controls
{
    public class AnalizResultControl : XtraUserControl
    {
        private readonly CustomGridControl resultsGrid = new CustomGridControl { Dock = DockStyle.Fill };
        private readonly CustomGridView resultsView = new CustomGridView();

        public AnalizResultControl()
        {
            // The view must be set as MainView before columns are added, or they would not appear
            // in this grid.
            this.resultsGrid.MainView = this.resultsView;
            // The fields are named with nameof, so renaming a JpkAnalizeResult property keeps the
            // binding in step.
            this.resultsView.Columns.AddVisible(nameof(JpkAnalizeResult.TypRejestru), "Typ rejestru");
            this.resultsView.Columns.AddVisible(nameof(JpkAnalizeResult.NumerDokumentu), "Numer dokumentu");
            this.resultsView.Columns.AddVisible(nameof(JpkAnalizeResult.NazwaKontrahenta), "Nazwa kontrahenta");
            this.resultsView.Columns.AddVisible(nameof(JpkAnalizeResult.NipKontrahenta), "NIP kontrahenta");
            this.resultsView.Columns.AddVisible(nameof(JpkAnalizeResult.Opis), "Opis");
            this.Controls.Add(this.resultsGrid);
        }

        public void Init(ModuleContext context, Kontrahenci client, List<JpkAnalizeResult> results)
        {
            // The grid shows the given list directly. A null list leaves the grid empty.
            this.resultsGrid.DataSource = results;
        }
    }
}

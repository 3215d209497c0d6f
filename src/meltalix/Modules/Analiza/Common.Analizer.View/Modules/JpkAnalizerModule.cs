/*
 * Provides a ribbon view for checking a client's JPK file. The user picks a client and a period,
 * loads a JPK file into the grid on the first tab, and runs analyses whose results appear on extra
 * tabs. CreateMenu builds the ribbon and the controller. PobierzDane loads candidate files and
 * picks one. SetJpkItem binds it and rebuilds tabs from results already stored for it. Each
 * analysis button goes through StartAnalize, which saves its results and shows them on a tab found
 * or created by title. CreateMenu must run before any handler, because it creates analizeModule.
 */
using Common.Analizer.View.Controls;
using Common.Analizer.View.Dialogs;
using Common.Core.View.Views;
using Common.Enums;
using Common.Functions.DataLoaders;
using Common.Types;
using Common.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using Meltalix.Business;
using Meltalix.Data.Items;
using Meltalix.DB;
using Meltalix.DB.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;

namespace Common.Analizer.View.Modules
{
    public class JpkAnalizerModule : BaseModuleView
    {
        /// <summary>
        /// Created in CreateMenu and tied to the context's database session; SetJpkItem reads
        /// stored results through it and StartAnalize saves new results through it.
        /// </summary>
        private AnalizeModuleController analizeModule;

        private BarEditItem clientsItem;
        private BarEditItem okresItem;
        /// <summary>
        /// The file currently shown in the grid; it is null until a load picks a file, and
        /// StartAnalize refuses to run while it is null.
        /// </summary>
        private JpkItem jpkItem;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraTab.XtraTabControl mainTabs;
        private DevExpress.XtraTab.XtraTabPage plikTabPage;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private Common.Types.CustomGridControl jpkGrid;
        private System.Windows.Forms.BindingSource jpkRowItemBindingSource;
        private Common.Types.CustomGridView jpkView;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerDokumentu;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwaKontahenta;
        private DevExpress.XtraGrid.Columns.GridColumn colNipKontrahenta;
        private DevExpress.XtraGrid.Columns.GridColumn colDataZakupu;
        private DevExpress.XtraGrid.Columns.GridColumn colDataWplywu;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colNetto;
        private DevExpress.XtraGrid.Columns.GridColumn colVat;
        private DevExpress.XtraGrid.Columns.GridColumn colBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn colTyp;
        private DevExpress.XtraEditors.TextEdit fileNameEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.Columns.GridColumn colKodyJpk;

        /// <summary>
        /// The lookup created in CreateMenu is given Kontrahenci.ID as its second field, and
        /// GetKlient passes this value to DbSession.Get; it is null while no client is chosen.
        /// </summary>
        private int? ClientLoginId
        {
            get
            {
                return (int?)clientsItem.EditValue;
            }
        }

        /// <summary>
        /// Unboxes the date editor's value, which CreateMenu sets to one month before the current
        /// date; it serves as the end of the load range in PobierzDane.
        /// </summary>
        private DateTime Okres
        {
            get
            {
                return (DateTime)okresItem.EditValue;
            }
        }

        public JpkAnalizerModule() : base()
        {
            InitializeComponent();
        }

        public override void CreateMenu(string module_name)
        {
            analizeModule = new AnalizeModuleController(this.Context.DbSession);

            RibbonPageGroup group1 = CreateGroup("Opcje");
            // The lookup is filled once, when the menu is built, so clients added later do not
            // appear until the module is recreated.
            this.clientsItem = CreateLookUpItem<Kontrahenci>("Klient", group1, Meltalix.DB.DataLoaders.LoadKontrahenci(this.Context.DbSession, true),
                        nameof(Kontrahenci.OptimaLogin), nameof(Kontrahenci.ID));
            this.okresItem = CreateDateItem("Okres", group1, DateTime.Now.AddMonths(-1), false, true, 150);
            CreateButtonItem("Pobierz dane", group1, 72, PobierzDane_ItemClick);

            RibbonPageGroup group2 = CreateGroup("Analizy");
            var button1 = CreateButtonItem("Analiza TP", group2, 73, TpAnaliz_ItemClick);
            AddToolTip(button1, "Analizuje plik JPK pod kątem transakcji powiązanych klienta z kontrahentami.");
            var button2 = CreateButtonItem("Analiza duplikatów", group2, 74, DuplicateAnaliz_ItemClick);
            AddToolTip(button2, "Analizuje plik JPK za wybrany okres czasu pod kątem zduplikowanych faktur.");
            var button3 = CreateButtonItem("Analiza statusu VAT", group2, 76, StatusVatAnaliz_ItemClick);
            AddToolTip(button3, "Analizuje czy kontrahenci są czynnymi podatnikami VAT.");
            var button4 = CreateButtonItem("Analiza statusu NIP", group2, 75, StatusNipAnaliz_ItemClick);
            AddToolTip(button4, "Analizuje poprawność numeru NIP.");
            var button5 = CreateButtonItem("Analiza dat sprzedaży", group2, 77, DatySprzedazyAnaliz_ItemClick);
            AddToolTip(button5, "Analizuje zgodność daty sprzedaży dokumentów z miesiącem jego zaksięgowania.");

            base.CreateMenu(module_name);
        }

        /// <summary>
        /// Returns null without touching the database when no client is selected; otherwise loads
        /// the entity by the selected key.
        /// </summary>
        private Kontrahenci GetKlient()
        {
            if (!ClientLoginId.HasValue)
            {
                return null;
            }

            return this.Context.DbSession.Get<Kontrahenci>(ClientLoginId);
        }

        /// <summary>
        /// Checks run in order: configured JPK directory, then selected client; nothing is cleared
        /// unless both pass.
        /// </summary>
        private void PobierzDane_ItemClick(object sender, ItemClickEventArgs e)
        {
            var path = ConfiguractionWrapper.GetConfigValue<string>(KonfiguracjaField.ScieżkaJpk, this.Context.DbSession, null);

            if (!Directory.Exists(path))
            {
                CommonDialogs.MessageBoxInfo("Brak ustawionego katalogu JPK, lub brak dostępu do niego");
                return;
            }

            if (!ClientLoginId.HasValue)
            {
                CommonDialogs.MessageBoxInfo("Wybierz klienta");
                return;
            }

            // Reset before loading so that a failed or cancelled load leaves no stale file for
            // StartAnalize to analyse.
            this.jpkItem = null;
            this.jpkRowItemBindingSource.Clear();

            this.Context.ShowWaiter("Pobieranie pliku JPK", "Proszę czekać");

            try
            {
                // Drops result tabs of the previous file, because they would no longer match the
                // grid.
                this.ClearTabPages();

                var jpkLoader = new JpkLoader(this.Context.DbSession);
                // Searches a window of twelve months ending at the selected period, so files from
                // earlier months of that year can also be chosen.
                jpkLoader.Load(this.GetKlient().OptimaLogin, this.Okres.AddMonths(-12), this.Okres);

                // Closed before choosing a file, so the selection dialog is not shown under the
                // waiter.
                this.Context.CloseWaiter();

                // With zero files nothing is bound and the grid stays empty; one file is taken
                // directly; several open a chooser, and cancelling it leaves jpkItem null.
                if (jpkLoader.JpkItems.Count == 1)
                {
                    SetJpkItem(jpkLoader.JpkItems[0]);
                } else if (jpkLoader.JpkItems.Count > 1)
                {
                    var dlg = new WybierzJpkDialog(jpkLoader.JpkItems);
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    SetJpkItem(dlg.SelectedItem);
                }
            } catch (Exception ex)
            {
                // Errors raised by the loader come before the normal CloseWaiter call, so the
                // waiter is closed here as well.
                CommonDialogs.MessageBoxError(ex);
                this.Context.CloseWaiter();
            }

        }

        /// <summary>
        /// Binds the file's rows and shows its name. Results are restored only when the file has a
        /// stored JpkFile, and the restored results come from what StartAnalize saved earlier.
        /// </summary>
        private void SetJpkItem(JpkItem jpkItem)
        {
            this.jpkItem = jpkItem;
            
            jpkRowItemBindingSource.DataSource = jpkItem.Items;
            this.fileNameEdit.Text = jpkItem.NazwaPliku;

            if (jpkItem.JpkFile == null)
            {
                return;
            }

            var results = this.analizeModule.GetAnalizeResults(jpkItem.JpkFile);
            CreateTabPages(results);
        }

        /// <summary>
        /// Each analysis type becomes one tab, titled by the type's description attribute;
        /// AddTabPage reuses a tab that already has that title.
        /// </summary>
        private void CreateTabPages(Dictionary<AnalizeType, List<JpkAnalizeResult>> items)
        {
            foreach (var item in items)
            {
                AddTabPage(Common.Functions.Tools.DescriptionAttr(item.Key), item.Value);
            }
        }

        private void TpAnaliz_ItemClick(object sender, ItemClickEventArgs e)
        {
            StartAnalize<TPAnalizer>();
        }

        /// <summary>
        /// The duplicate analysis is the only one that takes a month count, read from a dialog;
        /// cancelling it skips the analysis.
        /// </summary>
        private void DuplicateAnaliz_ItemClick(object sender, ItemClickEventArgs e)
        {

            var dlg = new DuplikatyParamsDialog();
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            StartAnalize<DuplicateAnalizer>(dlg.IloscMiesiecy);
        }

        private void StatusVatAnaliz_ItemClick(object sender, ItemClickEventArgs e)
        {
            StartAnalize<StatusVatAnalizer>();
        }

        private void StatusNipAnaliz_ItemClick(object sender, ItemClickEventArgs e)
        {
            StartAnalize<StatusNipAnalizer>();
        }

        private void DatySprzedazyAnaliz_ItemClick(object sender, ItemClickEventArgs e)
        {
            StartAnalize<DateAnalizer>();
        }

        /// <summary>
        /// miesiaceWstecz defaults to 0 for analyses that ignore it. The analyzer is built through
        /// MainAnalizer, initialised with the session and client, and run on the current file. Its
        /// results are saved for the file's JpkFile and then shown on a tab titled AnalizerName,
        /// which is then selected.
        /// </summary>
        private void StartAnalize<T>(int miesiaceWstecz = 0) where T : IAnalizer, new()
        {
            if (this.jpkItem == null)
            {
                CommonDialogs.MessageBoxError("Wybierz klienta, oraz pobierz dane");
                return;
            }

            this.Context.ShowWaiter("Trwa analiza pliku JPK", "Proszę czekać");

            try
            {
                var analizerFactory = new MainAnalizer<T>();
                IAnalizer analizer = analizerFactory.GetInstance();

                var klient = this.GetKlient();
                // A client cleared after loading stops here with the waiter closed and no message.
                if (klient == null)
                {
                    this.Context.CloseWaiter();
                    return;
                }

                analizer.Init(this.Context.DbSession, klient);
                analizer.DoAnalize(new AnalizParams { MiesiaceWstecz = miesiaceWstecz }, this.jpkItem);

                // Saving before display means a later reload of the same file shows these results
                // through SetJpkItem.
                this.analizeModule.SaveAnalizeResults(this.jpkItem.JpkFile, analizer.ResultsItems, analizer.AnalizeType);

                AddTabPage(analizer.AnalizerName, analizer.ResultsItems);
                this.mainTabs.SelectedTabPage = this.mainTabs.TabPages.FirstOrDefault(w => w.Text == analizer.AnalizerName);

                // An empty result still gets a visible, empty tab; the message only explains why
                // it is empty.
                if (analizer.ResultsItems.Count == 0)
                {
                    CommonDialogs.MessageBoxInfo("Analiza nie wykazała żadnych wyników.");
                }
            } catch (Exception ex)
            {
                CommonDialogs.MessageBoxError(ex);
            }

            // Reached after both success and a caught error, so the waiter is always closed except
            // on the early client return, which closes it itself.
            this.Context.CloseWaiter();
        }

        /// <summary>
        /// Tabs are matched by exact title. A reused tab must hold an AnalizResultControl as its
        /// first control, and Init replaces its contents with the new results and the current
        /// client.
        /// </summary>
        private void AddTabPage(string tabPageTitle, List<JpkAnalizeResult> results)
        {
            var tabPage = this.mainTabs.TabPages.FirstOrDefault(z => z.Text == tabPageTitle);

            AnalizResultControl resultControl;
            if (tabPage == null)
            {
                tabPage = new XtraTabPage { Text = tabPageTitle };

                resultControl = new AnalizResultControl { Dock = DockStyle.Fill };
                tabPage.Controls.Add(resultControl);

                this.mainTabs.TabPages.Add(tabPage);
            }
            else
            {
                resultControl = (AnalizResultControl)tabPage.Controls[0];
            }

            resultControl.Init(this.Context, this.GetKlient(), results);
        }

        
        /// <summary>
        /// Pages are collected first and removed afterwards, because removing inside the index loop
        /// would shift later pages down and skip every second one. For tabs JPK, A and B this
        /// collects A and B and keeps JPK.
        /// </summary>
        private void ClearTabPages()
        {
            var pagesToRemove = new List<XtraTabPage>();

            // starts at index 1 to keep the JPK tab
            for (int i = 1; i < this.mainTabs.TabPages.Count; i++)
            {
                pagesToRemove.Add(this.mainTabs.TabPages[i]);
            } 

            foreach (XtraTabPage p in pagesToRemove)
            {
                this.mainTabs.TabPages.Remove(p);
            }
        }

        /// <summary>
        /// Shows the description of the TypRejestru value instead of its raw enum name. Negative
        /// row handles, such as the auto-filter row, are left as they are.
        /// </summary>
        private void JpkView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column == this.colTyp && e.RowHandle > -1)
            {
                e.DisplayText = Common.Functions.Tools.DescriptionAttr((TypRejestru)e.CellValue);
            }
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base view
        /// release the ribbon and the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The ribbon and status bar come from the base view, and the grid is
        /// bound through a binding source typed to JpkRowItem. Netto and Vat show sum footers, and
        /// Brutto is added to the grid but never made visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.mainTabs = new DevExpress.XtraTab.XtraTabControl();
            this.plikTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.fileNameEdit = new DevExpress.XtraEditors.TextEdit();
            this.jpkGrid = new Common.Types.CustomGridControl();
            this.jpkRowItemBindingSource = new System.Windows.Forms.BindingSource();
            this.jpkView = new Common.Types.CustomGridView();
            this.colTyp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumerDokumentu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwaKontahenta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNipKontrahenta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataZakupu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataWplywu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKodyJpk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).BeginInit();
            this.mainTabs.SuspendLayout();
            this.plikTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkRowItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 577);
            this.ribbonStatusBar.Size = new System.Drawing.Size(1221, 21);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ribbon.SearchEditItem.EditWidth = 150;
            this.ribbon.SearchEditItem.Id = -5000;
            this.ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.Size = new System.Drawing.Size(1221, 165);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.mainTabs);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 165);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1221, 412);
            this.layoutControl1.TabIndex = 6;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // mainTabs
            // 
            this.mainTabs.AppearancePage.Header.Font = new System.Drawing.Font("Ubuntu", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mainTabs.AppearancePage.Header.Options.UseFont = true;
            this.mainTabs.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Ubuntu Light", 9.749999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mainTabs.AppearancePage.HeaderActive.Options.UseFont = true;
            this.mainTabs.AppearancePage.HeaderDisabled.Font = new System.Drawing.Font("Ubuntu", 9.749999F);
            this.mainTabs.AppearancePage.HeaderDisabled.Options.UseFont = true;
            this.mainTabs.AppearancePage.HeaderHotTracked.Font = new System.Drawing.Font("Ubuntu", 9.749999F);
            this.mainTabs.AppearancePage.HeaderHotTracked.Options.UseFont = true;
            this.mainTabs.Location = new System.Drawing.Point(7, 7);
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.SelectedTabPage = this.plikTabPage;
            this.mainTabs.Size = new System.Drawing.Size(1207, 398);
            this.mainTabs.TabIndex = 4;
            this.mainTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.plikTabPage});
            // 
            // plikTabPage
            // 
            this.plikTabPage.Controls.Add(this.layoutControl2);
            this.plikTabPage.Name = "plikTabPage";
            this.plikTabPage.Size = new System.Drawing.Size(1205, 368);
            this.plikTabPage.Text = "JPK";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.fileNameEdit);
            this.layoutControl2.Controls.Add(this.jpkGrid);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup1;
            this.layoutControl2.Size = new System.Drawing.Size(1205, 368);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // fileNameEdit
            // 
            this.fileNameEdit.Location = new System.Drawing.Point(92, 7);
            this.fileNameEdit.MenuManager = this.ribbon;
            this.fileNameEdit.Name = "fileNameEdit";
            this.fileNameEdit.Properties.Appearance.Font = new System.Drawing.Font("Ubuntu", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fileNameEdit.Properties.Appearance.Options.UseFont = true;
            this.fileNameEdit.Properties.ReadOnly = true;
            this.fileNameEdit.Size = new System.Drawing.Size(1106, 24);
            this.fileNameEdit.StyleController = this.layoutControl2;
            this.fileNameEdit.TabIndex = 5;
            // 
            // jpkGrid
            // 
            this.jpkGrid.DataSource = this.jpkRowItemBindingSource;
            this.jpkGrid.Location = new System.Drawing.Point(7, 35);
            this.jpkGrid.MainView = this.jpkView;
            this.jpkGrid.MenuManager = this.ribbon;
            this.jpkGrid.Name = "jpkGrid";
            this.jpkGrid.Size = new System.Drawing.Size(1191, 326);
            this.jpkGrid.TabIndex = 4;
            this.jpkGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.jpkView});
            // 
            // jpkRowItemBindingSource
            // 
            this.jpkRowItemBindingSource.DataSource = typeof(Meltalix.Data.Items.JpkRowItem);
            // 
            // jpkView
            // 
            this.jpkView.Appearance.FooterPanel.Font = new System.Drawing.Font("Ubuntu", 9.749999F);
            this.jpkView.Appearance.FooterPanel.Options.UseFont = true;
            this.jpkView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Ubuntu Light", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.jpkView.Appearance.HeaderPanel.Options.UseFont = true;
            this.jpkView.Appearance.Row.Font = new System.Drawing.Font("Ubuntu", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.jpkView.Appearance.Row.Options.UseFont = true;
            this.jpkView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTyp,
            this.colNumerDokumentu,
            this.colNazwaKontahenta,
            this.colNipKontrahenta,
            this.colDataZakupu,
            this.colDataWplywu,
            this.colKodyJpk,
            this.colNetto,
            this.colVat,
            this.colBrutto});
            this.jpkView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.jpkView.GridControl = this.jpkGrid;
            this.jpkView.IndicatorWidth = 45;
            this.jpkView.Name = "jpkView";
            this.jpkView.OptionsView.ShowAutoFilterRow = true;
            this.jpkView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.jpkView.OptionsView.ShowFooter = true;
            this.jpkView.OptionsView.ShowGroupPanel = false;
            this.jpkView.ShowFindRow = true;
            this.jpkView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.JpkView_CustomDrawCell);
            // 
            // colTyp
            // 
            this.colTyp.Caption = "Typ rejestru";
            this.colTyp.FieldName = "TypRejestru";
            this.colTyp.Name = "colTyp";
            this.colTyp.OptionsColumn.AllowEdit = false;
            this.colTyp.OptionsColumn.ReadOnly = true;
            this.colTyp.Visible = true;
            this.colTyp.VisibleIndex = 0;
            // 
            // colNumerDokumentu
            // 
            this.colNumerDokumentu.Caption = "Numer dokumentu";
            this.colNumerDokumentu.FieldName = "NumerDokumentu";
            this.colNumerDokumentu.Name = "colNumerDokumentu";
            this.colNumerDokumentu.OptionsColumn.AllowEdit = false;
            this.colNumerDokumentu.OptionsColumn.ReadOnly = true;
            this.colNumerDokumentu.Visible = true;
            this.colNumerDokumentu.VisibleIndex = 1;
            // 
            // colNazwaKontahenta
            // 
            this.colNazwaKontahenta.Caption = "Nazwa kontrahenta";
            this.colNazwaKontahenta.FieldName = "NazwaKontahenta";
            this.colNazwaKontahenta.Name = "colNazwaKontahenta";
            this.colNazwaKontahenta.OptionsColumn.AllowEdit = false;
            this.colNazwaKontahenta.OptionsColumn.ReadOnly = true;
            this.colNazwaKontahenta.Visible = true;
            this.colNazwaKontahenta.VisibleIndex = 2;
            // 
            // colNipKontrahenta
            // 
            this.colNipKontrahenta.Caption = "NIP kontrahenta";
            this.colNipKontrahenta.FieldName = "NipKontrahenta";
            this.colNipKontrahenta.Name = "colNipKontrahenta";
            this.colNipKontrahenta.OptionsColumn.AllowEdit = false;
            this.colNipKontrahenta.OptionsColumn.ReadOnly = true;
            this.colNipKontrahenta.Visible = true;
            this.colNipKontrahenta.VisibleIndex = 3;
            // 
            // colDataZakupu
            // 
            this.colDataZakupu.Caption = "Data zakupu/sprzedaży";
            this.colDataZakupu.FieldName = "DataZakupu";
            this.colDataZakupu.Name = "colDataZakupu";
            this.colDataZakupu.OptionsColumn.AllowEdit = false;
            this.colDataZakupu.OptionsColumn.ReadOnly = true;
            this.colDataZakupu.Visible = true;
            this.colDataZakupu.VisibleIndex = 4;
            // 
            // colDataWplywu
            // 
            this.colDataWplywu.Caption = "Data wpływu";
            this.colDataWplywu.FieldName = "DataWplywu";
            this.colDataWplywu.Name = "colDataWplywu";
            this.colDataWplywu.OptionsColumn.AllowEdit = false;
            this.colDataWplywu.OptionsColumn.ReadOnly = true;
            this.colDataWplywu.Visible = true;
            this.colDataWplywu.VisibleIndex = 5;
            // 
            // colKodyJpk
            // 
            this.colKodyJpk.Caption = "Oznaczenia";
            this.colKodyJpk.FieldName = "KodyJpk";
            this.colKodyJpk.Name = "colKodyJpk";
            this.colKodyJpk.OptionsColumn.AllowEdit = false;
            this.colKodyJpk.OptionsColumn.ReadOnly = true;
            this.colKodyJpk.Visible = true;
            this.colKodyJpk.VisibleIndex = 6;
            // 
            // colNetto
            // 
            this.colNetto.Caption = "Kwota netto";
            this.colNetto.FieldName = "Netto";
            this.colNetto.Name = "colNetto";
            this.colNetto.OptionsColumn.AllowEdit = false;
            this.colNetto.OptionsColumn.ReadOnly = true;
            this.colNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Netto", "{0:0.##}")});
            this.colNetto.Visible = true;
            this.colNetto.VisibleIndex = 7;
            // 
            // colVat
            // 
            this.colVat.Caption = "Kwota VAT";
            this.colVat.FieldName = "Vat";
            this.colVat.Name = "colVat";
            this.colVat.OptionsColumn.AllowEdit = false;
            this.colVat.OptionsColumn.ReadOnly = true;
            this.colVat.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Vat", "{0:0.##}")});
            this.colVat.Visible = true;
            this.colVat.VisibleIndex = 8;
            // 
            // colBrutto
            // 
            this.colBrutto.Caption = "Kwota brutto";
            this.colBrutto.FieldName = "Brutto";
            this.colBrutto.Name = "colBrutto";
            this.colBrutto.OptionsColumn.AllowEdit = false;
            this.colBrutto.OptionsColumn.ReadOnly = true;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.999999F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1205, 368);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.jpkGrid;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1195, 330);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.fileNameEdit;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(1195, 28);
            this.layoutControlItem3.Text = "Nazwa pliku:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(82, 15);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.Root.Size = new System.Drawing.Size(1221, 412);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.mainTabs;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1211, 402);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // JpkAnalizerModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1221, 598);
            this.Controls.Add(this.layoutControl1);
            this.HelpUrl = "https://pomoc.example/wiedza/jpk-analizator/";
            this.IconOptions.ShowIcon = false;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "JpkAnalizerModule";
            this.Text = "JpkAnalizerModule";
            this.Controls.SetChildIndex(this.ribbon, 0);
            this.Controls.SetChildIndex(this.ribbonStatusBar, 0);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).EndInit();
            this.mainTabs.ResumeLayout(false);
            this.plikTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkRowItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

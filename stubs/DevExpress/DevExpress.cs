// Stand-in for DevExpress WinForms, which no registry serves: the members that Meltalix calls, on Windows Forms controls.
// Appearance, padding, ids, summaries, footers, filter and find rows are taken, not drawn; icons stay blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    // the pages of a tab control or the groups of a ribbon page: adding or removing one adds or removes its control
    public class ControlCollection<T> : Collection<T> where T : Control
    {
        private readonly Control owner;

        public ControlCollection(Control owner)
        {
            this.owner = owner;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            this.owner.Controls.Add(item);
        }

        protected override void RemoveItem(int index)
        {
            this.owner.Controls.Remove(this[index]);
            base.RemoveItem(index);
        }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum }
}

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Left, Right }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
    }

    public class BarItemImageOptions
    {
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public int ImageIndex { get; set; }
    }

    public class BarItem
    {
        private static readonly ToolTip toolTip = new ToolTip { ShowAlways = true };

        public int Id { get; set; }
        public string Caption { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        internal Control Link { get; set; }

        /// <summary>
        /// Hint can only be set in this stub, where it becomes a tooltip on the control made when
        /// the item was added to ItemLinks; DevExpress's BarItem.Hint can also be read back.
        /// </summary>
        public string Hint
        {
            set { toolTip.SetToolTip(this.Link, value); }
        }

        public event ItemClickEventHandler ItemClick;

        internal virtual Control CreateLink()
        {
            var button = new Button { Text = this.Caption, AutoSize = true, Height = 60 };
            button.Click += (sender, e) => this.ItemClick?.Invoke(this, new ItemClickEventArgs());
            return button;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarEditItem : BarItem
    {
        public Control Edit { get; set; }
        /// <summary>
        /// EditWidth is stored but never applied to the editor here, unlike DevExpress, which sizes
        /// the item's edit box by it.
        /// </summary>
        public int EditWidth { get; set; }
        public object EditValue => ((IEditValue)this.Edit).EditValue;

        internal override Control CreateLink()
        {
            var link = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            link.Controls.Add(new Label { Text = this.Caption, AutoSize = true });
            link.Controls.Add(this.Edit);
            return link;
        }
    }

    public class BarItemLinkCollection
    {
        private readonly Control owner;

        public BarItemLinkCollection(Control owner)
        {
            this.owner = owner;
        }

        public void Add(BarItem item)
        {
            item.Link = item.CreateLink();
            this.owner.Controls.Add(item.Link);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonControl : TabControl, ISupportInitialize
    {
        public RibbonControl()
        {
            this.Dock = DockStyle.Top;
            this.Pages = new ControlCollection<RibbonPage>(this);
        }

        public ControlCollection<RibbonPage> Pages { get; }
        public BarItem ExpandCollapseItem { get; } = new BarButtonItem();
        public BarEditItem SearchEditItem { get; } = new BarEditItem();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class RibbonPage : TabPage
    {
        public RibbonPage()
        {
            var groups = new FlowLayoutPanel { Dock = DockStyle.Fill };
            this.Controls.Add(groups);
            this.Groups = new ControlCollection<RibbonPageGroup>(groups);
        }

        public ControlCollection<RibbonPageGroup> Groups { get; }
    }

    public class RibbonPageGroup : GroupBox
    {
        public RibbonPageGroup()
        {
            var items = new FlowLayoutPanel { AutoSize = true, Location = new Point(3, 18), WrapContents = false };
            this.Controls.Add(items);
            this.ItemLinks = new BarItemLinkCollection(items);
            this.AutoSize = true;
        }

        public BarItemLinkCollection ItemLinks { get; }
    }

    public class RibbonStatusBar : Panel
    {
        public RibbonStatusBar()
        {
            this.Dock = DockStyle.Bottom;
        }
    }

    public class RibbonBarManager : Component, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors
{
    public interface IEditValue
    {
        object EditValue { get; }
    }

    public class FormIconOptions
    {
        public bool ShowIcon { get; set; }
    }

    public class XtraForm : Form
    {
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
    }

    public class XtraUserControl : UserControl
    {
    }

    public class SimpleButton : Button
    {
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            this.Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }
        public object MenuManager { get; set; }
        public object StyleController { get; set; }
    }

    public class LookUpEdit : ComboBox, IEditValue
    {
        private readonly string valueMember;

        /// <summary>
        /// Items, display member and value member come only through this constructor in the stub,
        /// whereas DevExpress's LookUpEdit has a parameterless constructor and takes them through
        /// its Properties.
        /// </summary>
        public LookUpEdit(IEnumerable dataSource, string displayMember, string valueMember)
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DisplayMember = displayMember;
            this.valueMember = valueMember;
            this.Items.AddRange(dataSource.Cast<object>().ToArray());
        }

        public object EditValue => this.SelectedItem == null ? null : this.FilterItemOnProperty(this.SelectedItem, this.valueMember);
    }

    public class DateEdit : DateTimePicker, IEditValue
    {
        public object EditValue => this.ShowCheckBox && !this.Checked ? null : (object)this.Value;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private readonly TextEdit edit;

        public RepositoryItemTextEdit(TextEdit edit)
        {
            this.edit = edit;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool ReadOnly
        {
            get { return this.edit.ReadOnly; }
            set { this.edit.ReadOnly = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl()
        {
            this.TabPages = new ControlCollection<XtraTabPage>(this);
        }

        public new ControlCollection<XtraTabPage> TabPages { get; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)this.SelectedTab; }
            set { this.SelectedTab = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public Utils.Padding Padding { get; set; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public class Padding
    {
        /// <summary>
        /// The four margins are dropped in this stub; DevExpress's Padding keeps them as Left,
        /// Right, Top and Bottom.
        /// </summary>
        public Padding(int left, int right, int top, int bottom)
        {
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        /// <summary>
        /// Summary type, field name and display format are dropped here, while DevExpress keeps
        /// them as the item's SummaryType, FieldName and DisplayFormat.
        /// </summary>
        public GridColumnSummaryItem(Data.SummaryItemType summaryType, string fieldName, string displayFormat)
        {
        }
    }

    // the rows of its DataSource in the MainView's visible columns
    public class GridControl : DataGridView, ISupportInitialize
    {
        private Views.Base.BaseView mainView;

        public GridControl()
        {
            this.AutoGenerateColumns = false;
            this.ReadOnly = true;
            this.AllowUserToAddRows = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        public object MenuManager { get; set; }
        public List<Views.Base.BaseView> ViewCollection { get; } = new List<Views.Base.BaseView>();

        public Views.Base.BaseView MainView
        {
            get { return this.mainView; }
            // Only a GridView can be set in this stub, since the setter casts to it; DevExpress
            // also accepts other views as MainView.
            set
            {
                this.mainView = value;
                ((GridView)value).GridControl = this;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// Columns are read once, when the handle is created and the grid has none yet; columns
        /// added or hidden later are not shown, unlike DevExpress, which reflects such changes.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            foreach (var column in ((GridView)this.MainView).Columns.Where(c => c.Visible && this.Columns.Count == 0).OrderBy(c => c.VisibleIndex).ToList())
            {
                this.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column.FieldName, HeaderText = column.Caption, Tag = column });
            }

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// CustomDrawCell is raised here while a cell is formatted, with the DataGridView row index
        /// as RowHandle, and a set DisplayText replaces the shown value; in DevExpress it is raised
        /// when the cell is painted.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var args = new RowCellCustomDrawEventArgs { Column = (GridColumn)this.Columns[e.ColumnIndex].Tag, RowHandle = e.RowIndex, CellValue = e.Value };
            ((GridView)this.MainView).OnCustomDrawCell(args);
            e.Value = args.DisplayText ?? e.Value;
            base.OnCellFormatting(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public List<GridSummaryItem> Summary { get; } = new List<GridSummaryItem>();
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn AddVisible(string fieldName, string caption)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = caption, Visible = true, VisibleIndex = this.Count };
            this.Add(column);
            return column;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
        public object CellValue { get; internal set; }
        public string DisplayText { get; set; }
    }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }

    public class GridViewAppearances
    {
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; }
    }

    public class GridView : BaseView
    {
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int IndicatorWidth { get; set; }
        public GridControl GridControl { get; set; }

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public object GetFocusedRow() => this.GridControl.CurrentRow?.DataBoundItem;

        internal void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            this.CustomDrawCell?.Invoke(this, e);
        }
    }
}

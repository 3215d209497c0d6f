// Stand-in for DevExpress WinForms, which no package registry serves: only the types and members that Meltalix calls,
// each built on the nearest System.Windows.Forms control. Appearance, fonts, padding, ids, summaries, footers, filter and
// find rows are stored, not drawn; icons named by image index stay blank.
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

    public class FormatInfo
    {
        public string FormatString { get; set; }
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
        public ItemClickEventArgs(BarItem item)
        {
            this.Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarItemImageOptions
    {
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public int ImageIndex { get; set; }
    }

    public abstract class BarItem
    {
        private static readonly ToolTip toolTip = new ToolTip();
        private string hint;

        public int Id { get; set; }
        public string Caption { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        internal Control Link { get; set; }

        public string Hint
        {
            get { return this.hint; }
            set
            {
                this.hint = value;
                toolTip.SetToolTip(this.Link, value);
            }
        }

        public event ItemClickEventHandler ItemClick;

        internal abstract Control CreateLink();

        protected void OnItemClick()
        {
            this.ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        internal override Control CreateLink()
        {
            var button = new Button { Text = this.Caption, AutoSize = true, Height = 60 };
            button.Click += (sender, e) => this.OnItemClick();
            return button;
        }
    }

    public class BarEditItem : BarItem
    {
        private object editValue;
        private IEditValue editor;

        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;

        public object EditValue
        {
            get { return this.editor == null ? this.editValue : this.editor.EditValue; }
            set
            {
                this.editValue = value;
                if (this.editor != null)
                {
                    this.editor.EditValue = value;
                }
            }
        }

        internal override Control CreateLink()
        {
            var control = this.Edit.CreateEditor();
            control.Width = this.EditWidth;
            this.editor = (IEditValue)control;
            this.editor.EditValue = this.editValue;
            var link = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            link.Controls.Add(new Label { Text = this.Caption, AutoSize = true });
            link.Controls.Add(control);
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
        object EditValue { get; set; }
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

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            using (var form = new XtraForm { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen })
            {
                var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(460, 0), Location = new Point(15, 15) };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(label);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ClientSize = new Size(Math.Max(label.PreferredWidth, 200) + 30, label.PreferredHeight + 60);
                return form.ShowDialog();
            }
        }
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

        public LookUpEdit(RepositoryItemLookUpEdit properties)
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DisplayMember = properties.DisplayMember;
            this.valueMember = properties.ValueMember;
            this.Items.AddRange(((IEnumerable)properties.DataSource).Cast<object>().ToArray());
        }

        public object EditValue
        {
            get { return this.SelectedItem == null ? null : this.FilterItemOnProperty(this.SelectedItem, this.valueMember); }
            set { this.SelectedItem = this.Items.Cast<object>().FirstOrDefault(i => Equals(this.FilterItemOnProperty(i, this.valueMember), value)); }
        }
    }

    public class DateEdit : DateTimePicker, IEditValue
    {
        public DateEdit(RepositoryItemDateEdit properties)
        {
            this.Format = DateTimePickerFormat.Custom;
            this.CustomFormat = properties.Mask.EditMask;
            this.ShowCheckBox = properties.AllowNullInput == DefaultBoolean.True;
        }

        public object EditValue
        {
            get { return this.ShowCheckBox && !this.Checked ? null : (object)this.Value; }
            set
            {
                this.Checked = value != null;
                this.Value = (DateTime?)value ?? this.Value;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public abstract class RepositoryItem
    {
        public abstract Control CreateEditor();
    }

    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        public override Control CreateEditor() => new LookUpEdit(this);
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        public DefaultBoolean AllowNullInput { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();

        public override Control CreateEditor() => new DateEdit(this);
    }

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

    // holds its controls where the items place them: the lowest item grows with the window, the others with its width
    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (var item in this.Root.Items.OfType<LayoutControlItem>())
            {
                var bottom = item.Location.Y + item.Size.Height + 10 >= this.Root.Size.Height;
                item.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | (bottom ? AnchorStyles.Bottom : AnchorStyles.None);
                if (item.TextVisible && item.Text != null)
                {
                    this.Controls.Add(new Label { Text = item.Text, AutoSize = true, Location = new Point(item.Control.Left - item.TextSize.Width, item.Control.Top + 3) });
                }
            }
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public class Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            this.All = new[] { left, right, top, bottom };
        }

        public int[] All { get; }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(Data.SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            this.SummaryType = summaryType;
            this.FieldName = fieldName;
            this.DisplayFormat = displayFormat;
        }

        public Data.SummaryItemType SummaryType { get; }
        public string FieldName { get; }
        public string DisplayFormat { get; }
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
            set
            {
                this.mainView = value;
                ((GridView)value).GridControl = this;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            foreach (var column in ((GridView)this.MainView).Columns.Where(c => c.Visible && this.Columns.Count == 0).OrderBy(c => c.VisibleIndex).ToList())
            {
                var gridColumn = new DataGridViewTextBoxColumn { DataPropertyName = column.FieldName, HeaderText = column.Caption, Tag = column };
                gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                this.Columns.Add(gridColumn);
            }

            base.OnHandleCreated(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var args = new RowCellCustomDrawEventArgs((GridColumn)this.Columns[e.ColumnIndex].Tag, e.RowIndex, e.Value);
            ((GridView)this.MainView).OnCustomDrawCell(args);
            e.Value = args.CellValue;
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
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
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
        public RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, object cellValue)
        {
            this.Column = column;
            this.RowHandle = rowHandle;
            this.CellValue = cellValue;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public object CellValue { get; set; }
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

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Common.Core.View.Views
{
    public class BaseModuleView : RibbonForm
    {
        protected RibbonControl ribbon = new RibbonControl();
        protected RibbonStatusBar ribbonStatusBar = new RibbonStatusBar();
        protected RibbonBarManager ribbonBarManager = new RibbonBarManager();
        private readonly List<RibbonPageGroup> groups = new List<RibbonPageGroup>();

        public BaseModuleView()
        {
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.ribbonStatusBar);
            this.KeyPreview = true;
        }

        public ModuleContext Context { get; set; }
        public string HelpUrl { get; set; }

        public virtual void CreateMenu(string module_name)
        {
            var page = new RibbonPage { Text = module_name };
            page.Groups.AddRange(this.groups);
            this.ribbon.Pages.Add(page);
            this.Text = module_name;
        }

        protected RibbonPageGroup CreateGroup(string caption)
        {
            var group = new RibbonPageGroup { Text = caption };
            this.groups.Add(group);
            return group;
        }

        protected BarEditItem CreateLookUpItem<T>(string caption, RibbonPageGroup group, IEnumerable<T> list, string displayMember, string valueMember)
        {
            var edit = new RepositoryItemLookUpEdit { DataSource = list, DisplayMember = displayMember, ValueMember = valueMember };
            return AddItem(group, new BarEditItem { Caption = caption, Edit = edit, EditWidth = 150 });
        }

        protected BarEditItem CreateDateItem(string caption, RibbonPageGroup group, DateTime value, bool allowEmpty, bool onlyMonth, int width)
        {
            var edit = new RepositoryItemDateEdit { AllowNullInput = allowEmpty ? DefaultBoolean.True : DefaultBoolean.False };
            edit.Mask.EditMask = onlyMonth ? "MM.yyyy" : "dd.MM.yyyy";
            return AddItem(group, new BarEditItem { Caption = caption, Edit = edit, EditValue = value, EditWidth = width });
        }

        protected BarButtonItem CreateButtonItem(string caption, RibbonPageGroup group, int imageIndex, ItemClickEventHandler click)
        {
            var item = new BarButtonItem { Caption = caption };
            item.ImageOptions.ImageIndex = imageIndex;
            item.ItemClick += click;
            return AddItem(group, item);
        }

        protected void AddToolTip(BarItem item, string text)
        {
            item.Hint = text;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && this.HelpUrl != null)
            {
                Process.Start(this.HelpUrl);
            }

            base.OnKeyDown(e);
        }

        private static T AddItem<T>(RibbonPageGroup group, T item) where T : BarItem
        {
            group.ItemLinks.Add(item);
            return item;
        }
    }
}

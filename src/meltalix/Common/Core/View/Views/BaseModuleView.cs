/*
 * A ribbon form that derived module views build on. The constructor docks a ribbon and a status
 * bar. Subclasses call CreateGroup to collect groups, then fill them through the Create*Item
 * helpers, which all add their item to the given group through AddItem. CreateMenu then puts every
 * collected group onto one ribbon page named after the module. CreateMenu copies the list as it
 * stands at that call, so groups must exist before it runs. Pressing F1 opens HelpUrl when one is
 * set.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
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
        /// <summary>
        /// Groups made by CreateGroup stay off the ribbon until CreateMenu adds them to a page.
        /// </summary>
        private readonly List<RibbonPageGroup> groups = new List<RibbonPageGroup>();

        public BaseModuleView()
        {
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.ribbonStatusBar);
            // With KeyPreview on, the form's OnKeyDown receives F1 even while a child control has
            // focus.
            this.KeyPreview = true;
        }

        public ModuleContext Context { get; set; }
        public string HelpUrl { get; set; }

        /// <summary>
        /// This also sets the window title. Program calls it once, right after building the module.
        /// </summary>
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
            // The lookup editor gets a fixed width of 150 whatever the caption.
            return AddItem(group, new BarEditItem { Caption = caption, Edit = new LookUpEdit(list, displayMember, valueMember) { Width = 150 } });
        }

        protected BarEditItem CreateDateItem(string caption, RibbonPageGroup group, DateTime value, bool allowEmpty, bool onlyMonth, int width)
        {
            // With onlyMonth set, a date shows as month and year only, for example "03.2024"
            // rather than "15.03.2024". With allowEmpty set, a check box is shown beside the
            // value.
            var edit = new DateEdit { Format = DateTimePickerFormat.Custom, CustomFormat = onlyMonth ? "MM.yyyy" : "dd.MM.yyyy", ShowCheckBox = allowEmpty, Value = value, Width = width };
            return AddItem(group, new BarEditItem { Caption = caption, Edit = edit });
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
            // F1 does nothing while HelpUrl is null. The base handler still runs for every key.
            if (e.KeyCode == Keys.F1 && this.HelpUrl != null)
            {
                // under Mono the desktop's xdg-open opens it
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Process.Start("xdg-open", this.HelpUrl);
                }
                else
                {
                    // On other platforms the URL goes straight to Process.Start, which opens it
                    // with the system's default handler.
                    Process.Start(this.HelpUrl);
                }
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// The generic return gives callers back the same typed item, such as a BarButtonItem,
        /// ready for further setup.
        /// </summary>
        private static T AddItem<T>(RibbonPageGroup group, T item) where T : BarItem
        {
            group.ItemLinks.Add(item);
            return item;
        }
    }
}

/*
 * Grid control and grid view subclasses used by the dialogs. The view carries an extra ShowFindRow
 * flag.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Common.Types
{
    public class CustomGridControl : GridControl
    {
    }

    public class CustomGridView : GridView
    {
        public bool ShowFindRow { get; set; }
    }
}

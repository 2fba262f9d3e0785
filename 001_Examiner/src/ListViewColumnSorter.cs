using System.Collections;
using System.Windows.Forms;

namespace ColumnSorter
{
    public class ListViewColumnSorter : IComparer
    {
        private int _sortColumn = 0;

        private SortOrder _order = SortOrder.None;

        public int SortColumn
        {
            get { return _sortColumn; }
            set { _sortColumn = value; }
        }

        public SortOrder Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public int Compare(object x, object y)
        {
            if (_order == SortOrder.None)
            {
                return 0;
            }

            int result = string.Compare(((ListViewItem)x).SubItems[_sortColumn].Text, ((ListViewItem)y).SubItems[_sortColumn].Text);
            return _order == SortOrder.Ascending ? result : -result;
        }
    }
}

/*
 * Compares two ListView items by the text of subitem SortColumn. It tries numbers first, then
 * dates, then plain strings, and reverses the result for a descending order.
 */
using System;
using System.Collections;
using System.Globalization;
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

        // The number in a text such as "75,00 %", without its per-cent sign and spaces.
        private static bool TryParseNumber(string text, out double number)
        {
            string digits = text.Replace(NumberFormatInfo.CurrentInfo.PercentSymbol, "");
            // Removing all whitespace, including a non-breaking space, lets "1 234,5 %" parse as
            // 1234.5 in a culture that uses a comma as the decimal separator.
            digits = new string(Array.FindAll(digits.ToCharArray(), delegate(char c) { return !char.IsWhiteSpace(c); }));
            return double.TryParse(digits, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }

        public int Compare(object x, object y)
        {
            if (_order == SortOrder.None)
            {
                // With no order set, all items compare as equal.
                return 0;
            }

            // Both objects must be ListViewItems, and SortColumn must be less than their subitem
            // count.
            string textX = ((ListViewItem)x).SubItems[_sortColumn].Text;
            string textY = ((ListViewItem)y).SubItems[_sortColumn].Text;
            double numberX, numberY;
            DateTime dateX, dateY;
            int result;
            // Both texts must parse. If only one is a number, the comparison falls through to
            // dates and then to strings.
            if (TryParseNumber(textX, out numberX) && TryParseNumber(textY, out numberY))
            {
                result = numberX.CompareTo(numberY);
            }
            else if (DateTime.TryParse(textX, out dateX) && DateTime.TryParse(textY, out dateY))
            {
                result = dateX.CompareTo(dateY);
            }
            else
            {
                // A culture-sensitive, case-sensitive comparison.
                result = string.Compare(textX, textY);
            }
            return _order == SortOrder.Ascending ? result : -result;
        }
    }
}

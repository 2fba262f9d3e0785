// A plain stand-in for Excel, a host program that these machines don't have: only what the
// report export of FAdministrator calls. Open needs the workbook file to exist, as Excel does;
// nothing is written into it: every value written into a cell is printed to standard output
// with its row and column.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Excel
{
    public enum XlPlatform
    {
        xlMacintosh = 1,
        xlWindows = 2,
        xlMSDOS = 3
    }

    public class ApplicationClass
    {
        private bool _visible;

        private Workbooks _workbooks = new Workbooks();

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
            object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin,
            object Delimiter, object Editable, object Notify, object Converter, object AddToMru)
        {
            if (!File.Exists(Filename))
            {
                throw new COMException("'" + Filename + "' could not be found.");
            }
            return new Workbook();
        }
    }

    public class Workbook
    {
        private Sheets _worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return _worksheets; }
        }
    }

    public class Sheets
    {
        private Worksheet _worksheet = new Worksheet();

        public object this[object index]
        {
            get { return _worksheet; }
        }
    }

    public class Worksheet
    {
        public Range Cells
        {
            get { return new Range(0, 0); }
        }
    }

    public class Range
    {
        private int _row;

        private int _column;

        private object _value2;

        private Font _font = new Font();

        public Range(int row, int column)
        {
            _row = row;
            _column = column;
        }

        public object this[object row, object column]
        {
            get { return new Range(_row + Convert.ToInt32(row), _column + Convert.ToInt32(column)); }
        }

        public object Value2
        {
            get { return _value2; }
            set
            {
                _value2 = value;
                Console.WriteLine("Excel [{0}, {1}]: {2}", _row, _column, value);
            }
        }

        public Font Font
        {
            get { return _font; }
        }
    }

    public class Font
    {
        private object _bold = false;

        public object Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }
    }
}

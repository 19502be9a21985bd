// Stand-in for Microsoft.Office.Interop.Excel, the COM interop of Microsoft Excel (a host program that is
// neither served nor able to run here). It holds only the members ExcelOperationsBLL and UploadExcelData
// call, and does their work on real workbook files through ClosedXML:
// - Workbooks.Open reads .xlsx and .xlsm. ClosedXML cannot read the old binary .xls format, so Open throws
//   for such a file and the callers' catch takes it.
// - Workbooks.Add makes a new workbook in memory. Setting Visible = true, which would show it in Excel,
//   saves each new workbook instead to ExcelUploader in the user's Documents folder (under Mono on Linux
//   the home folder, unless XDG names a documents folder) with a timestamped name and writes the path to
//   the console.
// In the real interop Application, Workbook, Worksheet, Range ... are COM interfaces (Application with a
// CoClass); here they are classes, so `new Application()` and the callers' casts compile the same way.
// Indexes are 1-based as in Excel.
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Template of a new workbook (Workbooks.Add); the value is Excel's.
    /// </summary>
    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167
    }

    /// <summary>
    /// An Excel instance: its open workbooks and the active workbook and sheet.
    /// </summary>
    public class Application
    {
        private bool visible;

        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; }

        /// <summary>
        /// The workbook opened or added last.
        /// </summary>
        public Workbook ActiveWorkbook => Workbooks.Active;

        public Sheets Sheets => ActiveWorkbook.Sheets;

        /// <summary>
        /// All cells of the active sheet.
        /// </summary>
        public Range Cells => ActiveWorkbook.ActiveSheet.Cells;

        /// <summary>
        /// All columns of the active sheet.
        /// </summary>
        public Range Columns => ActiveWorkbook.ActiveSheet.Cells.Columns;

        /// <summary>
        /// Kept only: there are no prompts here.
        /// </summary>
        public bool DisplayAlerts { get; set; } = true;

        /// <summary>
        /// Handle of Excel's main window: 0, there is no window.
        /// </summary>
        public int Hwnd => 0;

        /// <summary>
        /// Setting true, which would show the workbooks, saves each new workbook to a file and writes where.
        /// </summary>
        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (visible)
                {
                    Workbooks.SaveNew();
                }
            }
        }

        public void Quit()
        {
            Workbooks.Close();
        }
    }

    /// <summary>
    /// The open workbooks of an Application.
    /// </summary>
    public class Workbooks
    {
        private readonly List<Workbook> workbooks = new List<Workbook>();

        internal Workbook Active => workbooks.Count == 0 ? null : workbooks[workbooks.Count - 1];

        /// <summary>
        /// Opens an .xlsx or .xlsm file (not .xls).
        /// </summary>
        public Workbook Open(string Filename)
        {
            Workbook workbook = new Workbook(new XLWorkbook(Filename), Filename);
            workbooks.Add(workbook);
            return workbook;
        }

        /// <summary>
        /// Adds a new workbook with one worksheet (the only template the callers use).
        /// </summary>
        public Workbook Add(object Template)
        {
            XLWorkbook book = new XLWorkbook();
            book.Worksheets.Add("Sheet1");
            Workbook workbook = new Workbook(book, null);
            workbooks.Add(workbook);
            return workbook;
        }

        /// <summary>
        /// Closes every workbook without saving.
        /// </summary>
        public void Close()
        {
            foreach (Workbook workbook in workbooks)
            {
                workbook.Book.Dispose();
            }
            workbooks.Clear();
        }

        /// <summary>
        /// Saves each workbook that has no file yet to Documents/ExcelUploader and writes the path to the console.
        /// </summary>
        internal void SaveNew()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ExcelUploader");
            foreach (Workbook workbook in workbooks)
            {
                if (workbook.FullName != null)
                {
                    continue;
                }
                Directory.CreateDirectory(folder);
                workbook.FullName = Path.Combine(folder, workbook.Book.Worksheet(1).Name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx");
                workbook.Book.SaveAs(workbook.FullName);
                Console.WriteLine("Excel workbook saved to " + workbook.FullName);
            }
        }
    }

    /// <summary>
    /// A workbook held by ClosedXML.
    /// </summary>
    public class Workbook
    {
        internal Workbook(XLWorkbook book, string fullName)
        {
            Book = book;
            FullName = fullName;
            if (book.Worksheets.Count > 0)
            {
                ActiveXLSheet = book.Worksheets.FirstOrDefault(s => s.TabActive) ?? book.Worksheet(1);
            }
        }

        internal XLWorkbook Book { get; }

        /// <summary>
        /// The file of the workbook; null until a new workbook is saved.
        /// </summary>
        internal string FullName { get; set; }

        internal IXLWorksheet ActiveXLSheet { get; set; }

        internal Worksheet ActiveSheet => new Worksheet(this, ActiveXLSheet);

        public Sheets Sheets => new Sheets(this);
    }

    /// <summary>
    /// The sheets of a workbook, in tab order.
    /// </summary>
    public class Sheets
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => workbook.Book.Worksheets.Count;

        /// <summary>
        /// The sheet at a 1-based position, as a Worksheet.
        /// </summary>
        public object this[object Index] => new Worksheet(workbook, workbook.Book.Worksheet(Convert.ToInt32(Index)));

        /// <summary>
        /// Adds one worksheet before Before, else after After, else before the active sheet, and makes it
        /// active. Count and Type are not read (the callers pass Type.Missing: one worksheet).
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            int position = Before is Worksheet before ? before.XLSheet.Position
                : After is Worksheet after ? after.XLSheet.Position + 1
                : workbook.ActiveXLSheet.Position;
            int number = workbook.Book.Worksheets.Count + 1;
            while (workbook.Book.Worksheets.Contains("Sheet" + number))
            {
                number++;
            }
            workbook.ActiveXLSheet = workbook.Book.Worksheets.Add("Sheet" + number, position);
            return new Worksheet(workbook, workbook.ActiveXLSheet);
        }
    }

    /// <summary>
    /// A worksheet of a workbook.
    /// </summary>
    public class Worksheet
    {
        private readonly Workbook workbook;

        internal Worksheet(Workbook workbook, IXLWorksheet sheet)
        {
            this.workbook = workbook;
            XLSheet = sheet;
        }

        internal IXLWorksheet XLSheet { get; }

        public string Name
        {
            get => XLSheet.Name;
            set => XLSheet.Name = value;
        }

        /// <summary>
        /// All cells of the sheet, from A1.
        /// </summary>
        public Range Cells => new Range(XLSheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);

        /// <summary>
        /// From the first to the last cell that holds a value or a format of its own, as Excel counts it;
        /// A1 on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                IXLRange used = XLSheet.RangeUsed(XLCellsUsedOptions.AllContents | XLCellsUsedOptions.NormalFormats);
                if (used == null)
                {
                    return new Range(XLSheet, 1, 1, 1, 1);
                }
                return new Range(XLSheet, used.RangeAddress.FirstAddress.RowNumber, used.RangeAddress.FirstAddress.ColumnNumber,
                    used.RangeAddress.LastAddress.RowNumber, used.RangeAddress.LastAddress.ColumnNumber);
            }
        }

        /// <summary>
        /// Removes the sheet; if it was active, the sheet now at its place (or the last one) becomes active.
        /// </summary>
        public void Delete()
        {
            int position = XLSheet.Position;
            bool wasActive = workbook.ActiveXLSheet == XLSheet;
            XLSheet.Delete();
            if (wasActive && workbook.Book.Worksheets.Count > 0)
            {
                workbook.ActiveXLSheet = workbook.Book.Worksheet(Math.Min(position, workbook.Book.Worksheets.Count));
            }
        }
    }

    /// <summary>
    /// A block of cells of a sheet, seen as cells, as rows or as columns (Cells, Rows, Columns).
    /// </summary>
    public class Range
    {
        private enum Parts { Cells, Rows, Columns }

        private readonly IXLWorksheet sheet;
        private readonly int firstRow, firstColumn, lastRow, lastColumn;
        private readonly Parts parts;

        internal Range(IXLWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
            : this(sheet, firstRow, firstColumn, lastRow, lastColumn, Parts.Cells)
        {
        }

        private Range(IXLWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, Parts parts)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
            this.parts = parts;
        }

        public Range Cells => new Range(sheet, firstRow, firstColumn, lastRow, lastColumn, Parts.Cells);

        public Range Rows => new Range(sheet, firstRow, firstColumn, lastRow, lastColumn, Parts.Rows);

        public Range Columns => new Range(sheet, firstRow, firstColumn, lastRow, lastColumn, Parts.Columns);

        /// <summary>
        /// Number of cells, rows or columns.
        /// </summary>
        public int Count => parts == Parts.Rows ? lastRow - firstRow + 1
            : parts == Parts.Columns ? lastColumn - firstColumn + 1
            : (lastRow - firstRow + 1) * (lastColumn - firstColumn + 1);

        /// <summary>
        /// The cell at a 1-based row and column counted from the range's first cell, as a Range. Setting
        /// writes the value into that cell.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = firstRow + Convert.ToInt32(RowIndex) - 1;
                int column = firstColumn + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
            set
            {
                sheet.Cell(firstRow + Convert.ToInt32(RowIndex) - 1, firstColumn + Convert.ToInt32(ColumnIndex) - 1).Value = value;
            }
        }

        /// <summary>
        /// Value of the range's first cell as Excel gives it: double for a number, DateTime for a date, bool,
        /// string for text, null for an empty cell. A formula cell gives the result saved with the file.
        /// </summary>
        public object Value
        {
            get
            {
                IXLCell cell = sheet.Cell(firstRow, firstColumn);
                if (cell.IsEmpty())
                {
                    return null;
                }
                object value = cell.Value;
                // ClosedXML gives the saved result of a formula as text or as an integer; Excel gives a
                // double, or a date where the cell's format is a date format.
                if (cell.HasFormula && double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    return IsDateFormat(cell.Style.NumberFormat) ? (object)DateTime.FromOADate(number) : number;
                }
                return value;
            }
        }

        /// <summary>
        /// Whether a number format shows a date or time: Excel's built-in formats 14-22 and 45-47, or such a
        /// format of the file's own.
        /// </summary>
        private static bool IsDateFormat(IXLNumberFormat format)
        {
            if (!string.IsNullOrEmpty(format.Format))
            {
                return new ExcelNumberFormat.NumberFormat(format.Format).IsDateTimeFormat;
            }
            return (format.NumberFormatId >= 14 && format.NumberFormatId <= 22) || (format.NumberFormatId >= 45 && format.NumberFormatId <= 47);
        }

        /// <summary>
        /// Fits the width of the range's columns that hold cells to their contents.
        /// </summary>
        public object AutoFit()
        {
            foreach (IXLColumn column in sheet.ColumnsUsed())
            {
                if (column.ColumnNumber() >= firstColumn && column.ColumnNumber() <= lastColumn)
                {
                    column.AdjustToContents();
                }
            }
            return true;
        }
    }
}

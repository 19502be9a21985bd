/*
 * Builds the inputs the tests share. WriteSheet saves a one-sheet workbook with ClosedXML to a
 * unique temp file. Field makes a DataFieldHeader that is marked assigned only when a value is
 * given. Parallel test runs are turned off for the whole assembly, because the tests share one
 * database, the open-forms list and the static procedure details.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;
using CommonUtilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelUploader.Tests
{
    /// <summary>
    /// Sheets and field lists the tests make.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// Writes an .xlsx whose first sheet holds the headers and rows given; text stays text.
        /// </summary>
        public static string WriteSheet(string[] headers, params object[][] rows)
        {
            // A GUID in the file name makes every sheet a separate file.
            string path = Path.Combine(Path.GetTempPath(), "uploader-test-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.AddWorksheet("Data");
                // Headers fill row 1 and data starts at row 2, both one-based, which is why
                // validation reports the first data row as row 2.
                for (int c = 0; c < headers.Length; c++)
                    sheet.Cell(1, c + 1).Value = headers[c];
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        sheet.Cell(r + 2, c + 1).SetValue(rows[r][c]);
                workbook.SaveAs(path);
            }
            return path;
        }

        public static DataFieldHeader Field(string table, string name, string type, string value = null, string header = null)
        {
            // The given value becomes both the sheet value and the upload value, and
            // FieldAssignState is true only when a value is given.
            return new DataFieldHeader
            {
                TableName = table,
                FieldName = name,
                FieldColumn = name,
                FieldType = type,
                DataHeader = header,
                ExcelValue = value,
                UploadableValue = value,
                FieldAssignState = value != null,
                FieldVisible = true
            };
        }
    }
}

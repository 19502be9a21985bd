using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace ExcelUploader.Tests
{
    /// <summary>
    /// Answers the modal boxes a form opens while a test drives it, and reads what the program
    /// exported.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Runs the action; each modal window it opens is closed, and its caption and message
        /// are returned in order.
        /// </summary>
        public static List<string> Answer(Action action)
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo message = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(box.Text + ": " + message?.GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); }
            return seen;
        }

        /// <summary>
        /// The cells, row by row, of the newest workbook the Excel stand-in saved under this name.
        /// </summary>
        public static List<string> LastExport(string prefix)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ExcelUploader");
            string file = new DirectoryInfo(folder).GetFiles(prefix + "_*.xlsx").OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
            using (var workbook = new XLWorkbook(file))
                return workbook.Worksheet(1).CellsUsed().Select(c => c.GetString()).ToList();
        }
    }
}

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
    /// Answers the modal windows a form opens while a test drives it, as a user would, and reads
    /// what the program exported.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Runs the action. Each message box it opens is recorded as "caption: text" and answered
        /// Yes or OK; any other modal window is handed to answer, which fills it in and presses
        /// its button (closed when there is no answer).
        /// </summary>
        public static List<string> Answer(Action action, Action<Form> answer = null)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            Exception failure = null;
            var timer = new Timer { Interval = 100 };
            // The answer is posted, so that the tick returns and the timer goes on ticking for the
            // boxes the answer opens in turn.
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToList())
                    box.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            if (box.GetType().Name != "MessageBoxForm")
                                (answer ?? (f => f.Close()))(box);
                            else
                            {
                                seen.Add(box.Text + ": " + Member<string>(box, "msgbox_text"));
                                box.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                            }
                        }
                        catch (Exception ex)
                        {
                            failure = failure ?? ex;
                            box.Close();
                        }
                    }));
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); }
            if (failure != null)
                throw new InvalidOperationException("Answering a dialog failed", failure);
            return seen;
        }

        /// <summary>
        /// A private field of an object, a form's control for instance, declared on its class or
        /// a base class.
        /// </summary>
        public static T Member<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Types the path into the file name box of the open-file dialog and presses Open.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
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

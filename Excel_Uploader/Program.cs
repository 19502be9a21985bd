using Excel_Uploader.AppForms;
using System;
using System.Windows.Forms;

namespace Excel_Uploader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: opens the upload window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UploadExcelData());
        }
    }
}

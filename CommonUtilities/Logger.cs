using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;

namespace CommonUtilities
{
    /// <summary>
    /// Writes log lines, each with its time and level, to a file per day in the Logs folder under
    /// the user's local application data (Excel_Uploader\Logs\yyyy-MM-dd.log).
    /// </summary>
    public class Logger : ILogger
    {
        private static readonly object fileLock = new object();

        private static readonly string logFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Excel_Uploader", "Logs");

        public void Info(string message)
        {
            Write("INFO", message);
        }

        public void Warn(string message)
        {
            Write("WARN", message);
        }

        public void Debug(string message)
        {
            Write("DEBUG", message);
        }

        public void Error(string message)
        {
            Write("ERROR", message);
        }

        public void Error(string message, Exception x)
        {
            Write("ERROR", message + Environment.NewLine + Describe(x));
        }

        public void Error(Exception x)
        {
            Write("ERROR", Describe(x));
        }

        public void Fatal(string message)
        {
            Write("FATAL", message);
        }

        public void Fatal(Exception x)
        {
            Write("FATAL", Describe(x));
        }

        /// <summary>
        /// The exception's type, message and stack trace, then every entry of its Data; a value
        /// that is a list is written item by item. Inner exceptions follow.
        /// </summary>
        private static string Describe(Exception x)
        {
            StringBuilder text = new StringBuilder();
            for (Exception current = x; current != null; current = current.InnerException)
            {
                if (current != x)
                {
                    text.AppendLine("Inner exception:");
                }
                text.AppendLine(current.GetType().FullName + ": " + current.Message);
                text.AppendLine(current.StackTrace);
                foreach (DictionaryEntry entry in current.Data)
                {
                    if (entry.Value is IEnumerable items && !(entry.Value is string))
                    {
                        text.AppendLine("  " + entry.Key + ":");
                        foreach (object item in items)
                        {
                            text.AppendLine("    " + DescribeItem(item));
                        }
                    }
                    else
                    {
                        text.AppendLine("  " + entry.Key + ": " + entry.Value);
                    }
                }
            }
            return text.ToString().TrimEnd();
        }

        /// <summary>
        /// A value as text; an object that only has the default ToString() is written as its
        /// public properties.
        /// </summary>
        private static string DescribeItem(object item)
        {
            if (item == null)
            {
                return "";
            }
            Type type = item.GetType();
            if (type.GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object))
            {
                return item.ToString();
            }
            return string.Join(", ", type.GetProperties().Where(p => p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + " = " + p.GetValue(item)));
        }

        /// <summary>
        /// Appends one entry to today's file. A failure to write is ignored, so that logging never
        /// breaks the work that logs.
        /// </summary>
        private static void Write(string level, string message)
        {
            try
            {
                lock (fileLock)
                {
                    Directory.CreateDirectory(logFolder);
                    File.AppendAllText(Path.Combine(logFolder, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

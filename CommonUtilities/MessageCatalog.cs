/*
 * Shows modal message boxes with an OK button and an icon that matches the kind of message, or
 * Yes/No buttons for a question. Each call blocks until the user closes the box and uses a default
 * caption unless one is passed.
 */
using System.Windows.Forms;

namespace CommonUtilities
{
    /// <summary>
    /// The program's message boxes, one per kind of message, each with its icon.
    /// </summary>
    public static class MessageCatalog
    {
        public static void ShowWarningMessage(string message, string caption = "Warning")
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInfoMessage(string message, string caption = "Information")
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowSuccessMessage(string message, string caption = "Success")
        {
            // This looks the same as ShowInfoMessage apart from the default caption, since both
            // use the Information icon.
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrorMessage(string message, string caption = "Error")
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Asks a yes/no question; DialogResult.Yes or DialogResult.No.
        /// </summary>
        public static DialogResult ShowYesNoMessage(string message, string caption = "Confirm")
        {
            // Callers branch on the returned value, and no other method here returns anything.
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}

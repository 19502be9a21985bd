using System.Drawing;
using System.Windows.Forms;

namespace Excel_Uploader.Custom_Controls
{
    /// <summary>
    /// The program's button; a plain Button.
    /// </summary>
    public class buttonControl : Button
    {
    }

    /// <summary>
    /// The program's label; a plain Label.
    /// </summary>
    public class labelControl : Label
    {
    }

    /// <summary>
    /// The program's radio button; a plain RadioButton.
    /// </summary>
    public class radioButtonControl : RadioButton
    {
    }

    /// <summary>
    /// The colours each form gives itself, its panels and its grid in its constructor.
    /// </summary>
    public static class ControlColors
    {
        public static readonly Color Window_BackColor = Color.LightSteelBlue;
        public static readonly Color Panel_BackColor = Color.LightSteelBlue;
        public static readonly Color DataGridView_BackColor = Color.LightSteelBlue;
    }
}

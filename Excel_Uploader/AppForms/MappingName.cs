using CommonUtilities;
using System;
using System.Linq;
using System.Windows.Forms;
using Excel_Uploader.Custom_Controls;

namespace Excel_Uploader.AppForms
{
    /// <summary>
    /// Asks the name a data map is saved under. The saved names are offered in the list; choosing
    /// one of them replaces that map.
    /// </summary>
    public partial class MappingName : Form
    {
        /// <summary>
        /// MapName and DataMapNameExist (true when the name is one of the saved maps) after OK.
        /// </summary>
        public DataFieldHeader dataMapInfo = new DataFieldHeader();
        /// <summary>
        /// True only when the dialog was closed with OK and a name.
        /// </summary>
        public bool boolContinueState = false;

        /// <summary>
        /// Lists the names of the given map combo, without its blank entry, and starts with its
        /// current selection.
        /// </summary>
        public MappingName(ComboBox cboMapNames)
        {
            InitializeComponent();
            BackColor = ControlColors.Window_BackColor;
            panel1.BackColor = ControlColors.Panel_BackColor;
            foreach (object mapName in cboMapNames.Items)
            {
                if (Convert.ToString(mapName).Trim() != string.Empty)
                {
                    cboMapName.Items.Add(Convert.ToString(mapName));
                }
            }
            cboMapName.Text = cboMapNames.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string mapName = cboMapName.Text.Trim();
            if (mapName == string.Empty)
            {
                MessageCatalog.ShowWarningMessage("Please enter a name for the data map.", "Map Name");
                return;
            }
            // Map names are matched without case, as the database does; an existing map keeps the
            // spelling it was saved with.
            string existingName = cboMapName.Items.Cast<string>().FirstOrDefault(s => string.Equals(s, mapName, StringComparison.OrdinalIgnoreCase));
            dataMapInfo.MapName = existingName ?? mapName;
            dataMapInfo.DataMapNameExist = existingName != null;
            boolContinueState = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

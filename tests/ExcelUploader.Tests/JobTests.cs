/*
 * Drives the uploader's main window from end to end. Each test starts a fresh UploadExcelData and
 * invokes its private click handlers by reflection through Press. It answers any dialogs those
 * handlers open with a callback, then checks the grid, the map list, the tests' database or the
 * last exported file. StartedWindow must come first in every test that shows the window, because
 * it clears the shared procedure-parameter list and can load a sheet. TestAndUpload then runs Test
 * and Upload in the order the window requires. Names built from fresh GUIDs keep each test's maps
 * and parcels apart from rows already in the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessLogicLayer;
using CommonUtilities;
using DataAccessLayer.ExcuteManager;
using Excel_Uploader.AppForms;
using Xunit;
using static ExcelUploader.Tests.Dialogs;

namespace ExcelUploader.Tests
{
    /// <summary>
    /// One test a job: each runs the window's own handlers on a started UploadExcelData, answers
    /// its dialogs, and reads the result from the tests' database or exported files.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Column headers for SaleSheet's one data row, in the same order as its values, so that
        /// each header is auto-matched to the field of the same name.
        /// </summary>
        private static readonly string[] SaleHeaders =
        {
            "Property Name", "Address", "City", "State", "Sale Price", "GBA", "Sale Date", "Land SF",
            "Land Costs", "Soft Costs", "Cap Rate", "No. of Type 1", "Type 1 SF", "Type 1 Rent/Mo.",
            "Comm 1 Lessee", "Comm 1 SF", "File Path", "No. of Type 2", "No. of Type 3", "Latitude", "Longitude",
            "Taxes Unit", "PGI", "Vacancy", "Total Expenses"
        };

        /// <summary>
        /// Builds a one-row sale sheet that fills every SaleHeaders column except File Path and No.
        /// of Type 2, which stay empty. City and address are parameters so the duplicate test can
        /// upload the same name with different values. Latitude and longitude are
        /// degree-minute-second text.
        /// </summary>
        private static string SaleSheet(string name, string city = "Springfield", string address = "12 Main St")
        {
            return TestData.WriteSheet(SaleHeaders, new object[]
            {
                name, address, city, "IL", 1200000, 10000, "2024-03-01", 40000.5,
                300000, 50000, 0.065, 8, 900, 1500, "Corner Cafe", 1200, "", "", 4, "40°26'46\"", "-73°59'08\"",
                12.5, 200000, 0.05, 30000
            });
        }

        /// <summary>
        /// Saves a map straight through DBOperationsBLL instead of the window, so the map is
        /// already listed when a window starts. The GUID suffix keeps the name unique. Each tuple
        /// becomes one DataCollection row holding header, table field and duplicate flag.
        /// </summary>
        private static string SavedMap(string prefix, params (string Header, string Field, bool Duplicate)[] rows)
        {
            string name = prefix + " " + Guid.NewGuid().ToString("N");
            var lists = rows.Select(r =>
            {
                var row = new DataCollection();
                row.Add("data_header", r.Header);
                row.Add("table_field", r.Field);
                row.Add("duplicate_check", r.Duplicate);
                return row;
            }).ToList();
            Assert.True(new DBOperationsBLL().SaveMapping(lists, new DataFieldHeader { MapName = name, TableName = TableProcedures.Comps_Table.ToString() }).IsSuccess);
            return name;
        }

        /// <summary>
        /// Runs one of the window's event handlers, answering its dialogs; the message boxes shown.
        /// </summary>
        private static List<string> Press(UploadExcelData form, string handler, Action<Form> answer = null)
        {
            // The handlers are private instance methods, so they are looked up by name. A misspelt
            // name gives null here, and the Invoke below then throws.
            MethodInfo method = typeof(UploadExcelData).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            // The form is passed as sender with empty event args, matching a click handler's
            // (sender, EventArgs) shape. Any dialog opened while the handler runs goes to the
            // answer callback.
            return Answer(() => method.Invoke(form, new object[] { form, EventArgs.Empty }), answer);
        }

        private static UploadExcelData StartedWindow(string sheet = null)
        {
            // The load adds the procedures' parameters to a list kept for the process, which runs
            // one window; each test starts its own.
            DBOperationDAL.n1Web_SP_Details.Clear();
            var form = new UploadExcelData();
            // Show runs the window's load, which must finish without showing a message box.
            Assert.Empty(Answer(form.Show));
            if (sheet != null)
                Assert.Empty(Press(form, "BtnFileUpload_Click", dialog => ChooseFile(dialog, sheet)));
            return form;
        }

        private static List<string> MapNames(UploadExcelData form)
        {
            // Items are turned into strings so that saved map names can be compared directly.
            return Member<ComboBox>(form, "cboFieldMapNames").Items.Cast<object>().Select(i => i.ToString()).ToList();
        }

        private static DataGridViewRow GridRow(UploadExcelData form, string field)
        {
            // Finds the grid row whose field column holds the given field. First throws when no
            // row has it, which fails the test.
            return Member<DataGridView>(form, "dgViewFieldMap").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["dgColFieldColumn"].Value == field);
        }

        /// <summary>
        /// Test, which must pass and enable Upload, then Upload; the message boxes Upload showed.
        /// </summary>
        private static List<string> TestAndUpload(UploadExcelData form, Action<Form> answer = null)
        {
            // Test must show exactly this one box; any other message means the sheet did not
            // validate.
            Assert.Equal(new[] { "Validation: The excel fields are validated for upload." }, Press(form, "BtnTestData_Click"));
            // The handler is invoked directly and would run even on a disabled button, so the
            // enabled state is checked to keep to a sequence a user could follow.
            Assert.True(Member<Button>(form, "btnUploadData").Enabled);
            return Press(form, "BtnUploadData_Click", answer);
        }

        [Fact]
        public void StartShowsTheDatabaseTheUserAndTheSavedMaps()
        {
            // The map is saved before the window starts, so it must appear in the list the load
            // fills.
            string map = SavedMap("Start", ("Town", "City", false));
            using (var form = StartedWindow())
            {
                // These labels show the database and the user the window connects with.
                Assert.Equal("n1test", Member<Label>(form, "lblConn").Text);
                Assert.Equal("n1tester", Member<Label>(form, "lblUserName").Text);
                Assert.Contains(map, MapNames(form));
            }
        }

        [Fact]
        public void SelectedSheetFillsTheGridAndIsAutoMappedOrRefused()
        {
            // The header 'property_name' differs from the field 'Property Name' only in case and
            // separator, and it is still matched. 'Other' matches no field.
            string sheet = TestData.WriteSheet(new[] { "property_name", "No. of Type 1", "No. of Type 2", "Other" }, new object[] { "A", 1, 2, "C" });
            using (var form = StartedWindow(sheet))
            {
                Assert.Equal("property_name", GridRow(form, "Property Name").Cells["dgColData_header"].Value);
                Assert.Equal("No. of Type 2", GridRow(form, "No. of Type 2").Cells["dgColData_header"].Value);
                // A field with no matching header gets the empty choice, not null.
                Assert.Equal("", GridRow(form, "City").Cells["dgColData_header"].Value);
                // The header column's choices are the empty entry plus every header in the sheet.
                // They are sorted here because their order is not checked.
                Assert.Equal(new[] { "", "No. of Type 1", "No. of Type 2", "Other", "property_name" }, Member<DataGridViewComboBoxColumn>(form, "dgColData_header").Items.Cast<string>().OrderBy(h => h));

                string duplicates = TestData.WriteSheet(new[] { "Name", "City", "Name" }, new object[] { "A", "B", "C" });
                // A sheet with a repeated header is refused with a single message, and the file
                // box is left empty.
                Assert.Contains("duplicate headers", Assert.Single(Press(form, "BtnFileUpload_Click", dialog => ChooseFile(dialog, duplicates))));
                Assert.Equal("", Member<TextBox>(form, "txtFileLocation").Text);
                string twoColumns = TestData.WriteSheet(new[] { "Name", "City" }, new object[] { "A", "B" });
                // A two-column sheet is refused as badly formatted, while the three-column sheets
                // in other tests load.
                Assert.Contains("properly formatted", Assert.Single(Press(form, "BtnFileUpload_Click", dialog => ChooseFile(dialog, twoColumns))));
            }
        }

        [Fact]
        public void SaveThisMapShowsTheUnmappedFieldsThenSavesOrReplacesTheMap()
        {
            string map = "Save " + Guid.NewGuid().ToString("N");
            var unmapped = new List<string>();
            // Answers both dialogs that Save Map opens. The unmapped-fields list is read and then
            // continued past, and the map-name prompt gets the unique name. This local name hides
            // Dialogs.Answer only inside this method.
            void Answer(Form dialog)
            {
                if (dialog is UnMappedExcelFields)
                {
                    unmapped.AddRange(Member<ListBox>(dialog, "lstUnMappedFields").Items.Cast<string>());
                    Member<Button>(dialog, "btnContinue").PerformClick();
                    return;
                }
                Member<ComboBox>(dialog, "cboMapName").Text = map;
                Member<Button>(dialog, "btnOK").PerformClick();
            }

            using (var form = StartedWindow())
            {
                // Saving before a sheet is loaded only warns. Since unmapped later holds a single
                // entry, the unmapped list was not shown at this point.
                Assert.Equal(new[] { "Select File: Please select an Excel file." }, Press(form, "BtnSaveMap_Click", Answer));
                Assert.Empty(Press(form, "BtnFileUpload_Click", dialog => ChooseFile(dialog, TestData.WriteSheet(new[] { "Property Name", "City", "Extra Column" }, new object[] { "A", "B", "C" }))));

                Assert.Equal(new[] { "Success: Data map saved successfully." }, Press(form, "BtnSaveMap_Click", Answer));
                // 'Extra Column' matches no field, so it is the only unmapped header.
                Assert.Equal(new[] { "Extra Column" }, unmapped);
                // This overload of Assert.Single counts exact matches, so the new name appears in
                // the window's list exactly once.
                Assert.Single(MapNames(form), map);
                // Reads the saved pairs as header>field in order, so the whole map compares as one
                // string. 'Property Name' is stored against the table field 'Name'.
                string Saved() => string.Join(", ", Database.Query("SELECT CONCAT(`data header`, '>', `table field`) FROM `data maps` WHERE `map name`=@map ORDER BY 1", ("@map", map)).Rows.Cast<DataRow>().Select(r => r[0]));
                Assert.Equal("City>City, Property Name>Name", Saved());

                // Clearing City's header and saving under the same name replaces the map. The
                // message says 'updated', only one pair remains, and the name is still listed
                // once.
                GridRow(form, "City").Cells["dgColData_header"].Value = "";
                Assert.Equal(new[] { "Success: Data map updated successfully." }, Press(form, "BtnSaveMap_Click", Answer));
                Assert.Equal("Property Name>Name", Saved());
                Assert.Single(MapNames(form), map);
            }
        }

        [Fact]
        public void ChoosingASavedMapMapsTheGridByIt()
        {
            // The saved map pairs the header 'Town' with the field City and ticks its duplicate
            // check.
            string map = SavedMap("Choose", ("Town", "City", true));
            using (var form = StartedWindow(TestData.WriteSheet(new[] { "Property Name", "Town", "State" }, new object[] { "A", "B", "C" })))
            {
                // Before any map is chosen, State is matched by its own header name.
                Assert.Equal("State", GridRow(form, "State").Cells["dgColData_header"].Value);

                // Setting SelectedItem raises the combo's selection change, which remaps the whole
                // grid from the chosen map.
                Member<ComboBox>(form, "cboFieldMapNames").SelectedItem = map;

                Assert.Equal("Town", GridRow(form, "City").Cells["dgColData_header"].Value);
                Assert.Equal(true, GridRow(form, "City").Cells["dgColDuplicate_check"].Value);
                // Fields the map does not name are cleared, even those that were auto-matched
                // before.
                Assert.Equal("", GridRow(form, "State").Cells["dgColData_header"].Value);
            }
        }

        [Fact]
        public void RemovingAMapIsConfirmedThenDeletesIt()
        {
            string map = SavedMap("Remove", ("Town", "City", false));
            using (var form = StartedWindow())
            {
                // With nothing selected, Remove only warns and deletes nothing.
                Assert.Equal(new[] { "No Map Selected: Please select a data map to remove." }, Press(form, "BtnRemoveMap_Click"));

                Member<ComboBox>(form, "cboFieldMapNames").SelectedItem = map;
                // Two boxes are expected: first the confirmation, whose text may continue past the
                // checked start, then the success message.
                var shown = Press(form, "BtnRemoveMap_Click");

                Assert.StartsWith("Are you sure?: The selected data map will be removed permanently.", shown[0]);
                Assert.Equal("Success: The selected data map removed successfully.", shown[1]);
                Assert.DoesNotContain(map, MapNames(form));
                // The map's rows are gone from the table as well as from the window's list.
                Assert.Equal(0, Database.Query("SELECT ID FROM `data maps` WHERE `map name`=@map", ("@map", map)).Rows.Count);
            }
        }

        [Fact]
        public void AddedFieldShowsInTheGridAndIsUploadedAtOnce()
        {
            // The label is unique and is also a header of the sheet below, so the new field is
            // matched to that column as soon as it is added.
            string label = "View " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string name = "Field " + Guid.NewGuid().ToString("N");
            // Fills in the add-field dialog and saves. When saving is refused, as with the
            // repeated label, the dialog stays open and is closed here so the handler can return.
            void Add(Form dialog)
            {
                Member<TextBox>(dialog, "txtFieldLabel").Text = label;
                Member<Button>(dialog, "btnSave").PerformClick();
                if (dialog.Visible)
                    dialog.Close();
            }

            using (var form = StartedWindow(TestData.WriteSheet(new[] { "Property Name", "City", label }, new object[] { name, "Dayton", "Lake" })))
            {
                Assert.Equal(new[] { "Success: The field was added successfully." }, Press(form, "BtnAddField_Click", Add));
                Assert.Equal(label, GridRow(form, label).Cells["dgColData_header"].Value);
                // Adding the same label a second time is refused with a message.
                Assert.Equal(new[] { "Add Field: The entered field label already exists, please change the field label." }, Press(form, "BtnAddField_Click", Add));

                // The new field can be uploaded at once, and its column's 'Lake' value is written
                // with the row.
                Assert.Contains("Success: 1 row(s) updated.", TestAndUpload(form));
            }
            // The added field appears as a DynamicView column named by its label, joined to the
            // parcel by ID.
            Assert.Equal("Lake", Database.Query("SELECT v.`" + label + "` FROM DynamicView v JOIN parcel p ON p.ID=v.ID WHERE p.Name=@name", ("@name", name)).Rows[0][0]);
        }

        [Fact]
        public void TestListsTheCellsThatDoNotFitInTheErrorReport()
        {
            // Row 1 holds the headers, so the bad Sale Price sits in sheet row 2 and the bad Sale
            // Date in row 3, which is what the report shows.
            string sheet = TestData.WriteSheet(new[] { "Property Name", "Sale Price", "Sale Date" }, new object[] { "A", "twelve", "2024-01-01" }, new object[] { "B", 5, "not a date" });
            var errors = new List<string>();
            using (var form = StartedWindow(sheet))
            {
                // A failed validation shows no message box, only the error report dialog. Its rows
                // are read as field, row and value.
                Assert.Empty(Press(form, "BtnTestData_Click", dialog =>
                {
                    errors.AddRange(Member<DataGridView>(dialog, "dgViewErrors").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[2].Value));
                    Member<Button>(dialog, "btnClose").PerformClick();
                }));
                // A failed Test leaves Upload disabled.
                Assert.False(Member<Button>(form, "btnUploadData").Enabled);
            }
            // Sorted before comparing, because the report's row order is not checked.
            Assert.Equal(new[] { "Sale Date 3 not a date", "Sale Price 2 twelve" }, errors.OrderBy(e => e));
        }

        [Fact]
        public void UploadWritesTheParcelWithItsChildRowsAndDerivedFigures()
        {
            string name = "Upload " + Guid.NewGuid().ToString("N");
            using (var form = StartedWindow(SaleSheet(name)))
            {
                // No field is ticked for duplicate check, so Upload first asks whether to continue
                // and then reports one row written.
                Assert.Equal(new[] { "Confirm: No fields selected for duplicate check.\n\nDo you want to continue?", "Success: 1 row(s) updated." }, TestAndUpload(form));
            }

            DataTable parcel = Database.Query("SELECT ID, City, Lat, Lng FROM parcel WHERE Name=@name", ("@name", name));
            object id = Assert.Single(parcel.Rows.Cast<DataRow>())["ID"];
            Assert.Equal("Springfield", parcel.Rows[0]["City"]);
            // The degree-minute-second text is stored as decimal degrees: 40 + 26/60 + 46/3600 =
            // 40.446111, and -(73 + 59/60 + 8/3600) = -73.985556.
            Assert.Equal((40.446111, -73.985556), (Convert.ToDouble(parcel.Rows[0]["Lat"]), Convert.ToDouble(parcel.Rows[0]["Lng"])));
            DataRow view = Database.Query("SELECT * FROM DynamicView WHERE ID=@id", ("@id", id)).Rows[0];
            Assert.Equal(1200000m, Convert.ToDecimal(view["Sale Price"]));
            // The derived figures trace from the sheet. Price per SF is 1200000 / 10000 GBA = 120,
            // and total costs are land 300000 + soft 50000 = 350000.
            Assert.Equal(120m, Convert.ToDecimal(view["Price Per SF"]));
            Assert.Equal(10000m, Convert.ToDecimal(view["GBA"]));
            Assert.Equal(40000.5m, Convert.ToDecimal(view["Land SF"]));
            Assert.Equal(350000m, Convert.ToDecimal(view["Total Costs"]));
            // PGI 200000 at 0.05 vacancy gives 10000, which is 1 per SF over 10000 GBA. NOI is
            // 200000 - 10000 - 30000 expenses = 160000.
            Assert.Equal((1m, 160000m), (Convert.ToDecimal(view["Vacancy Cost Per SF"]), Convert.ToDecimal(view["NOI"])));
            // Units 1 and 3, the empty unit 2 left out; then the commercial lease.
            Assert.Equal(new[] { "2 8", "2 4", "32 " }, Database.Query("SELECT CONCAT(UnitPurpose, ' ', IFNULL(UnitCount, '')) FROM unitlease WHERE ParcelID=@id ORDER BY UnitPurpose, UnitIndex", ("@id", id)).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            // The upload exports the parcels it wrote, and this parcel is among them.
            Assert.Contains(name, LastExport("Updated_Parcel_List"));

            // A row whose write fails leaves the whole upload unsaved, the rows before it too: a
            // lessee too long for its column, and a survey date the database does not read.
            string mark = Guid.NewGuid().ToString("N");
            // In each case the failing value sits only in the middle row, so the first row is
            // written before the failure and must still end up absent.
            foreach (var failing in new[] { ("Comm 1 Lessee", new string('x', 300)), ("Survey Date", "March 1, 2024") })
            {
                // Every name ends with the same mark, and every row's Unit Type 1 is that mark.
                // This lets the checks after the loop find any parcel or unit row that either case
                // left behind.
                string[] names = { "Kept " + mark, "Failed " + mark, "Later " + mark };
                string sheet = TestData.WriteSheet(new[] { "Property Name", "Unit Type 1", failing.Item1 },
                    new object[] { names[0], mark, "" }, new object[] { names[1], mark, failing.Item2 }, new object[] { names[2], mark, "" });
                using (var form = StartedWindow(sheet))
                {
                    // The failure must not end in the 'row(s) updated' box.
                    Assert.DoesNotContain(TestAndUpload(form), shown => shown.Contains("row(s) updated"));
                }
                // The row that came before the failure is not listed in the updated-parcel export.
                Assert.DoesNotContain(names[0], LastExport("Updated_Parcel_List"));
            }
            // LIKE with a leading % matches every name that ends in the mark, so both cases' rows
            // are covered.
            Assert.Equal(0, Database.Query("SELECT ID FROM parcel WHERE Name LIKE @mark", ("@mark", "%" + mark)).Rows.Count);
            Assert.Equal(0, Database.Query("SELECT ID FROM unitlease WHERE UnitType=@mark", ("@mark", mark)).Rows.Count);
        }

        [Fact]
        public void DuplicateOfAnEarlierUploadIsOverwrittenOnlyInTheSelectedFieldsAndListed()
        {
            string name = "Duplicate " + Guid.NewGuid().ToString("N");
            // A first upload creates the parcel that the second upload will duplicate.
            using (var form = StartedWindow(SaleSheet(name)))
                TestAndUpload(form);
            object id = Database.Query("SELECT ID FROM parcel WHERE Name=@name", ("@name", name)).Rows[0][0];

            var compared = new List<string>();
            // The second sheet keeps the name and the figures but changes the city and address.
            using (var form = StartedWindow(SaleSheet(name, "Shelbyville", "99 Other Rd")))
            {
                // Ticking Property Name makes the name the key the upload compares on.
                GridRow(form, "Property Name").Cells["dgColDuplicate_check"].Value = true;
                // The duplicate dialog lists each field with its database and sheet values. Only
                // City is ticked for overwrite, and the duplicate list is requested.
                var shown = TestAndUpload(form, dialog =>
                {
                    var rows = Member<DataGridView>(dialog, "dgViewFieldMap").Rows.Cast<DataGridViewRow>().ToList();
                    compared.AddRange(rows.Select(r => r.Cells["FieldColumn"].Value + ": " + r.Cells["DB_Value"].Value + " / " + r.Cells["Excel_Value"].Value));
                    Member<RadioButton>(dialog, "rdoOverwriteSelected").Checked = true;
                    rows.First(r => (string)r.Cells["FieldColumn"].Value == "City").Cells["Select"].Value = true;
                    Member<CheckBox>(dialog, "chkListofDuplicates").Checked = true;
                    Member<Button>(dialog, "btnOK").PerformClick();
                });
                // One row is counted as updated, then a box offers to export the single duplicate.
                Assert.Equal(new[] { "Success: 1 row(s) updated.", "1 Duplicate Record: Do you want to export the duplicate list to excel?" }, shown);
            }

            Assert.Contains("City: Springfield / Shelbyville", compared);
            DataRow parcel = Assert.Single(Database.Query("SELECT ID, City, Address FROM parcel WHERE Name=@name", ("@name", name)).Rows.Cast<DataRow>());
            // Only the ticked City takes the sheet's value; Address keeps the first upload's '12
            // Main St'.
            Assert.Equal(("Shelbyville", "12 Main St"), (parcel["City"].ToString(), parcel["Address"].ToString()));
            // No site field was ticked, so no site row is written.
            Assert.Single(Database.Query("SELECT ID FROM site WHERE ParcelID=@id", ("@id", id)).Rows.Cast<DataRow>());
            DataRow view = Database.Query("SELECT * FROM DynamicView WHERE ID=@id", ("@id", id)).Rows[0];
            // These figures are equal in both sheets and are checked to stay as they were.
            Assert.Equal((1200000m, 10000m, 40000.5m), (Convert.ToDecimal(view["Sale Price"]), Convert.ToDecimal(view["GBA"]), Convert.ToDecimal(view["Land SF"])));
            var listed = LastExport("Duplicate_List");
            // The exported cells ending in ' data' are exactly the two row labels, with the
            // sheet's row first.
            Assert.Equal(new[] { "Excel data", "Database data" }, listed.Where(c => c.EndsWith(" data")));
            Assert.Contains(name, listed);
        }

        [Fact]
        public void UnmappedFieldsAreListedAndExported()
        {
            string extra = "Extra " + Guid.NewGuid().ToString("N");
            // Property Name is matched, which leaves the extra column and 'Notes' as the unmapped
            // headers.
            using (var form = StartedWindow(TestData.WriteSheet(new[] { "Property Name", extra, "Notes" }, new object[] { "A", "B", "C" })))
            {
                // Show Unmapped opens its list without a message box and without blocking. The
                // list is therefore found among the open forms afterwards and disposed by the
                // using.
                Assert.Empty(Press(form, "BtnShowUnMappedFields_Click"));
                using (var list = Application.OpenForms.OfType<ShowUnMappedExcelFields>().Single())
                {
                    Assert.Equal(new[] { extra, "Notes" }, Member<ListBox>(list, "lstUnMappedFields").Items.Cast<string>());
                    // Export writes the 'Excel Field Name' heading first, then one unmapped header
                    // per row.
                    Member<Button>(list, "btnExport").PerformClick();
                }
            }
            Assert.Equal(new[] { "Excel Field Name", extra, "Notes" }, LastExport("Unmapped_Excel_Fields"));
        }

        [Fact]
        public void CtrlAltVShowsTheVersion()
        {
            // The window is never shown; the key handler is invoked directly with Control, Alt and
            // V held together.
            var form = new UploadExcelData();
            MethodInfo keyDown = typeof(UploadExcelData).GetMethod("Upload_Excel_Data_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            var shown = Answer(() => keyDown.Invoke(form, new object[] { form, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.V) }));
            // Exactly one box is shown, and it carries the version text.
            Assert.Contains("v28", Assert.Single(shown));
        }
    }
}

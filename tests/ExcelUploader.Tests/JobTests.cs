using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessLogicLayer;
using CommonUtilities;
using Excel_Uploader.AppForms;
using Xunit;
using static CommonUtilities.DuplicateCheckUserOptions;

namespace ExcelUploader.Tests
{
    /// <summary>
    /// One test a job, through the program's own classes against the local databases.
    /// </summary>
    public class JobTests
    {
        private static readonly string[] SaleHeaders =
        {
            "Property Name", "Address", "City", "State", "Sale Price", "GBA", "Sale Date", "Land SF",
            "Land Costs", "Soft Costs", "Cap Rate", "No. of Type 1", "Type 1 SF", "Type 1 Rent/Mo.",
            "Comm 1 Lessee", "Comm 1 SF", "File Path"
        };

        private static string SaleSheet(string name, string city = "Springfield", string address = "12 Main St")
        {
            return TestData.WriteSheet(SaleHeaders, new object[]
            {
                name, address, city, "IL", 1200000, 10000, "2024-03-01", 40000,
                300000, 50000, 0.065, 8, 900, 1500, "Corner Cafe", 1200, ""
            });
        }

        private static T Member<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static DataBaseResults SaveMap(string name, bool exists, params (string Header, string Field, bool Duplicate)[] rows)
        {
            var lists = rows.Select(r =>
            {
                var row = new DataCollection();
                row.Add("data_header", r.Header);
                row.Add("table_field", r.Field);
                row.Add("duplicate_check", r.Duplicate);
                return row;
            }).ToList();
            return new DBOperationsBLL().SaveMapping(lists, new DataFieldHeader { MapName = name, DataMapNameExist = exists, TableName = TableProcedures.Comps_Table.ToString() });
        }

        private static UploadExcelData StartedWindow()
        {
            var form = new UploadExcelData();
            Assert.Empty(Dialogs.Answer(() => typeof(UploadExcelData).GetMethod("UploadExcelDataLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty })));
            return form;
        }

        private static DataGridViewRow GridRow(UploadExcelData form, string field)
        {
            return Member<DataGridView>(form, "dgViewFieldMap").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["dgColFieldColumn"].Value == field);
        }

        [Fact]
        public void StartShowsTheDatabaseTheUserTheFieldsAndTheSavedMaps()
        {
            string map = "Start " + Guid.NewGuid().ToString("N");
            Assert.True(SaveMap(map, false, ("Town", "City", false)).IsSuccess);
            using (var form = StartedWindow())
            {
                Assert.Equal("n1private", Member<Label>(form, "lblConn").Text);
                Assert.Equal("n1excel", Member<Label>(form, "lblUserName").Text);
                Assert.NotNull(GridRow(form, "Sale Price"));
                Assert.Contains(map, Member<ComboBox>(form, "cboFieldMapNames").Items.Cast<object>().Select(i => i.ToString()));
            }
        }

        [Fact]
        public void SelectedSheetGivesItsHeadersAndALeaseGroupPerUnitType()
        {
            string path = TestData.WriteSheet(new[] { "Property Name", "No. of Type 1", "No. of Type 2", "Comm 1 Lessee" }, new object[] { "A", 1, 2, "B" });
            using (var excel = new ExcelOperationsBLL())
            {
                Assert.Equal(new[] { "Comm 1 Lessee", "No. of Type 1", "No. of Type 2", "Property Name" }, excel.FetchAllHeaderFromExcel(path).Select(h => h.DataHeader).OrderBy(h => h));
                var fields = excel.AddLeaseFields(new List<DataFieldHeader>());
                Assert.Equal(new[] { "dynamicmfcommlease1", "dynamicmfunitlease1", "dynamicmfunitlease2" }, fields.Select(f => f.TableName).Distinct().OrderBy(t => t));
            }
        }

        [Fact]
        public void SavingAMapUnderAnExistingNameReplacesIt()
        {
            string map = "Save " + Guid.NewGuid().ToString("N");
            Assert.True(SaveMap(map, false, ("Town", "City", false), ("Price", "Price", true)).IsSuccess);
            Assert.True(SaveMap(map, true, ("Town", "City", true)).IsSuccess);

            var bll = new DBOperationsBLL();
            Assert.Single(bll.GetDataMapNames(), m => m.MapName == map);
            var data = new DataCollection();
            data.Add("map_name", map);
            DataFieldHeader saved = Assert.Single(bll.GetDataMappingByName(data));
            Assert.Equal(("Town", "City", true), (saved.DataHeader, saved.FieldName, saved.DuplicateCheck));
        }

        [Fact]
        public void ChoosingASavedMapMapsTheGridByIt()
        {
            string map = "Choose " + Guid.NewGuid().ToString("N");
            Assert.True(SaveMap(map, false, ("Town", "City", true)).IsSuccess);
            string path = TestData.WriteSheet(new[] { "Property Name", "Town", "State" }, new object[] { "A", "B", "C" });
            using (var form = StartedWindow())
            using (var excel = new ExcelOperationsBLL())
            {
                var headers = excel.FetchAllHeaderFromExcel(path);
                form.GetType().GetField("lstExcelFields", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, headers);
                var column = Member<DataGridViewComboBoxColumn>(form, "dgColData_header");
                column.Items.Add("");
                headers.ForEach(h => column.Items.Add(h.DataHeader));

                Member<ComboBox>(form, "cboFieldMapNames").SelectedItem = map;

                Assert.Equal("Town", GridRow(form, "City").Cells["dgColData_header"].Value);
                Assert.Equal(true, GridRow(form, "City").Cells["dgColDuplicate_check"].Value);
                Assert.Equal("", GridRow(form, "State").Cells["dgColData_header"].Value);
            }
        }

        [Fact]
        public void RemovingAMapDeletesIt()
        {
            string map = "Remove " + Guid.NewGuid().ToString("N");
            Assert.True(SaveMap(map, false, ("Town", "City", false)).IsSuccess);
            var bll = new DBOperationsBLL();
            var data = new DataCollection();
            data.Add("map_name", map);
            Assert.True(bll.DeleteExistingMapping(data).IsSuccess);
            Assert.DoesNotContain(bll.GetDataMapNames(), m => m.MapName == map);
        }

        [Fact]
        public void AddedFieldShowsInTheGridAndIsUploadedAtOnce()
        {
            string label = "View " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var bll = new DBOperationsBLL();
            DataBaseResults added = bll.SaveNewField(label, "varchar", "", "");
            Assert.True(added.IsSuccess, added.ErrorMessage);
            DataBaseResults again = bll.SaveNewField(label, "varchar", "", "");
            Assert.False(again.IsSuccess);
            Assert.Contains("already exists", again.ErrorMessage);

            string name = "Field " + Guid.NewGuid().ToString("N");
            string path = TestData.WriteSheet(new[] { "Property Name", "City", label }, new object[] { name, "Dayton", "Lake" });
            using (var flow = new UploadFlow(path))
            {
                Assert.Contains(flow.Fields, f => f.FieldColumn == label && f.FieldVisible && f.TableName == "udftext");
                Assert.True(flow.Upload(UploadOption.InsertNewRecord).IsSuccess);
            }
            Assert.Equal("Lake", Database.Query("SELECT v.`" + label + "` FROM DynamicView v JOIN parcel p ON p.ID=v.ID WHERE p.Name=@name", ("@name", name)).Rows[0][0]);
        }

        [Fact]
        public void TestListsTheCellsThatDoNotFitAndPassesCleanData()
        {
            string path = TestData.WriteSheet(new[] { "Property Name", "Sale Price", "Sale Date" }, new object[] { "A", "twelve", "2024-01-01" }, new object[] { "B", 5, "not a date" });
            using (var flow = new UploadFlow(path))
            {
                Assert.Equal(new[] { ("Sale Date", 3), ("Sale Price", 2) }, flow.Test().Select(e => (e.DataHeader, e.ExcelRow)).OrderBy(e => e));
            }
        }

        [Fact]
        public void UploadWritesTheParcelWithItsChildRowsAndDerivedFigures()
        {
            string name = "Upload " + Guid.NewGuid().ToString("N");
            using (var flow = new UploadFlow(SaleSheet(name)))
            {
                Assert.Empty(flow.Test());
                DataBaseResults result = flow.Upload(UploadOption.InsertNewRecord);
                Assert.True(result.IsSuccess, result.ErrorMessage);
                Assert.Equal(1, result.RowsAffected);
            }

            DataTable parcel = Database.Query("SELECT ID, City FROM parcel WHERE Name=@name", ("@name", name));
            object id = Assert.Single(parcel.Rows.Cast<DataRow>())["ID"];
            Assert.Equal("Springfield", parcel.Rows[0]["City"]);
            DataRow view = Database.Query("SELECT * FROM DynamicView WHERE ID=@id", ("@id", id)).Rows[0];
            Assert.Equal(1200000m, Convert.ToDecimal(view["Sale Price"]));
            Assert.Equal(120m, Convert.ToDecimal(view["Price Per SF"]));
            Assert.Equal(10000m, Convert.ToDecimal(view["GBA"]));
            Assert.Equal(40000m, Convert.ToDecimal(view["Land SF"]));
            Assert.Equal(350000m, Convert.ToDecimal(view["Total Costs"]));
            Assert.Equal(2, Database.Query("SELECT ID FROM unitlease WHERE ParcelID=@id", ("@id", id)).Rows.Count);

            new ExcelOperationsBLL().ExportUpdateList();
            Assert.Contains(name, Dialogs.LastExport("Updated_Parcel_List"));
        }

        [Fact]
        public void DuplicateOfAnEarlierUploadIsFoundAndOverwrittenOnlyInTheSelectedFields()
        {
            string name = "Duplicate " + Guid.NewGuid().ToString("N");
            using (var flow = new UploadFlow(SaleSheet(name)))
                Assert.True(flow.Upload(UploadOption.InsertNewRecord).IsSuccess);
            object id = Database.Query("SELECT ID FROM parcel WHERE Name=@name", ("@name", name)).Rows[0][0];

            using (var flow = new UploadFlow(SaleSheet(name, "Shelbyville", "99 Other Rd"), "Property Name"))
            {
                flow.RecordOf(flow.Rows[0], out List<DataRow> duplicates);
                Assert.Equal(id.ToString(), Assert.Single(duplicates)["ID"].ToString());
                DataBaseResults result = flow.Upload(UploadOption.OverwriteSelected, fields =>
                {
                    fields.First(f => f.FieldColumn == "City").SelectedToOverwrite = true;
                    return fields;
                });
                Assert.True(result.IsSuccess, result.ErrorMessage);
            }

            DataRow parcel = Assert.Single(Database.Query("SELECT ID, City, Address FROM parcel WHERE Name=@name", ("@name", name)).Rows.Cast<DataRow>());
            Assert.Equal(("Shelbyville", "12 Main St"), (parcel["City"].ToString(), parcel["Address"].ToString()));
            DataRow view = Database.Query("SELECT * FROM DynamicView WHERE ID=@id", ("@id", id)).Rows[0];
            Assert.Equal((1200000m, 10000m, 40000m), (Convert.ToDecimal(view["Sale Price"]), Convert.ToDecimal(view["GBA"]), Convert.ToDecimal(view["Land SF"])));
        }

        [Fact]
        public void UnmappedFieldsAreExported()
        {
            new ExcelOperationsBLL().ExportUnmappedExcelList(new List<string> { "Extra Column", "Notes" });
            Assert.Equal(new[] { "Excel Field Name", "Extra Column", "Notes" }, Dialogs.LastExport("Unmapped_Excel_Fields"));
        }

        [Fact]
        public void CtrlAltVShowsTheVersion()
        {
            var form = new UploadExcelData();
            MethodInfo keyDown = typeof(UploadExcelData).GetMethod("Upload_Excel_Data_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            var shown = Dialogs.Answer(() => keyDown.Invoke(form, new object[] { form, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.V) }));
            Assert.Contains("v28", Assert.Single(shown));
        }
    }
}

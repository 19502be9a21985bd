/*
 * Checks the rules beneath the window's jobs without opening the window. Validate writes a sheet,
 * reads it with ExcelOperationsBLL and validates it against one field to see which cells get
 * reported. BusinessFormula runs on a field list built by hand. GetUploadOption is called by
 * reflection on a form whose constructor never ran. All inputs come from TestData, so the results
 * depend only on the values given here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using BusinessLogicLayer;
using CommonUtilities;
using Excel_Uploader.AppForms;
using Xunit;
using static CommonUtilities.DuplicateCheckUserOptions;

namespace ExcelUploader.Tests
{
    /// <summary>
    /// The rules the jobs rest on: type checks of Test, derived figures, duplicate choices.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Each cell goes into the 'Value' column, one per row, between filler columns. The field
        /// is bound to that header, so every report entry stands for one of the given cells.
        /// </summary>
        private static List<TestReportFields> Validate(string type, string column, params string[] cells)
        {
            string path = TestData.WriteSheet(new[] { "Name", "Value", "Other" }, cells.Select(c => new object[] { "x", c, "y" }).ToArray());
            using (var excel = new ExcelOperationsBLL())
            {
                var rows = excel.FetchDataFromExcel(path);
                var field = TestData.Field("saleinfo", column, type, header: "Value");
                field.FieldColumn = column;
                // Validate_ExcelData takes a progress bar, so a new one that is never put on a
                // form is passed.
                return excel.Validate_ExcelData(new List<DataFieldHeader> { field }, rows, new ProgressBar());
            }
        }

        [Fact]
        public void TestReportsEachCellThatDoesNotFitItsFieldType()
        {
            // For Cap Rate, '0.07' passes and '7' is reported as not fitting a percent field.
            var percent = Validate(DataTypeFormat.N1DataType.n1Decimal, "Cap Rate", "0.07", "7");
            Assert.Equal("7", Assert.Single(percent).ExcelValue);
            Assert.Contains("percent field", percent[0].ReportMessage);

            // In each of these lines exactly one cell is reported: 'maybe' for the flag, one of
            // the two dates, and one of the two whole-number values.
            Assert.Single(Validate(DataTypeFormat.N1DataType.n1Bool, "Confidential", "true", "0", "maybe"));
            Assert.Single(Validate(DataTypeFormat.N1DataType.n1Date, "Sale Date", "2024-03-01", "1700-01-01"));
            Assert.Single(Validate(DataTypeFormat.N1DataType.n1Int, "No Of Units", "3.6", "3000000000"));
            // "Created By" is checked as a whole number whatever its mapped type.
            Assert.Single(Validate(DataTypeFormat.N1DataType.n1Str, "Created By", "12", "abc"));
        }

        private static string Value(List<DataFieldHeader> fields, string name)
        {
            // Returns the computed UploadableValue of the first field with that name, or null when
            // no such field is listed.
            return fields.Where(f => f.FieldName == name).Select(f => f.UploadableValue).FirstOrDefault();
        }

        [Fact]
        public void BusinessFormulaDerivesCostsAndRentsFromTheirOwnFields()
        {
            string number = DataTypeFormat.N1DataType.n1Decimal;
            // Three cost inputs plus a land assessment from another table. TotalCosts comes to 100
            // + 50 + 25 = 175; counting the assessment's 7 as well would give 182.
            var fields = new List<DataFieldHeader>
            {
                TestData.Field("developmentcosts", "LandCosts", number, "100"),
                TestData.Field("developmentcosts", "SoftCosts", number, "50"),
                TestData.Field("developmentcosts", "DevelopersFee", number, "25"),
                TestData.Field("developmentcosts", "TotalCosts", number),
                TestData.Field("assessinfo", "LandAssessment", number, "7"),
                TestData.Field("dynamicmfunitlease1", "UnitSF", number, "800"),
                TestData.Field("dynamicmfunitlease1", "RentPerMo", number, "1600"),
                TestData.Field("dynamicmfunitlease1", "RentPerSFPerMo", number)
            };

            // The formulas work from the upload values, which Field copies from each given value.
            var result = new BusinessFormula().CalculateAllFields(fields, BusinessFormula.ValueFrom.UploadValue);

            Assert.Equal("175", Value(result, "TotalCosts"));
            Assert.Equal("800", Value(result, "UnitSF"));
            // RentPerSFPerMo is 1600 / 800 = 2, and the UnitSF input comes back unchanged.
            Assert.Equal("2", Value(result, "RentPerSFPerMo"));
        }

        [Fact]
        public void EachDuplicateChoiceGivesTheUploadOptionItsWordsSay()
        {
            // Created without running the constructor, so no controls exist. The call therefore
            // gets nothing but the choice passed to it.
            var form = (UploadExcelData)FormatterServices.GetUninitializedObject(typeof(UploadExcelData));
            MethodInfo getUploadOption = typeof(UploadExcelData).GetMethod("GetUploadOption", BindingFlags.NonPublic | BindingFlags.Instance);
            UploadOption For(DuplicateSelectedOption choice) => (UploadOption)getUploadOption.Invoke(form, new object[] { choice });

            // Both overwrite choices give OverwriteAll. Skipping the current row maps to adding it
            // to the duplicate list, while skipping all duplicates gives DontUpload.
            Assert.Equal(UploadOption.OverwriteAll, For(DuplicateSelectedOption.OverwriteAllField));
            Assert.Equal(UploadOption.OverwriteAll, For(DuplicateSelectedOption.OverwriteAllDuplicates));
            Assert.Equal(UploadOption.InsertNewRecord, For(DuplicateSelectedOption.UploadAsUnique));
            Assert.Equal(UploadOption.OnlyAddToDuplicateList, For(DuplicateSelectedOption.SkipCurrentUpload));
            Assert.Equal(UploadOption.DontUpload, For(DuplicateSelectedOption.SkipAllDuplicates));
        }
    }
}

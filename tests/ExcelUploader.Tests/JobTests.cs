using System;
using System.Data;
using System.IO;
using System.Linq;
using BusinessLogicLayer;
using CommonUtilities;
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

        private static string SaleSheet(string name, string image = "")
        {
            return TestData.WriteSheet(SaleHeaders, new object[]
            {
                name, "12 Main St", "Springfield", "IL", 1200000, 10000, "2024-03-01", 40000,
                300000, 50000, 0.065, 8, 900, 1500, "Corner Cafe", 1200, image
            });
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
        }
    }
}

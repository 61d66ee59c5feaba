/*
 * Checks the defaults the dialog fills into the Products grid. ProductsRow opens a copy, picks
 * Products and returns a row, which the tests read after the dialog has closed. The display-column
 * test also renames the Category columns in the model to check the fallback to the first column.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MVCGenerator.Tests
{
    public class GridTests
    {
        /// <summary>Opens the sample, picks Products and gives the grid's row for the field.</summary>
        static DataGridViewRow ProductsRow(string sln, string field)
        {
            DataGridViewRow row = null;
            HostRun.Open(sln, f =>
            {
                ((ComboBox)f.Controls.Find("cboModelClass", true)[0]).SelectedItem = "Products";
                row = GenerateTests.Row(f, field);
            });
            return row;
        }

        [Fact]
        public void DisplayFieldIsTheLastNameOrDescriptionElseTheFirst()
        {
            // In the sample, Category has both CategoryName and Description, so Description is
            // picked. With both renamed, the first column, CategoryID, is picked instead.
            Assert.Equal("Description", ProductsRow(HostRun.CopySample(), "CategoryID").Cells[GridChoiceCells.DisplayColumnIndex].Value);

            string sln = HostRun.CopySample();
            string edmx = Path.Combine(Path.GetDirectoryName(sln), "Shop", "ShopModel.edmx");
            File.WriteAllText(edmx, File.ReadAllText(edmx).Replace("\"CategoryName\"", "\"Title\"").Replace("\"Description\"", "\"Notes\""));
            Assert.Equal("CategoryID", ProductsRow(sln, "CategoryID").Cells[GridChoiceCells.DisplayColumnIndex].Value);
        }

        [Fact]
        public void ThePrimaryKeyIsLeftOutOfTheViews()
        {
            DataGridViewRow key = ProductsRow(HostRun.CopySample(), "ProductID");
            DataGridViewComboBoxCell detail = (DataGridViewComboBoxCell)key.Cells[GridChoiceCells.ShowInDetailViewColumnIndex];

            // For the primary key, the detail cell defaults to "No" and Edit is not even offered
            // among its items. The master-view cell is false.
            Assert.Equal("No", detail.Value);
            Assert.DoesNotContain("Edit", detail.Items.Cast<object>());
            Assert.Equal(false, key.Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value);
        }
    }
}

/*
 * End-to-end tests that open a fresh copy of the sample solution through HostRun, drive the dialog
 * as a user would, and then check the files it writes. Row and Generate are shared helpers, which
 * GeneratorRuleTests and GridTests also use. Generate always picks the Products entity set first,
 * then applies the test's edits, then clicks Generate. The first test checks the generated
 * controller, models and views, and that two runs still leave only one home-page link. The second
 * test opens the same copy again and checks that the grid choices and the link checkbox come back
 * as they were left.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MVCGenerator.Tests
{
    public class GenerateTests
    {
        internal static DataGridViewRow Row(Form1 form, string field)
        {
            DataGridView grid = (DataGridView)form.Controls.Find("grd", true)[0];
            // Rows are matched on the cell at FieldNameColumnIndex, and Single throws when no row
            // or more than one row has the field, so a misspelled field fails the test at once.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[GridChoiceCells.FieldNameColumnIndex].Value == field);
        }

        /// <summary>
        /// Opens the solution, picks Products, lets edit change the grid, clicks Generate the
        /// given number of times, and gives the project folder.
        /// </summary>
        internal static string Generate(string sln, Action<Form1> edit, int clicks = 1)
        {
            // The lambda runs on HostRun's UI thread while the dialog is shown. The entity set is
            // picked before edit because picking it is what fills the grid that edit changes.
            HostRun.Open(sln, f =>
            {
                ((ComboBox)f.Controls.Find("cboModelClass", true)[0]).SelectedItem = "Products";
                edit(f);
                for (int i = 0; i < clicks; i++)
                {
                    ((Button)f.Controls.Find("button1", true)[0]).PerformClick();
                }
            });
            // The folder is built from the .sln location rather than asked of the host, so it
            // depends on the sample keeping its project in a Shop folder beside the solution.
            return Path.Combine(Path.GetDirectoryName(sln), "Shop");
        }

        static string Read(string project, params string[] path)
        {
            return File.ReadAllText(Path.Combine(project, Path.Combine(path)));
        }

        [Fact]
        public void GenerateWritesTheControllerViewsAndModelsAndLinksThemOnce()
        {
            // Two clicks make the second run find the link that the first one added, which the
            // home-page assertions then rely on.
            string project = Generate(HostRun.CopySample(), f => ((CheckBox)f.Controls.Find("chkAddLinkToViewIndex", true)[0]).Checked = true, 2);

            Assert.Contains("public class ProductsController", Read(project, "Controllers", "ProductsController.cs"));
            Assert.Contains(".Include(x => x.Category)", Read(project, "Controllers", "ProductsController.cs"));
            Assert.Contains("public class ProductIndex", Read(project, "Models", "ProductsModels.cs"));
            Assert.Contains("public class BasicIndexPage", Read(project, "Models", "Base", "BasicIndexPage.cs"));
            foreach (string view in new[] { "Create", "Edit", "Index", "Details", "Delete", "_CreateOrEdit" })
            {
                Assert.True(File.Exists(Path.Combine(project, "Views", "Products", view + ".cshtml")), view);
            }
            string home = Read(project, "Views", "Home", "Index.cshtml");
            // IndexOf equals LastIndexOf only when the text appears at most once; both are -1 when
            // it is absent, which the next assertion rules out.
            Assert.Equal(home.IndexOf("@Html.ActionLink(\"Products\""), home.LastIndexOf("@Html.ActionLink(\"Products\""));
            Assert.NotEqual(-1, home.IndexOf("@Html.ActionLink(\"Products\", \"Index\", \"Products\")"));
        }

        [Fact]
        public void TheNextOpeningRemembersTheGrid()
        {
            string sln = HostRun.CopySample();
            Generate(sln, f =>
            {
                Row(f, "ProductName").Cells[GridChoiceCells.IsSearchableColumnIndex].Value = true;
                Row(f, "Discontinued").Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value = false;
                Row(f, "UnitPrice").Cells[GridChoiceCells.ShowInDetailViewColumnIndex].Value = "View";
                ((CheckBox)f.Controls.Find("chkAddLinkToViewIndex", true)[0]).Checked = true;
            });

            // The values are captured outside the lambda because it runs on the UI thread. Open
            // waits for the dialog to close, so they are set before the assertions read them.
            object searchable = null, master = null, detail = null;
            bool link = false;
            HostRun.Open(sln, f =>
            {
                ((ComboBox)f.Controls.Find("cboModelClass", true)[0]).SelectedItem = "Products";
                searchable = Row(f, "ProductName").Cells[GridChoiceCells.IsSearchableColumnIndex].Value;
                master = Row(f, "Discontinued").Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value;
                detail = Row(f, "UnitPrice").Cells[GridChoiceCells.ShowInDetailViewColumnIndex].Value;
                link = ((CheckBox)f.Controls.Find("chkAddLinkToViewIndex", true)[0]).Checked;
            });

            // The grid choices are kept in this file beside the .sln, which the second Open reads
            // back.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(sln), "MVCGenerator.XML")));
            Assert.Equal(true, searchable);
            Assert.Equal(false, master);
            Assert.Equal("View", detail);
            Assert.True(link);
        }
    }
}

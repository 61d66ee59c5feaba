/*
 * Checks generator rules on edge cases that the plain sample does not reach. SampleWith copies the
 * sample and rewrites ShopModel.edmx by plain text replacement, so a test can change one
 * property's type, for example Int32 to String. The test then runs GenerateTests.Generate on
 * Products and searches the written controller or models for exact lines. BasicsTests calls
 * Basics' static helpers directly, without the dialog, and reads the sample model from the working
 * directory without copying it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EDMXParserV1;
using Xunit;

namespace MVCGenerator.Tests
{
    public class GeneratorRuleTests
    {
        /// <summary>Copies the sample with its model changed by the given text replacement.</summary>
        static string SampleWith(string from, string to)
        {
            string sln = HostRun.CopySample();
            string edmx = Path.Combine(Path.GetDirectoryName(sln), "Shop", "ShopModel.edmx");
            // Replace does nothing when from is not found, so a test whose from text differs from
            // the sample's would run against the unchanged model.
            File.WriteAllText(edmx, File.ReadAllText(edmx).Replace(from, to));
            return sln;
        }

        [Fact]
        public void ABlankLinkedTableGivesNoLookupAndStaysBlank()
        {
            string sln = HostRun.CopySample();
            // An empty linked table stands for a user clearing the lookup. The assertions expect
            // no Include and no member access with an empty name ("x..") in the controller, and no
            // doubled space from an empty type in the models.
            string project = GenerateTests.Generate(sln, f => GenerateTests.Row(f, "CategoryID").Cells[GridChoiceCells.LinkedTableColumnIndex].Value = "");

            string controller = File.ReadAllText(Path.Combine(project, "Controllers", "ProductsController.cs"));
            Assert.DoesNotContain("Include", controller);
            Assert.DoesNotContain("x..", controller);
            Assert.DoesNotContain("public  ", File.ReadAllText(Path.Combine(project, "Models", "ProductsModels.cs")));

            object linked = null;
            // Reopening checks that the cleared cell is stored and restored as an empty string,
            // rather than being filled again with the Category lookup.
            HostRun.Open(sln, f =>
            {
                ((System.Windows.Forms.ComboBox)f.Controls.Find("cboModelClass", true)[0]).SelectedItem = "Products";
                linked = GenerateTests.Row(f, "CategoryID").Cells[GridChoiceCells.LinkedTableColumnIndex].Value;
            });
            Assert.Equal("", linked);
        }

        [Fact]
        public void AnOptionalLookupWithAStringKeyIsNotWrappedInNullable()
        {
            // CategoryID becomes a String. The expected line keeps the null test but leaves the
            // type bare, since a String can already be null.
            string project = GenerateTests.Generate(SampleWith("Name=\"CategoryID\" Type=\"Int32\"", "Name=\"CategoryID\" Type=\"String\""), f => { });

            string controller = File.ReadAllText(Path.Combine(project, "Controllers", "ProductsController.cs"));
            Assert.DoesNotContain("Nullable<String>", controller);
            Assert.Contains("DDLCategoryID = (SingleItem.CategoryID == null ? null : SingleItem.CategoryID);", controller);
        }

        [Fact]
        public void SearchFieldsOfASingleAreSingle()
        {
            // UnitPrice changes from Decimal to Single and is made searchable. Both the plain
            // search field and its Between bound must then be typed Single?.
            string project = GenerateTests.Generate(SampleWith("Name=\"UnitPrice\" Type=\"Decimal\"", "Name=\"UnitPrice\" Type=\"Single\""),
                f => GenerateTests.Row(f, "UnitPrice").Cells[GridChoiceCells.IsSearchableColumnIndex].Value = true);

            string models = File.ReadAllText(Path.Combine(project, "Models", "ProductsModels.cs"));
            Assert.Contains("public Single? UnitPriceSearch { get; set;}", models);
            Assert.Contains("public Single? UnitPriceSearchBetween { get; set; }", models);
        }

        [Fact]
        public void ABetweenSearchWithOnlyTheFirstBoundIsOpenEnded()
        {
            // Discontinued becomes a DateTime so that both a date and a number are searched. The
            // date comparison is expected to go through EntityFunctions.TruncateTime.
            string project = GenerateTests.Generate(SampleWith("Name=\"Discontinued\" Type=\"Boolean\"", "Name=\"Discontinued\" Type=\"DateTime\""), f =>
            {
                GenerateTests.Row(f, "UnitPrice").Cells[GridChoiceCells.IsSearchableColumnIndex].Value = true;
                GenerateTests.Row(f, "Discontinued").Cells[GridChoiceCells.IsSearchableColumnIndex].Value = true;
            });

            string controller = File.ReadAllText(Path.Combine(project, "Controllers", "ProductsController.cs"));
            Assert.Contains("Where(x => EntityFunctions.TruncateTime(x.Discontinued) >= ProductIndex.DiscontinuedSearch)", controller);
            Assert.DoesNotContain("x.Discontinued == null", controller);
            Assert.DoesNotContain("x.UnitPrice == null", controller);
            // "<" and "<=" each appear once more, as the open-ended Not Between cases.
            Assert.Equal(2, controller.Split(new[] { "Where(x => x.UnitPrice < ProductIndex.UnitPriceSearch)" }, System.StringSplitOptions.None).Length - 1);
            Assert.Equal(2, controller.Split(new[] { "Where(x => x.UnitPrice <= ProductIndex.UnitPriceSearch)" }, System.StringSplitOptions.None).Length - 1);
        }
    }

    public class BasicsTests
    {
        [Fact]
        public void FriendlyNamesKeepATrailingID()
        {
            // A trailing ID stays one word ("Category ID"), while an ID in the middle is split
            // letter by letter ("User I D Code").
            Assert.Equal("Category ID", Basics.MakeFriendlyDisplayField("CategoryID"));
            Assert.Equal("User I D Code", Basics.MakeFriendlyDisplayField("UserIDCode"));
        }

        [Fact]
        public void NumericTypesAreMatchedByName()
        {
            // The Nullable<> wrapper is accepted around a matched name. Int64 is not in the
            // matched set, while Int32 and Single are.
            Assert.True(Basics.IsNumericType("Nullable<Int32>"));
            Assert.True(Basics.IsNumericType("Single"));
            Assert.False(Basics.IsNumericType("Int64"));
            Assert.False(Basics.IsNumericType("String"));
        }

        [Fact]
        public void OnlyANullableLinkToANonStringDisplayGetsAQuestionMark()
        {
            EntitySet products = new Edmx(Path.Combine("sample", "Shop", "ShopModel.edmx")).Runtime.ConceptualModels.Schema.EntityContainer.EntitySets.Single(s => s.Name == "Products");
            // The three choices differ only in the display column and CanLinkedTableBeNull. This
            // isolates which combination turns a property's type into a nullable one.
            List<GridChoice> choices = new List<GridChoice>
            {
                new GridChoice { ColumnName = "CategoryID", PrimaryTable = "Category", PrimaryKey = "CategoryID", DisplayColumnName = "CategoryID", CanLinkedTableBeNull = true },
                new GridChoice { ColumnName = "CategoryID", PrimaryTable = "Category", PrimaryKey = "CategoryID", DisplayColumnName = "Description", CanLinkedTableBeNull = true },
                new GridChoice { ColumnName = "CategoryID", PrimaryTable = "Category", PrimaryKey = "CategoryID", DisplayColumnName = "CategoryName" },
            };

            string text = Basics.GetClassDetailClassBaseClass("Product", choices, products);

            // Only the nullable link whose display column is the Int32 key gets Int32?. The
            // Description display stays String whether or not the link can be null.
            Assert.Contains("public Int32? CategoryCategoryID { get; set; }", text);
            Assert.Contains("public String CategoryDescription { get; set; }", text);
            Assert.Contains("public String CategoryCategoryName { get; set; }", text);
        }
    }
}

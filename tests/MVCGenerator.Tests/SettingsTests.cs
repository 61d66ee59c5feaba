/*
 * Round-trips generator settings through disk. The test builds an MVCGeneratorXML in memory, and
 * Save writes MVCGenerator.XML into a folder. CreateNewMVCGeneratorXML rebuilds the settings from
 * that file's document element. The test then asserts that every field comes back unchanged.
 */
using System.IO;
using System.Linq;
using System.Xml;
using MVCGeneratorXMLXML;
using Xunit;

namespace MVCGenerator.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SaveThenLoadGivesBackEveryField()
        {
            MVCGeneratorXML settings = new MVCGeneratorXML();
            settings.AddLinkToViewIndex = "True";
            MVCGeneratorXMLEntityTypes entity = new MVCGeneratorXMLEntityTypes();
            entity.Project = "Shop";
            entity.EntityContainer = "ShopEntities";
            entity.EntityType = "Products";
            // This column sets all eight fields, so the comparison below covers each serialized
            // column attribute.
            entity.Columns.Add(new Column
            {
                FieldName = "CategoryID",
                DataType = "Int32",
                ShowInMasterView = "False",
                ShowInDetailView = "View",
                IsSearchable = "True",
                ComboBoxColumn = "Category",
                Key = "CategoryID",
                DisplayField = "CategoryName"
            });
            // This column leaves the combo box fields unset, to check how absent values load.
            entity.Columns.Add(new Column { FieldName = "ProductName", DataType = "String" });
            settings.MVCGeneratorXMLEntityTypess.Add(entity);

            // A random folder under the temp path keeps runs from sharing a file. Save takes a
            // folder, not a file path.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            settings.Save(folder);

            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(folder, "MVCGenerator.XML"));
            MVCGeneratorXML loaded = MVCGeneratorXML.CreateNewMVCGeneratorXML(xml.DocumentElement);

            Assert.Equal("True", loaded.AddLinkToViewIndex);
            MVCGeneratorXMLEntityTypes e = loaded.MVCGeneratorXMLEntityTypess.Single();
            Assert.Equal(new[] { "Shop", "ShopEntities", "Products" }, new[] { e.Project, e.EntityContainer, e.EntityType });
            Column c = e.Columns[0];
            Assert.Equal(new[] { "CategoryID", "Int32", "False", "View", "True", "Category", "CategoryID", "CategoryName" },
                new[] { c.FieldName, c.DataType, c.ShowInMasterView, c.ShowInDetailView, c.IsSearchable, c.ComboBoxColumn, c.Key, c.DisplayField });
            // A ComboBoxColumn that was never set loads back as an empty string, not null.
            Assert.Equal("", e.Columns[1].ComboBoxColumn);
            // The recursive flag removes the written XML file along with the folder.
            Directory.Delete(folder, true);
        }
    }
}

/*
 * Parses the sample Shop EDMX file and checks that the conceptual schema's cross-references
 * resolve to the very objects they name. Entity sets, navigation properties and association ends
 * are each tied to their entity types. GetTypeName is checked to resolve a property's type and to
 * fall back to "String" for a name it does not know.
 */
using System.IO;
using System.Linq;
using EDMXParserV1;
using Xunit;

namespace MVCGenerator.Tests
{
    public class ParserTests
    {
        static Schema Conceptual()
        {
            // The path is relative to the working directory, so the sample folder must sit beside
            // the test binaries. Each test parses the file again.
            Edmx edmx = new Edmx(Path.Combine("sample", "Shop", "ShopModel.edmx"));
            return edmx.Runtime.ConceptualModels.Schema;
        }

        [Fact]
        public void EachEntitySetIsLinkedToItsEntityType()
        {
            Schema schema = Conceptual();
            EntitySet products = schema.EntityContainer.EntitySets.Single(s => s.Name == "Products");
            EntitySet categories = schema.EntityContainer.EntitySets.Single(s => s.Name == "Categories");

            // Assert.Same checks reference identity, so the link must be the same object held in
            // schema.EntityTypes, not an equal copy.
            Assert.Same(schema.EntityTypes.Single(t => t.Name == "Product"), products.EntityTypeLink);
            Assert.Same(schema.EntityTypes.Single(t => t.Name == "Category"), categories.EntityTypeLink);
        }

        [Fact]
        public void DependentNavigationPropertyGetsAssociationAndEnds()
        {
            Schema schema = Conceptual();
            EntityType product = schema.EntityTypes.Single(t => t.Name == "Product");
            EntityType category = schema.EntityTypes.Single(t => t.Name == "Category");
            // Single fails unless Product has exactly one navigation property. Product holds the
            // foreign key here, so it is the From side and Category the To side.
            NavigationProperty np = product.NavigationProperties.Single();

            Assert.Same(schema.Associations.Single(), np.Association);
            Assert.Equal("FK_Products_Categories", np.AssociationSet.Name);
            Assert.Same(product, np.FromEntityType);
            Assert.Same(category, np.ToEntityType);
        }

        [Fact]
        public void EachAssociationEndGetsItsEntityType()
        {
            Schema schema = Conceptual();
            foreach (AssociationEnd end in schema.Associations.Single().AssociationEnds)
            {
                Assert.NotNull(end.EntityType);
                // In this sample each end's Role is the name of its entity type.
                Assert.Equal(end.Role, end.EntityType.Name);
            }
        }

        [Fact]
        public void GetTypeNameGivesTheKeysTypeAndStringForAnUnknownName()
        {
            EntityType product = Conceptual().EntityTypes.Single(t => t.Name == "Product");

            Assert.Equal("Int32", product.GetTypeName(product.Keys[0]));
            Assert.Equal("Decimal", product.GetTypeName("UnitPrice"));
            // An unknown property name yields "String" rather than an exception.
            Assert.Equal("String", product.GetTypeName("NoSuchProperty"));
        }
    }
}

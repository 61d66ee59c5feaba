/*
 * Sits at the top of the parsed model: from one element it picks out the storage models,
 * conceptual models and mappings sections and hands each to its own New method, for instance
 * StorageModels.New, which goes on to Schema.New. Comment nodes are skipped silently.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class Runtime
    {
        private StorageModels _storageModels;
        public StorageModels StorageModels {
            get {
                return _storageModels;
            }
            set {
                _storageModels = value;
            }
        }
        private ConceptualModels _conceptualModels;
        public ConceptualModels ConceptualModels {
            get {
                return _conceptualModels;
            }
            set {
                _conceptualModels = value;
            }
        }
        private Mappings _mappings;
        public Mappings Mappings {
            get {
                return _mappings;
            }
            set {
                _mappings = value;
            }
        }
        public static Runtime New(XmlNode Node)
        {
            Runtime item = new Runtime();
            foreach (XmlAttribute attrNode in Node.Attributes) {
				Globals.AttributeSwitchCoder(attrNode);
            }
            foreach (XmlNode subNode in Node.ChildNodes) {
				string filter;
				filter = subNode.Name;
				if (filter != null) {
					// Names are matched with the edmx: prefix included, so children are found only
					// when the document binds its namespace to that exact prefix; any other prefix
					// falls through to NodeSwitchCoder.
					if (filter == "#comment") {
						continue;
					}
					if (filter == "edmx:StorageModels") {
						item.StorageModels = EDMXParserV1.StorageModels.New(subNode);
						continue;
					}
					if (filter == "edmx:ConceptualModels") {
						item.ConceptualModels = EDMXParserV1.ConceptualModels.New(subNode);
						continue;
					}
					if (filter == "edmx:Mappings") {
						item.Mappings = EDMXParserV1.Mappings.New(subNode);
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

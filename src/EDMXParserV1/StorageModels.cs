/*
 * Holds the single Schema found under a storage-models element, parsed by Schema.New; the
 * element's attributes are not stored and go to Globals.AttributeSwitchCoder.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class StorageModels
    {
        private Schema _schema;
        public Schema Schema {
            get {
                return _schema;
            }
            set {
                _schema = value;
            }
        }
        public static StorageModels New(XmlNode Node)
        {
            StorageModels item = new StorageModels();
            foreach (XmlAttribute attrNode in Node.Attributes) {
				Globals.AttributeSwitchCoder(attrNode);
            }
            // The child must be named Schema, with no prefix; a missing one leaves Schema null,
            // and a repeated one overwrites the earlier one.
            foreach (XmlNode subNode in Node.ChildNodes) {
				string filter;
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "Schema") {
						item.Schema = EDMXParserV1.Schema.New(subNode);
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

/*
 * Reads a return-type element whose only stored content is a CollectionType child, parsed by
 * CollectionType.New; everything else is passed to the Globals handlers.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class ReturnType
    {
        private CollectionType _collectionType;
        public CollectionType CollectionType {
            get {
                return _collectionType;
            }
            set {
                _collectionType = value;
            }
        }
        public static ReturnType New(XmlNode Node)
        {
            ReturnType item = new ReturnType();
            foreach (XmlAttribute attrNode in Node.Attributes) {
				Globals.AttributeSwitchCoder(attrNode);
            }
            // With no CollectionType child the property stays null; repeated children overwrite
            // each other and the last one is kept.
            foreach (XmlNode subNode in Node.ChildNodes) {
				string filter;
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "CollectionType") {
						item.CollectionType = EDMXParserV1.CollectionType.New(subNode);
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

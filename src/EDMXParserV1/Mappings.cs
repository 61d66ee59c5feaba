/*
 * Wraps the single Mapping child of a mappings element, parsing it with Mapping.New; the element's
 * attributes are not stored and go to Globals.AttributeSwitchCoder.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class Mappings
    {
        private Mapping _mapping;
        public Mapping Mapping {
            get {
                return _mapping;
            }
            set {
                _mapping = value;
            }
        }
        public static Mappings New(XmlNode Node)
        {
            Mappings item = new Mappings();
            foreach (XmlAttribute attrNode in Node.Attributes) {
				
				Globals.AttributeSwitchCoder(attrNode);
            }
            // If there are several Mapping children, each one is parsed and the last one
            // overwrites the earlier ones.
            foreach (XmlNode subNode in Node.ChildNodes) {
				string filter;
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "Mapping") {
						item.Mapping = EDMXParserV1.Mapping.New(subNode);
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

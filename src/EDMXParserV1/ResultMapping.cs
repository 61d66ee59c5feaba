/*
 * Wraps the ComplexTypeMapping child of a result-mapping element, built by ComplexTypeMapping.New;
 * attributes and any other children go to the Globals handlers.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class ResultMapping
    {
        private ComplexTypeMapping _complexTypeMapping;
        public ComplexTypeMapping ComplexTypeMapping {
            get {
                return _complexTypeMapping;
            }
            set {
                _complexTypeMapping = value;
            }
        }
        public static ResultMapping New(XmlNode Node)
        {
            ResultMapping item = new ResultMapping();
            foreach (XmlAttribute attrNode in Node.Attributes) {
				Globals.AttributeSwitchCoder(attrNode);
            }
            // Only one mapping is kept: without a ComplexTypeMapping child the property stays
            // null, and with several the last one wins.
            foreach (XmlNode subNode in Node.ChildNodes) {
				string filter;
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "ComplexTypeMapping") {
						item.ComplexTypeMapping = EDMXParserV1.ComplexTypeMapping.New(subNode);
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

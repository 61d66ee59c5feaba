/*
 * Holds the Name attribute of a property reference element, which Principal collects; all other
 * attributes and every child node are handed to the Globals handlers.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class PropertyRef
    {
        private string _name;
        public string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }
        public static PropertyRef New(XmlNode Node)
        {
            PropertyRef item = new PropertyRef();
            foreach (XmlAttribute attrNode in Node.Attributes) {
                string filter;
				filter = attrNode.Name;
				if (filter != null) {
					// A missing Name attribute leaves Name null; a repeated one cannot occur,
					// because well-formed XML forbids duplicate attributes.
					if (filter == "Name") {
						item.Name  = attrNode.Value;
						continue;
					}
				}
				Globals.AttributeSwitchCoder(attrNode);
            }
            foreach (XmlNode subNode in Node.ChildNodes) {
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

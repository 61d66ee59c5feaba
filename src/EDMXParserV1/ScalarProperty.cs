/*
 * Links one model property name to a store column name, read from the Name and ColumnName
 * attributes of a scalar property element; MappingFragment collects these. Both values are kept as
 * strings exactly as written.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class ScalarProperty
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
        private string _columnName;
        public string ColumnName {
            get {
                return _columnName;
            }
            set {
                _columnName = value;
            }
        }
        public static ScalarProperty New(XmlNode Node)
        {
            ScalarProperty item = new ScalarProperty();
            foreach (XmlAttribute attrNode in Node.Attributes) {
                string filter;
				filter = attrNode.Name;
				if (filter != null) {
					if (filter == "Name") {
						item.Name  = attrNode.Value;
						continue;
					}
					if (filter == "ColumnName") {
						item.ColumnName  = attrNode.Value;
						continue;
					}
				}
				Globals.AttributeSwitchCoder(attrNode);
            }
            // The element has no recognised children; any that occur are forwarded to
            // NodeSwitchCoder and not stored.
            foreach (XmlNode subNode in Node.ChildNodes) {
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

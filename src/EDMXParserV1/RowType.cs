/*
 * Collects the Property children of a row-type element, each parsed by Property.New and appended
 * in document order; the element's attributes are not stored.
 */
namespace EDMXParserV1
{
    using System.Xml;
    using System.Collections.Generic;

    public class RowType
    {
        /// <summary>
        /// Starts with an empty list, so a row with no Property children still has a usable, empty
        /// Properties list.
        /// </summary>
        public RowType() {
			this.Properties = new List<Property>();
		}
        private List<Property> _properties;
        public List<Property> Properties {
            get {
                return _properties;
            }
            set {
                _properties = value;
            }
        }
        public static RowType New(XmlNode Node)
        {
            RowType item = new RowType();
            foreach (XmlAttribute attrNode in Node.Attributes) {
				Globals.AttributeSwitchCoder(attrNode);
            }
            foreach (XmlNode subNode in Node.ChildNodes) {
				string filter;
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "Property") {
						item.Properties.Add(Property.New(subNode));
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

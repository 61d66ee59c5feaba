/*
 * Parses a principal element into its Role attribute and the list of its PropertyRef children,
 * each built by PropertyRef.New and kept in document order. Other attributes and children go to
 * the Globals handlers.
 */
namespace EDMXParserV1
{
    using System.Xml;
    using System.Collections.Generic;

    public class Principal
    {
        /// <summary>
        /// The list exists from construction, so a principal with no PropertyRef children yields an
        /// empty list rather than null.
        /// </summary>
        public Principal() {
			this.PropertyRefs = new List<PropertyRef>();
		}
        private string _role;
        public string Role {
            get {
                return _role;
            }
            set {
                _role = value;
            }
        }
        private List<PropertyRef> _propertyRefs;
        public List<PropertyRef> PropertyRefs {
            get {
                return _propertyRefs;
            }
            set {
                _propertyRefs = value;
            }
        }
        public static Principal New(XmlNode Node)
        {
            Principal item = new Principal();
            // One variable serves both loops and holds the name of the current attribute or node.
            string filter;
            foreach (XmlAttribute attrNode in Node.Attributes) {
                filter = attrNode.Name;
				if (filter != null) {
					if (filter == "Role") {
						item.Role  = attrNode.Value;
						continue;
					}
				}
				Globals.AttributeSwitchCoder(attrNode);
            }
            foreach (XmlNode subNode in Node.ChildNodes) {
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "PropertyRef") {
						item.PropertyRefs.Add(PropertyRef.New(subNode));
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

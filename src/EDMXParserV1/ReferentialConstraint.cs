/*
 * Pairs the principal and dependent sides of a referential constraint, each parsed from a child
 * element of that exact name by Principal.New or Dependent.New. The element's own attributes are
 * not stored.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class ReferentialConstraint
    {
        private Principal _principal;
        public Principal Principal {
            get {
                return _principal;
            }
            set {
                _principal = value;
            }
        }
        private Dependent _dependent;
        public Dependent Dependent {
            get {
                return _dependent;
            }
            set {
                _dependent = value;
            }
        }
        public static ReferentialConstraint New(XmlNode Node)
        {
            ReferentialConstraint item = new ReferentialConstraint();
            foreach (XmlAttribute attrNode in Node.Attributes) {
				Globals.AttributeSwitchCoder(attrNode);
            }
            // Either side may be missing, which leaves that property null; if a side appears
            // twice, the later element replaces the earlier one.
            foreach (XmlNode subNode in Node.ChildNodes) {
				string filter;
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "Principal") {
						item.Principal = EDMXParserV1.Principal.New(subNode);
						continue;
					}
					if (filter == "Dependent") {
						item.Dependent = EDMXParserV1.Dependent.New(subNode);
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

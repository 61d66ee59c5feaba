/*
 * Reads a parameter element into three strings, Name, Type and Mode, copied verbatim from
 * attributes with those exact names. Nothing is validated or converted, and an absent attribute
 * leaves its property null.
 */
namespace EDMXParserV1
{
    using System;
    using System.Xml;

    public class Parameter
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
        private string _type;
        public string Type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        private string _mode;
        public string Mode {
            get {
                return _mode;
            }
            set {
                _mode = value;
            }
        }
        public static Parameter New(XmlNode Node)
        {
            Parameter item = new Parameter();
            // Each attribute is checked in turn against the three names; a match is stored and
            // skips the fallback call, and anything else goes to AttributeSwitchCoder.
            foreach (XmlAttribute attrNode in Node.Attributes) {
                string filter;
				filter = attrNode.Name;
				if (filter != null) {
					if (filter == "Name") {
						item.Name  = attrNode.Value;
						continue;
					}
					if (filter == "Type") {
						item.Type  = attrNode.Value;
						continue;
					}
					if (filter == "Mode") {
						item.Mode  = attrNode.Value;
						continue;
					}
				}
				Globals.AttributeSwitchCoder(attrNode);
            }
            // Parameters have no recognised children, so each child node is passed on.
            foreach (XmlNode subNode in Node.ChildNodes) {
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

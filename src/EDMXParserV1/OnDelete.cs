/*
 * Captures the Action attribute of an on-delete element as a plain string, with no check of its
 * value; any other attribute and every child node is passed to the Globals handlers.
 */
namespace EDMXParserV1
{
    using System;
    using System.Xml;

    public class OnDelete
    {
        private string _action;
        public string Action {
            get {
                return _action;
            }
            set {
                _action = value;
            }
        }
        public static OnDelete New(XmlNode Node)
        {
            OnDelete item = new OnDelete();
            foreach (XmlAttribute attrNode in Node.Attributes) {
                string filter;
				filter = attrNode.Name;
				if (filter != null) {
					// If the Action attribute is missing, Action stays null.
					if (filter == "Action") {
						item.Action  = attrNode.Value;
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

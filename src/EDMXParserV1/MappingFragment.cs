/*
 * Builds a MappingFragment from an XML element: the StoreEntitySet attribute is copied as a
 * string, and every ScalarProperty child is parsed and appended to a list in document order. Any
 * other attribute or child goes to the Globals handlers instead of being stored.
 */
namespace EDMXParserV1
{
    using System.Xml;
    using System.Collections.Generic;

    public class MappingFragment
    {
        /// <summary>
        /// Creates the list here so that New can append ScalarProperty entries without a null
        /// check.
        /// </summary>
        public MappingFragment() {
			this.ScalarProperties = new List<ScalarProperty>();
		}
        private string _storeEntitySet;
        public string StoreEntitySet {
            get {
                return _storeEntitySet;
            }
            set {
                _storeEntitySet = value;
            }
        }
        private List<ScalarProperty> _scalarProperties;
        public List<ScalarProperty> ScalarProperties {
            get {
                return _scalarProperties;
            }
            set {
                _scalarProperties = value;
            }
        }
        public static MappingFragment New(XmlNode Node)
        {
            MappingFragment item = new MappingFragment();
            string filter;
            foreach (XmlAttribute attrNode in Node.Attributes) {
				filter = attrNode.Name;
				if (filter != null) {
					if (filter == "StoreEntitySet") {
						item.StoreEntitySet  = attrNode.Value;
						continue;
					}
				}
				Globals.AttributeSwitchCoder(attrNode);
            }
            // Names are compared case-sensitively, so a child spelled scalarProperty is not
            // collected.
            foreach (XmlNode subNode in Node.ChildNodes) {
				filter = subNode.Name;
				if (filter != null) {
					if (filter == "ScalarProperty") {
						item.ScalarProperties.Add(ScalarProperty.New(subNode));
						continue;
					}
				}
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

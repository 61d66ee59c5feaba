/*
 * Records one navigation property read from an XML element: its Name, Relationship, FromRole and
 * ToRole attributes are copied as raw strings. The four object-valued properties (both entity
 * types, the association set and the association) are never filled by New and stay null until
 * other code assigns them. Unrecognised attributes and all child nodes go to the Globals handlers.
 */
namespace EDMXParserV1
{
    using System.Xml;

    public class NavigationProperty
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
        private string _relationship;
        public string Relationship {
            get {
                return _relationship;
            }
            set {
                _relationship = value;
            }
        }
        private string _fromRole;
        public string FromRole {
            get {
                return _fromRole;
            }
            set {
                _fromRole = value;
            }
        }
        private string _toRole;
        public string ToRole {
            get {
                return _toRole;
            }
            set {
                _toRole = value;
            }
        }
        /// <summary>
        /// Left null by New; it is set by whatever code links the role names to parsed entity
        /// types.
        /// </summary>
        private EntityType _fromEntityType;
        public EntityType FromEntityType {
            get {
                return _fromEntityType;
            }
            set {
                _fromEntityType = value;
            }
        }
        private EntityType _toEntityType;
        public EntityType ToEntityType {
            get {
                return _toEntityType;
            }
            set {
                _toEntityType = value;
            }
        }
        private AssociationSet _associationSet;
        public AssociationSet AssociationSet {
            get {
                return _associationSet;
            }
            set {
                _associationSet = value;
            }
        }
        private Association _association;
        public Association Association {
            get {
                return _association;
            }
            set {
                _association = value;
            }
        }
        public static NavigationProperty New(XmlNode Node)
        {
            NavigationProperty item = new NavigationProperty();
            string filter;
            foreach (XmlAttribute attrNode in Node.Attributes) {
                filter = attrNode.Name;
				if (filter != null) {
					// Each attribute is matched by exact, case-sensitive name; a recognised one is
					// stored and the loop moves on, so it never reaches AttributeSwitchCoder.
					if (filter == "Name") 			{item.Name  = attrNode.Value; continue;}
					if (filter == "Relationship") 		{item.Relationship  = attrNode.Value; continue;}
					if (filter == "FromRole") 			{item.FromRole  = attrNode.Value; continue;}
					if (filter == "ToRole") 			{item.ToRole  = attrNode.Value; continue;}
				}
				Globals.AttributeSwitchCoder(attrNode);
            }
            // No child element is recognised here, so every child, including comments and text, is
            // handed to NodeSwitchCoder.
            foreach (XmlNode subNode in Node.ChildNodes) {
				Globals.NodeSwitchCoder(subNode);
			}
            return item;
        }
    }
}

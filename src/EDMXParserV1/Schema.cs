/*
 * Parses a schema element into its header attributes and four lists of definitions. New reads the
 * namespace, alias, provider and xmlns declarations into string properties, then sorts each child
 * by name. EntityType, Association, Function and ComplexType children are parsed by their own New
 * methods and appended in document order, while a single EntityContainer child is stored directly.
 * StorageModels.New is one caller.
 */
namespace EDMXParserV1
{
    using System.Xml;
    using System.Collections.Generic;

    public class Schema
    {
		/// <summary>
		/// All four lists are created here, so a schema with no children of a kind exposes an empty
		/// list, never null, and New can append without checks.
		/// </summary>
		public Schema() {
			this.EntityTypes = new List<EntityType>();
			this.Associations = new List<Association>();
			this.Functions = new List<Function>();
			this.ComplexTypes = new List<ComplexType>();
		}
        private string _namespace;
        public string Namespace {
            get {
                return _namespace;
            }
            set {
                _namespace = value;
            }
        }
        private string _alias;
        public string Alias {
            get {
                return _alias;
            }
            set {
                _alias = value;
            }
        }
        private string _provider;
        public string Provider {
            get {
                return _provider;
            }
            set {
                _provider = value;
            }
        }

        private string _providerManifestToken;
        public string ProviderManifestToken {
            get {
                return _providerManifestToken;
            }
            set {
                _providerManifestToken = value;
            }
        }
        /// <summary>
        /// Holds the value of the xmlns:annotation declaration, that is, the namespace URI bound to
        /// that prefix, not the prefix name itself.
        /// </summary>
        private string _xmlnsAnnotation;
        public string XmlnsAnnotation {
            get {
                return _xmlnsAnnotation;
            }
            set {
                _xmlnsAnnotation = value;
            }
        }
        private string _xmlnsStore;
        public string XmlnsStore {
            get {
                return _xmlnsStore;
            }
            set {
                _xmlnsStore = value;
            }
        }
        private string _xmlns;
        public string Xmlns {
            get {
                return _xmlns;
            }
            set {
                _xmlns = value;
            }
        }
        private string _p1UseStrongSpatialTypes;
        public string p1UseStrongSpatialTypes {
            get {
                return _p1UseStrongSpatialTypes;
            }
            set {
                _p1UseStrongSpatialTypes = value;
            }
        }
        /// <summary>
        /// Holds the value of the xmlns:p1 declaration; p1UseStrongSpatialTypes is read through
        /// that same prefix.
        /// </summary>
        private string _xmlnsp1;
        public string xmlnsp1 {
            get {
                return _xmlnsp1;
            }
            set {
                _xmlnsp1 = value;
            }
        }

        /// <summary>
        /// Stays null if the schema has no EntityContainer child; if there are several, the last
        /// one parsed replaces the others.
        /// </summary>
        private EntityContainer _entityContainer;
        public EntityContainer EntityContainer {
            get {
                return _entityContainer;
            }
            set {
                _entityContainer = value;
            }
        }
        private List<EntityType> _entityTypes;
        public List<EntityType> EntityTypes {
            get {
                return _entityTypes;
            }
            set {
                _entityTypes = value;
            }
        }
        private List<Association> _associations;
        public List<Association> Associations {
            get {
                return _associations;
            }
            set {
                _associations = value;
            }
        }
        private List<Function> _functions;
        public List<Function> Functions {
            get {
                return _functions;
            }
            set {
                _functions = value;
            }
        }
        private List<ComplexType> _complexTypes;
        public List<ComplexType> ComplexTypes {
            get {
                return _complexTypes;
            }
            set {
                _complexTypes = value;
            }
        }
        public static Schema New(XmlNode Node)
        {
            Schema item = new Schema();
            // XmlNode.Attributes is null for nodes that are not elements, so Node must be an
            // element or this loop throws a NullReferenceException.
            foreach (XmlAttribute attrNode in Node.Attributes) {
				// Namespace declarations appear as ordinary attributes in XmlNode.Attributes,
				// which is why xmlns and xmlns:store are cases here. Matching uses the qualified
				// name, so p1:UseStrongSpatialTypes is found only when the document uses the p1
				// prefix.
				switch (attrNode.Name) {
				case "Namespace":
					item.Namespace = attrNode.Value;
					break;
				case "Alias":
					item.Alias = attrNode.Value;
					break;
				case "Provider":
					item.Provider = attrNode.Value;
					break;
				case "ProviderManifestToken":
					item.ProviderManifestToken = attrNode.Value;
					break;
				case "xmlns:store":
					item.XmlnsStore = attrNode.Value;
					break;
				case "xmlns":
					item.Xmlns = attrNode.Value;
					break;
				case "p1:UseStrongSpatialTypes":
					item.p1UseStrongSpatialTypes = attrNode.Value;
					break;
				case "xmlns:annotation":
					item.XmlnsAnnotation = attrNode.Value;
					break;
				case "xmlns:p1":
					item.xmlnsp1 = attrNode.Value;
					break;
				default:
					Globals.AttributeSwitchCoder(attrNode);
					break;
				}
			}
            foreach (XmlNode subNode in Node.ChildNodes) {
				switch (subNode.Name) {
				case "EntityContainer":
					item.EntityContainer = EDMXParserV1.EntityContainer.New(subNode);
					break;
				case "EntityType":
					item.EntityTypes.Add(EntityType.New(subNode));
					break;
				// Comments are dropped silently; text and any other unrecognised child, such as a
				// node named #text, go to NodeSwitchCoder.
				case "#comment":
					break;
				case "Association":
					item.Associations.Add(Association.New(subNode));
					break;
				case "Function":
					item.Functions.Add(Function.New(subNode));
					break;
				case "ComplexType":
					item.ComplexTypes.Add(ComplexType.New(subNode));
					break;
				default:
					Globals.NodeSwitchCoder(subNode);
					break;
				}
			}
            return item;
        }
    }
}

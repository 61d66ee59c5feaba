/*
 * Reads an entity data model (EDMX) XML file into a tree of plain objects, then resolves the name
 * references inside that tree into direct object links. The Edmx constructor loads the file and
 * walks the root element, and every class here builds itself from one XML element through a static
 * New method. Each New copies the attributes and child elements it recognizes, recursing into
 * child classes by element name, and passes anything else to Globals, which only writes text to
 * the debug output. After the whole tree exists, Edmx.LinkConnections matches qualified names such
 * as "Model.Order" to fill EntitySet.EntityTypeLink and the navigation and association links, so
 * parsing must finish before linking runs.
 */
using System.Xml;
using System.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace EDMXParserV1
{
#pragma warning disable 1591
    #region Edmx
    /// <summary>
    /// Root of the parsed model: keeps the root element's Version and edmx namespace attributes and
    /// the single Runtime subtree that LinkConnections later walks.
    /// </summary>
    public class Edmx
    {
        private string _Version;
        private string _xmlns_edmx;
        private Runtime _Runtime;
        #region Properties

        public string Version
        {
            set { _Version = value; }
            get { return _Version; }
        }

        /// <summary>
        /// Filled from the root's "xmlns:edmx" attribute, which XmlDocument exposes as an ordinary
        /// attribute with that prefixed name.
        /// </summary>
        public string xmlns_edmx
        {
            set { _xmlns_edmx = value; }
            get { return _xmlns_edmx; }
        }

        public Runtime Runtime
        {
            set { _Runtime = value; }
            get { return _Runtime; }
        }


        #endregion

        /// <summary>
        /// Builds the full model in two steps: Load creates the object tree, and LinkConnections
        /// then joins its parts by name. Errors from File.ReadAllText (such as a missing file) and
        /// from LoadXml (malformed XML) are not caught and reach the caller.
        /// </summary>
        public Edmx(string FileName)
        {
            string XMLString = System.IO.File.ReadAllText(FileName);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(XMLString);
            XmlElement root = doc.DocumentElement;
            this.Load(root);
            // Must follow Load because it reads this.Runtime. If the root had no edmx:Runtime
            // child, Runtime is still null and this call throws a NullReferenceException.
            LinkConnections();
        }

        /// <summary>
        /// Matching uses the qualified name, prefix included, so an element or attribute written
        /// with a different prefix than "edmx" falls to the default branch and is not stored.
        /// </summary>
        private void Load(XmlElement XmlElement)
        {
            // Attributes
            foreach (XmlAttribute Attribute in XmlElement.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Version":
                        Version = Attribute.Value;
                        break;
                    case "xmlns:edmx":
                        xmlns_edmx = Attribute.Value;
                        break;
                    // Unknown attributes are not kept anywhere; they are only echoed to the debug
                    // output.
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode Node in XmlElement.ChildNodes)
            {
                switch (Node.Name)
                {
                    // Comment nodes are skipped silently so they produce no debug output.
                    // XmlDocument drops insignificant whitespace by default, so whitespace nodes
                    // do not normally reach this switch.
                    case "#comment": break;
                    case "edmx:Runtime":
                        // Several edmx:Runtime children would each be parsed, and the last one
                        // would replace the earlier ones.
                        this.Runtime = Runtime.New(Node); break;
                    // The Designer element is ignored completely, with no debug output and no
                    // object created.
                    case "Designer":
                        break;
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(Node);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs five passes over the parsed model, each turning strings into object references. The
        /// order matters: pass three reads EntityTypeLink values set by pass one, and pass four can
        /// replace the Association that pass three set. Names are compared with case-sensitive
        /// string equality, and a reference that matches nothing simply leaves its link unchanged.
        /// </summary>
        private void LinkConnections()
        {
            // Namespace of the conceptual schema. Passes one, three and five build qualified names
            // from it, e.g. namespace "Model" with type "Order" gives "Model.Order".
            string NameSpace = this.Runtime.ConceptualModels.Schema.Namespace;
            // Pass one: each conceptual entity set is linked to the conceptual entity type whose
            // qualified name equals the set's EntityType string. The break means the first
            // matching type wins.
            foreach (EntitySet cEntitySet in Runtime.ConceptualModels.Schema.EntityContainer.EntitySets)
            {
                foreach (EntityType cEntityType in Runtime.ConceptualModels.Schema.EntityTypes)
                {
                    if (cEntitySet.EntityType == NameSpace + "." + cEntityType.Name)
                    {
                        cEntitySet.EntityTypeLink = cEntityType;
                        break;
                    }
                }
            }

            // Pass two: storage entity sets are compared with the conceptual EntityTypes list,
            // with names qualified by the storage namespace instead. There is no break, so when
            // several types match, the last one wins. A set that matches nothing keeps a null
            // EntityTypeLink.
            foreach (EntitySet cEntitySet in Runtime.StorageModels.Schema.EntityContainer.EntitySets)
            {
                foreach (EntityType cEntityType in Runtime.ConceptualModels.Schema.EntityTypes)
                {
                    if (cEntitySet.EntityType == (Runtime.StorageModels.Schema.Namespace + "." + cEntityType.Name))
                    {
                        cEntitySet.EntityTypeLink = cEntityType;
                    }
                }
            }
            // Link the EntityType Navigation Properties
            foreach (EntityType cEntityType in Runtime.ConceptualModels.Schema.EntityTypes)
            {
                // Pass three: each navigation property gets the association whose qualified name
                // equals its Relationship string, and then its From and To entity types.
                foreach (NavigationProperty cNavigationProperty in cEntityType.NavigationProperties)
                {
                    foreach (Association ac in Runtime.ConceptualModels.Schema.Associations)
                    {
                        if (NameSpace + "." + ac.Name == cNavigationProperty.Relationship)
                        {
                            cNavigationProperty.Association = ac;
                            break;
                        }
                    }
                    
                    // Reset for every navigation property, so one property's result never carries
                    // over to the next.
                    EntitySet FromEs = null;
                    EntitySet ToEs = null;
                    foreach (EntitySet es in Runtime.ConceptualModels.Schema.EntityContainer.EntitySets)
                    {
                        // This assumes the association lookup above found a match; if none did,
                        // Association is null and this line throws. Associations without a
                        // referential constraint are passed over for every set.
                        if (cNavigationProperty.Association.ReferentialConstraint!=null)
                        {
                            // Role names are compared with entity type names, so this only finds
                            // sets whose linked type is named the same as a role. It also needs
                            // every conceptual set to have a non-null EntityTypeLink from pass
                            // one. Example: Principal role "Customer" and Dependent role "Order"
                            // make the set whose type is "Order" the From set and the set typed
                            // "Customer" the To set. If several sets match, the last one wins.
                            if (es.EntityTypeLink.Name == cNavigationProperty.Association.ReferentialConstraint.Dependent.Role)
                            {
                                FromEs = es;
                            }
                            if (es.EntityTypeLink.Name == cNavigationProperty.Association.ReferentialConstraint.Principal.Role)
                            {
                                ToEs = es;
                            }
                        }
                        
                    }

                    // With no matching set, FromEntityType and ToEntityType are not assigned, so
                    // they keep whatever value they held before.
                    if (FromEs!=null)
                    {
                        cNavigationProperty.FromEntityType = FromEs.EntityTypeLink;
                    }

                    if (ToEs != null)
                    {
                        cNavigationProperty.ToEntityType = ToEs.EntityTypeLink;
                    }
                }
            }
            //link Associations to Entity Navigation property
            foreach (EntityType cEntityType in Runtime.ConceptualModels.Schema.EntityTypes)
            {
                // Pass four compares the AssociationSet's Association string directly with
                // Relationship, with no namespace prefix added as in pass three.
                foreach (NavigationProperty cNavigationProperty in cEntityType.NavigationProperties)
                {
                    foreach (AssociationSet aset in Runtime.ConceptualModels.Schema.EntityContainer.AssociationSets)
                    {
                        if (aset.Association == cNavigationProperty.Relationship)
                        {
                            cNavigationProperty.AssociationSet = aset;
                            // Replaces the association chosen in pass three with the one whose
                            // Name equals the AssociationSet's Name. If no association has that
                            // name, the pass-three result stays.
                            foreach (Association cAssociation in Runtime.ConceptualModels.Schema.Associations)
                            {
                                if (cAssociation.Name == aset.Name)
                                {
                                    cNavigationProperty.Association = cAssociation;
                                }
                            }
                            // Stops at the first matching association set, so later sets for the
                            // same relationship are ignored.
                            break;
                        }
                    }
                }
            }
            // link up Association End to Entity Collection.
            foreach (Association cAssociation in Runtime.ConceptualModels.Schema.Associations)
            {
                foreach (AssociationEnd ae in cAssociation.AssociationEnds)
                {
                    foreach (EntityType cEntityType in Runtime.ConceptualModels.Schema.EntityTypes)
                    {
                        if (NameSpace + "." + cEntityType.Name == ae.Type)
                        {
                            ae.EntityType = cEntityType;
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region End
    /// <summary>
    /// One End element, holding its Role and EntitySet attribute values as plain strings, with no
    /// object links.
    /// </summary>
    public class End
    {
        private string _Role;
        private string _EntitySet;

        #region Properties

        public string Role
        {
            set { _Role = value; }
            get { return _Role; }
        }

        public string EntitySet
        {
            set { _EntitySet = value; }
            get { return _EntitySet; }
        }

        #endregion

        /// <summary>
        /// Follows the same pattern as every New in this file: start from an empty instance, copy
        /// known attributes, then dispatch child nodes by name. Anything unrecognized is only
        /// reported through Globals. The node must be an element, because Node.Attributes is null
        /// for other node types and the foreach would then throw.
        /// </summary>
        public static End New(XmlNode Node)
        {
            End c = new End();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Role":
                        c.Role = Attribute.Value;
                        break;
                    case "EntitySet":
                        c.EntitySet = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                // No child elements are recognized here, so every child of an End, comments
                // included, goes to the debug output and is dropped.
                switch (tNode.Name)
                {
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region EndProperty
    /// <summary>
    /// Holds the Name attribute and at most one ScalarProperty child.
    /// </summary>
    public class EndProperty
    {
        private ScalarProperty _ScalarProperty;
        private string _Name;

        #region Properties

        public ScalarProperty ScalarProperty
        {
            set { _ScalarProperty = value; }
            get { return _ScalarProperty; }
        }

        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        #endregion

        public static EndProperty New(XmlNode Node)
        {
            EndProperty c = new EndProperty();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Name":
                        c.Name = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region ScalarProperty
                    // Each ScalarProperty child replaces the previous one, so only the last one in
                    // document order is kept.
                    case "ScalarProperty":
                        c.ScalarProperty = ScalarProperty.New(tNode); break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region EntityContainer
    /// <summary>
    /// Holds one container element's name, its two lazy-loading attributes, and its entity sets,
    /// association sets and function imports in document order.
    /// </summary>
    public class EntityContainer
    {
        private string _Name;
        private string _AnnotationLazyLoadingEnabled;
        private string _p1LazyLoadingEnabled;
        private List<EntitySet> _EntitySets;
        private List<AssociationSet> _AssociationSets;
        private List<FunctionImport> _FunctionImports;

        /// <summary>
        /// The lists are created here so that New can call Add without null checks. Replacing a
        /// list with null through its setter would make the next Add throw.
        /// </summary>
        public EntityContainer()
        {
            EntitySets = new List<EntitySet>();
            AssociationSets = new List<AssociationSet>();
            FunctionImports = new List<FunctionImport>();
        }
        #region Properties

        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        public string AnnotationLazyLoadingEnabled
        {
            set { _AnnotationLazyLoadingEnabled = value; }
            get { return _AnnotationLazyLoadingEnabled; }
        }

        public string p1LazyLoadingEnabled
        {
            set { _p1LazyLoadingEnabled = value; }
            get { return _p1LazyLoadingEnabled; }
        }

        public List<EntitySet> EntitySets
        {
            set
            {
                _EntitySets = value;
            }
            get
            {
                return _EntitySets;
            }
        }

        public List<AssociationSet> AssociationSets
        {
            set
            {
                _AssociationSets = value;
            }
            get
            {
                return _AssociationSets;
            }
        }

        public List<FunctionImport> FunctionImports
        {
            set
            {
                _FunctionImports = value;
            }
            get
            {
                return _FunctionImports;
            }
        }
        
        
        #endregion

        public static EntityContainer New(XmlNode Node)
        {
            EntityContainer c = new EntityContainer();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Name":
                        c.Name = Attribute.Value;
                        break;
                    // Each prefixed attribute is stored in its own field, and the prefix text must
                    // match exactly because Attribute.Name includes it.
                    case "annotation:LazyLoadingEnabled":
                        c.AnnotationLazyLoadingEnabled = Attribute.Value;
                        break;
                    case "p1:LazyLoadingEnabled":
                        c.p1LazyLoadingEnabled = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region EntitySet
                    // Each recognized child is parsed on its own and appended, so the lists keep
                    // document order and hold duplicates if the XML repeats an element.
                    case "EntitySet":
                        EntitySet cEntitySet = EntitySet.New(tNode);
                        c.EntitySets.Add(cEntitySet);
                        break;
                        
                    #endregion
                    #region AssociationSet
                    case "AssociationSet":
                        AssociationSet cAssociationSet = AssociationSet.New(tNode);
                        c.AssociationSets.Add(cAssociationSet);
                        break;

                    #endregion
                    #region FunctionImport
                    case "FunctionImport":
                        FunctionImport cFunctionImport = FunctionImport.New(tNode);
                        c.FunctionImports.Add(cFunctionImport);
                        break;

                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region EntityContainerMapping
    /// <summary>
    /// Mapping-side container that ties a storage container name to a conceptual (Cdm) container
    /// name, both kept as strings, and collects the set and function-import mappings under it.
    /// </summary>
    public class EntityContainerMapping
    {
        private string _StorageEntityContainer;
        private string _CdmEntityContainer;
        private List<EntitySetMapping> _EntitySetMappings;
        private List<AssociationSetMapping> _AssociationSetMappings;
        private List<FunctionImportMapping> _FunctionImportMappings;

        /// <summary>
        /// Lists are created here, for the same reason as in EntityContainer, so New can append to
        /// them at once.
        /// </summary>
        public EntityContainerMapping()
        {
            EntitySetMappings = new List<EntitySetMapping>();
            AssociationSetMappings = new List<AssociationSetMapping>();
            FunctionImportMappings = new List<FunctionImportMapping>();
        }

        #region Properties

        public string StorageEntityContainer
        {
            set { _StorageEntityContainer = value; }
            get { return _StorageEntityContainer; }
        }

        public string CdmEntityContainer
        {
            set { _CdmEntityContainer = value; }
            get { return _CdmEntityContainer; }
        }

        public List<EntitySetMapping> EntitySetMappings
        {
            set
            {
                _EntitySetMappings = value;
            }
            get
            {

                return _EntitySetMappings;
            }
        }

        public List<AssociationSetMapping> AssociationSetMappings
        {
            set
            {
                _AssociationSetMappings = value;
            }
            get
            {

                return _AssociationSetMappings;
            }
        }

        public List<FunctionImportMapping> FunctionImportMappings
        {
            set
            {
                _FunctionImportMappings = value;
            }
            get
            {
                return _FunctionImportMappings;
            }
        }

        #endregion

        public static EntityContainerMapping New(XmlNode Node)
        {
            EntityContainerMapping c = new EntityContainerMapping();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "StorageEntityContainer":
                        c.StorageEntityContainer = Attribute.Value;
                        break;
                    case "CdmEntityContainer":
                        c.CdmEntityContainer = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region EntitySetMapping
                    // Children are appended in document order. Elements other than these three
                    // kinds are reported and dropped.
                    case "EntitySetMapping":
                        EntitySetMapping cEntitySetMapping = EntitySetMapping.New(tNode);
                        c.EntitySetMappings.Add(cEntitySetMapping);
                        break;
                        
                    #endregion
                    #region AssociationSetMapping
                    case "AssociationSetMapping":
                        AssociationSetMapping cAssociationSetMapping = AssociationSetMapping.New(tNode);
                        c.AssociationSetMappings.Add(cAssociationSetMapping);
                        break;

                    #endregion
                    #region FunctionImportMapping
                    case "FunctionImportMapping":
                        FunctionImportMapping cFunctionImportMapping = FunctionImportMapping.New(tNode);
                        c.FunctionImportMappings.Add(cFunctionImportMapping);
                        break;

                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region EntitySet
    /// <summary>
    /// The same class serves both conceptual and storage entity sets. The store:-prefixed
    /// attributes and DefiningQuery only show up on storage sets, and they stay null when absent.
    /// </summary>
    public class EntitySet
    {
        private string _Name;
        private string _EntityType;
        private string _StoreType;
        private string _Schema;
        private string _DefiningQuery;
        private string _StoreName;
        private string _StoreSchema;
        private EntityType _EntityTypeLink;

        #region Properties
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        public string EntityType
        {
            set { _EntityType = value; }
            get { return _EntityType; }
        }

        public string StoreType
        {
            set { _StoreType = value; }
            get { return _StoreType; }
        }

        public string Schema
        {
            set { _Schema = value; }
            get { return _Schema; }
        }

        public string DefiningQuery
        {
            set { _DefiningQuery = value; }
            get { return _DefiningQuery; }
        }

        public string StoreName
        {
            set { _StoreName = value; }
            get { return _StoreName; }
        }

        public string StoreSchema
        {
            set { _StoreSchema = value; }
            get { return _StoreSchema; }
        }

        /// <summary>
        /// Null after parsing. Edmx.LinkConnections sets it when a matching entity type is found.
        /// </summary>
        public EntityType EntityTypeLink
        {
            set { _EntityTypeLink = value; }
            get { return _EntityTypeLink; }
        }

        
        #endregion

        public static EntitySet New(XmlNode Node)
        {
            EntitySet c = new EntitySet();
            
            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Name":
                        c.Name = Attribute.Value;
                        break;
                    case "EntityType":
                        c.EntityType = Attribute.Value;
                        break;
                    // The "store:" prefix is part of the compared name, so these attributes are
                    // recognized only when written with exactly that prefix.
                    case "store:Type":
                        c.StoreType = Attribute.Value;
                        break;
                    case "Schema":
                        c.Schema = Attribute.Value;
                        break;
                    case "store:Name":
                        c.StoreName = Attribute.Value;
                        break;
                    case "store:Schema":
                        c.StoreSchema = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    case "DefiningQuery":
                        // InnerText joins all text inside the element, so the query text is kept
                        // as written, including any line breaks.
                        c.DefiningQuery = tNode.InnerText;
                        break;
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region EntitySetMapping
    /// <summary>
    /// Holds a set mapping's Name and at most one EntityTypeMapping.
    /// </summary>
    public class EntitySetMapping
    {
        private string _Name;
        private EntityTypeMapping _EntityTypeMapping;

        #region Properties

        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        public EntityTypeMapping EntityTypeMapping
        {
            set { _EntityTypeMapping = value; }
            get { return _EntityTypeMapping; }
        }
        
        #endregion

        public static EntitySetMapping New(XmlNode Node)
        {
            EntitySetMapping c = new EntitySetMapping();
			
            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Name":
                        c.Name = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region EntityTypeMapping
                    case "EntityTypeMapping":
                        // Each EntityTypeMapping child replaces the previous one, so only the last
                        // one in the document is kept.
                        c.EntityTypeMapping = EntityTypeMapping.New(tNode); break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region EntityType
    /// <summary>
    /// One entity type: its name, its key member names as strings, and its scalar and navigation
    /// properties in document order.
    /// </summary>
    public class EntityType
    {
        private string _Name;
        private List<string> _Keys;
        private List<Property> _Properties;
        private List<NavigationProperty> _NavigationProperties;

        public EntityType()
        {
            Keys = new List<string>();
            Properties = new  List<Property>();
            NavigationProperties = new List<NavigationProperty>();
        }
        #region Properties

        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        public List<string> Keys
        {
            set { _Keys = value; }
            get { return _Keys; }
        }

        public List<Property> Properties
        {
            set { _Properties = value; }
            get { return _Properties; }
        }

        public List<NavigationProperty> NavigationProperties
        {
            set { _NavigationProperties = value; }
            get { return _NavigationProperties; }
        }



        #endregion

        /// <summary>
        /// Scans Properties in order with a case-sensitive compare and returns the Type of the
        /// first property whose Name equals ID. It falls back to "String" when nothing matches,
        /// including for a null ID unless some property has a null Name. Example: with properties
        /// Id:"Int32" and Title:"String", GetTypeName("Id") gives "Int32" and
        /// GetTypeName("Missing") gives "String".
        /// </summary>
        public string GetTypeName(string ID)
        {
            foreach (Property property in this.Properties)
            {
                if (ID == property.Name)
                {
                    return property.Type;
                }
            }
            return "String";
        }

        public static EntityType New(XmlNode Node)
        {
            EntityType c = new EntityType();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Name":
                        c.Name = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region Key
                    // Only the Name attribute of each key child is kept, so Keys holds names and
                    // is not linked to the matching Property objects.
                    case "Key":
                        foreach (XmlNode innerNode in tNode.ChildNodes)
                        {
                            // Comment nodes have a null Attributes collection, and some children
                            // may lack Name. Both are skipped instead of throwing.
                            if (innerNode.Attributes == null || innerNode.Attributes["Name"] == null)
                                continue;
                            string key = innerNode.Attributes["Name"].Value;
                            c.Keys.Add(key);
                        }
                        break;
                    #endregion
                    #region Property
                    case "Property":
                        Property pProperty = Property.New(tNode);
                        c.Properties.Add(pProperty);
                        break;
                    #endregion
                    #region NavigationProperty
                    case "NavigationProperty":
                        NavigationProperty nProperty = NavigationProperty.New(tNode);
                        c.NavigationProperties.Add(nProperty);
                        break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region EntityTypeMapping
    /// <summary>
    /// Holds the TypeName attribute and at most one MappingFragment child; the last MappingFragment
    /// in the document wins.
    /// </summary>
    public class EntityTypeMapping
    {
        private string _TypeName;
        private MappingFragment _MappingFragment;

        #region Properties

        public string TypeName
        {
            set { _TypeName = value; }
            get { return _TypeName; }
        }

        public MappingFragment MappingFragment
        {
            set { _MappingFragment = value; }
            get { return _MappingFragment; }
        }



        #endregion

        public static EntityTypeMapping New(XmlNode Node)
        {
            EntityTypeMapping c = new EntityTypeMapping();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "TypeName":
                        c.TypeName = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region MappingFragment
                    case "MappingFragment":
                        c.MappingFragment = MappingFragment.New(tNode); break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region Function
    /// <summary>
    /// One store function. Unlike most classes here, its attributes are public fields that start as
    /// "", so a missing attribute reads as an empty string instead of null.
    /// </summary>
    public class Function
    {
        public string Name = "";
        public string Aggregate = "";
        public string BuiltIn = "";
        public string NiladicFunction = "";
        public string IsComposable = "";
        public string ParameterTypeSemantics = "";
        public string StoreFunctionName = "";
        public string Schema = "";
        public List<Parameter> Parameters;
        /// <summary>
        /// The return type can come from a ReturnType attribute (a string) or from a ReturnType
        /// child element (an object). The two are kept apart, and either may be null when that form
        /// is absent.
        /// </summary>
        private string _ReturnTypeAttribute;
        private ReturnType _ReturnType;

        public Function()
        {
            Parameters = new List<Parameter>();
        }
        #region Properties

        public string ReturnTypeAttribute
        {
            set { _ReturnTypeAttribute = value; }
            get { return _ReturnTypeAttribute; }
        }

        public ReturnType ReturnType
        {
            set { _ReturnType = value; }
            get { return _ReturnType; }
        }



        #endregion

        public static Function New(XmlNode Node)
        {
            Function c = new Function();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Name":
                        c.Name = Attribute.Value;
                        break;
                    case "Aggregate":
                        c.Aggregate = Attribute.Value;
                        break;
                    case "BuiltIn":
                        c.BuiltIn = Attribute.Value;
                        break;
                    case "NiladicFunction":
                        c.NiladicFunction = Attribute.Value;
                        break;
                    case "IsComposable":
                        c.IsComposable = Attribute.Value;
                        break;
                    case "ParameterTypeSemantics":
                        c.ParameterTypeSemantics = Attribute.Value;
                        break;
                    case "StoreFunctionName":
                        c.StoreFunctionName = Attribute.Value;
                        break;
                    case "Schema":
                        c.Schema = Attribute.Value;
                        break;
                    // An attribute and a child element can share the name "ReturnType", but they
                    // are told apart because attributes and child nodes are walked in separate
                    // loops.
                    case "ReturnType":
                        c.ReturnTypeAttribute = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region Parameter
                    case "Parameter":
                        Parameter cParameter = Parameter.New(tNode);
                        c.Parameters.Add(cParameter);
                        break;
                    #endregion
                    #region ReturnType
                    case "ReturnType":
                        // A later ReturnType child replaces an earlier one.
                        ReturnType cReturnType = ReturnType.New(tNode);
                        c.ReturnType = cReturnType;
                        break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region FunctionImport
    /// <summary>
    /// A function import, with public fields that stay null when their attribute is absent, and a
    /// parameter list created in the constructor so New can append to it.
    /// </summary>
    public class FunctionImport
    {
        public FunctionImport()
        {
            Parameters = new List<Parameter>();
        }
        public string Name;
        public string ReturnType;
        public string IsComposable;
        private List<Parameter> _Parameters;

        public List<Parameter> Parameters
        {
            set { _Parameters = value; }
            get { return _Parameters; }
        }

        public static FunctionImport New(XmlNode Node)
        {
            FunctionImport c = new FunctionImport();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Name":
                        c.Name = Attribute.Value;
                        break;
                    case "ReturnType":
                        c.ReturnType = Attribute.Value;
                        break;
                    case "IsComposable":
                        c.IsComposable = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region Parameter
                    case "Parameter":
                        Parameter cParameter = Parameter.New(tNode);
                        c.Parameters.Add(cParameter);
                        break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region FunctionImportMapping
    /// <summary>
    /// Links a function import to a store function by name only, as strings, and holds at most one
    /// ResultMapping, the last one in the document.
    /// </summary>
    public class FunctionImportMapping
    {
        private string _FunctionImportName;
        private string _FunctionName;
        private ResultMapping _ResultMapping;

        #region Properties

        public string FunctionImportName
        {
            set { _FunctionImportName = value; }
            get { return _FunctionImportName; }
        }

        public string FunctionName
        {
            set { _FunctionName = value; }
            get { return _FunctionName; }
        }

        public ResultMapping ResultMapping
        {
            set { _ResultMapping = value; }
            get { return _ResultMapping; }
        }



        #endregion

        public static FunctionImportMapping New(XmlNode Node)
        {
            FunctionImportMapping c = new FunctionImportMapping();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "FunctionImportName":
                        c.FunctionImportName = Attribute.Value;
                        break;
                    case "FunctionName":
                        c.FunctionName = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region ResultMapping
                    case "ResultMapping":
                        c.ResultMapping = ResultMapping.New(tNode); break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion

    #region Globals
    /// <summary>
    /// Reporting helpers for XML content the parsers do not recognize. They store nothing and only
    /// write text shaped like C# case clauses. Debug.WriteLine is marked conditional on the DEBUG
    /// symbol, so in builds without it these calls write nothing.
    /// </summary>
    public static class Globals
    {
        public static void NodeSwitchCoder(XmlNode Node)
        {
            // For a node named "Documentation" this writes the line case "Documentation": followed
            // by an indented break; line.
            Debug.WriteLine("case \"" + Node.Name + "\":");
            Debug.WriteLine("    break;");
        }

        public static void AttributeSwitchCoder(XmlAttribute Attribute)
        {
            Debug.WriteLine("case \"" + Attribute.Name + "\":");
            // For an attribute named "Nullable" this writes an assignment line Model.Nullable =
            // Attribute.Value; between the case and break lines. The name is inserted as is,
            // prefix and colon included.
            Debug.WriteLine("    Model." + Attribute.Name + " = Attribute.Value;");
            Debug.WriteLine("    break;");
        }

    }
    #endregion

    #region Mapping
    /// <summary>
    /// The mapping section: its Space attribute, its default namespace declaration, and at most one
    /// EntityContainerMapping, the last one in the document.
    /// </summary>
    public class Mapping
    {
        private string _Space;
        private string _Xmlns;
        private EntityContainerMapping _EntityContainerMapping;

        #region Properties

        public string Space
        {
            set { _Space = value; }
            get { return _Space; }
        }

        public string Xmlns
        {
            set { _Xmlns = value; }
            get { return _Xmlns; }
        }

        public EntityContainerMapping EntityContainerMapping
        {
            set { _EntityContainerMapping = value; }
            get { return _EntityContainerMapping; }
        }

        #endregion

        public static Mapping New(XmlNode Node)
        {
            Mapping c = new Mapping();

            // Attributes
            foreach (XmlAttribute Attribute in Node.Attributes)
            {
                switch (Attribute.Name)
                {
                    case "Space":
                        c.Space = Attribute.Value;
                        break;
                    // XmlDocument exposes the default namespace declaration as an attribute named
                    // "xmlns", which is why it can be read here like any other attribute.
                    case "xmlns":
                        c.Xmlns = Attribute.Value;
                        break;
                    default:
                        EDMXParserV1.Globals.AttributeSwitchCoder(Attribute);
                        break;
                }
            }

            // Child Nodes
            foreach (XmlNode tNode in Node.ChildNodes)
            {
                switch (tNode.Name)
                {
                    #region EntityContainerMapping
                    case "EntityContainerMapping":
                        c.EntityContainerMapping = EntityContainerMapping.New(tNode); break;
                    #endregion
                    default:
                        EDMXParserV1.Globals.NodeSwitchCoder(tNode);
                        break;
                }
            }
            return c;
        }

    }
    #endregion
#pragma warning restore 1591
}

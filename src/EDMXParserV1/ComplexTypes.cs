/*
 * Builds two objects from XML elements: a ComplexType, which is a name plus a list of Property
 * children, and a ComplexTypeMapping, which is a TypeName plus a list of ScalarProperty children.
 * Both use the same two-pass New pattern, attributes first and then child elements. Each child is
 * built by that child type's own New, and anything not recognised goes to the Globals handlers.
 */
using System.Collections.Generic;
using System.Xml;

namespace EDMXParserV1
{
    public class ComplexType
    {
        private string _Name;
        private List<Property> _Properties;

        public ComplexType()
        {
            // The list is created up front so that New can Add to it, and a type with no Property
            // children ends up with an empty list rather than null.
            Properties = new List<Property>();
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public List<Property> Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        public static ComplexType New(XmlNode Node)
        {
            ComplexType complexType = new ComplexType();

            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    case "Name":
                        complexType.Name = a.Value;
                        break;
                    default: Globals.AttributeSwitchCoder(a); break;
                }
            }

            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    // Each Property child is turned into a Property by Property.New and added in
                    // document order. Duplicate names are kept as separate entries.
                    case "Property":
                        {
                            Property p = Property.New(n);
                            complexType.Properties.Add(p);
                        }
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return complexType;
        }
    }
    /// <summary>
    /// Links a type name to the scalar property mappings that belong to it. The list starts empty
    /// and is filled only by New.
    /// </summary>
    public class ComplexTypeMapping
    {
        private List<ScalarProperty> _ScalarProperties;
        private string _TypeName;

        public ComplexTypeMapping()
        {
            ScalarProperties = new List<ScalarProperty>();
        }

        public List<ScalarProperty> ScalarProperties
        {
            get { return _ScalarProperties; }
            set { _ScalarProperties = value; }
        }
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }

        public static ComplexTypeMapping New(XmlNode Node)
        {
            ComplexTypeMapping complexTypeMapping = new ComplexTypeMapping();

            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    // TypeName is copied as a raw string; it is not looked up or checked against
                    // any ComplexType.
                    case "TypeName":
                        complexTypeMapping.TypeName = a.Value;
                        break;
                    default: Globals.AttributeSwitchCoder(a); break;
                }
            }

            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    // One ScalarProperty is added for each matching child, in document order.
                    case "ScalarProperty":
                        {
                            ScalarProperty scalarProperty = ScalarProperty.New(n);
                            complexTypeMapping.ScalarProperties.Add(scalarProperty);
                        }
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return complexTypeMapping;
        }

    }
}

/*
 * Builds the dependent side of a constraint from an XML element: the Role attribute plus one
 * PropertyRef for each PropertyRef child, in document order. The constructor creates the list so
 * New can append to it. Anything unrecognised goes to the Globals handlers.
 */
using System.Collections.Generic;
using System.Xml;

namespace EDMXParserV1
{
    public class Dependent
    {
        private string _Role;
        private List<PropertyRef> _PropertyRefs;

        public Dependent()
        {
            PropertyRefs = new List<PropertyRef>();
        }
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }
        public List<PropertyRef> PropertyRefs
        {
            get { return _PropertyRefs; }
            set { _PropertyRefs = value; }
        }

        public static Dependent New(XmlNode Node)
        {
            Dependent dependent = new Dependent();

            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    case "Role":
                        dependent.Role = a.Value;
                        break;
                    default: Globals.AttributeSwitchCoder(a); break;
                }
            }

            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "PropertyRef":
                        { PropertyRef propertyRef = PropertyRef.New(n); dependent.PropertyRefs.Add(propertyRef); }
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return dependent;
        }
    }
}

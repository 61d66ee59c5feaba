/*
 * Turns four kinds of XML elements into plain objects: associations, association sets, association
 * set mappings and association ends. Each type has a static New(XmlNode) that walks the element
 * twice, first copying known attributes into string properties, then building child objects from
 * known child elements through other types' New methods. Association.New calls AssociationEnd.New
 * for each End child, so the two build one tree. Attributes and child nodes that match no case go
 * to Globals.AttributeSwitchCoder or Globals.NodeSwitchCoder. The constructors that exist create
 * empty lists, so New can Add children without a null check.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EDMXParserV1
{
    /// <summary>
    /// One association: its name, its ends in document order, and at most one referential
    /// constraint.
    /// </summary>
    public class Association
    {
        private string _Name;
        private List<AssociationEnd> _AssociationEnds;
        /// <summary>
        /// Holds a single constraint, so if the element has more than one ReferentialConstraint
        /// child, each later one replaces the earlier one. It stays null if there is none.
        /// </summary>
        private ReferentialConstraint _ReferentialConstraint;

        public Association()
        {
            // The list is created here so New can Add ends straight away, and callers get an empty
            // list rather than null when there are no End children.
            AssociationEnds = new List<AssociationEnd>();
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public List<AssociationEnd> AssociationEnds
        {
            get { return _AssociationEnds; }
            set { _AssociationEnds = value; }
        }
        public ReferentialConstraint ReferentialConstraint
        {
            get { return _ReferentialConstraint; }
            set { _ReferentialConstraint = value; }
        }

        /// <summary>
        /// Node must be an element, because its Attributes collection is enumerated with no null
        /// check. Attributes are handled before children, but the two loops are independent, so
        /// that order has no effect on the result.
        /// </summary>
        public static Association New(XmlNode Node)
        {
            Association association = new Association();

            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    case "Name": association.Name = a.Value; break;
                    // Attributes other than Name are not dropped silently; they are handed to
                    // Globals.AttributeSwitchCoder.
                    default: Globals.AttributeSwitchCoder(a); break;
                }
            }

            // ChildNodes contains every child node, not only elements. Comment and whitespace
            // nodes have names such as "#comment", so they fall through to the default branch.
            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "End":
                        {
                            // Each End child adds one AssociationEnd in document order. For
                            // example, two End elements give a list of two, and the first element
                            // is at index 0.
                            AssociationEnd a = AssociationEnd.New(n);
                            association.AssociationEnds.Add(a);
                        }
                        break;
                    case "ReferentialConstraint":
                        {
                            association.ReferentialConstraint = ReferentialConstraint.New(n);
                        }
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return association;
        }
    }
    /// <summary>
    /// An association set names its association only by the string from the Association attribute;
    /// New does not resolve it to an Association object. Its ends are End objects, which is a
    /// different type from AssociationEnd.
    /// </summary>
    public class AssociationSet
    {
        private string _Name;
        private string _Association;
        private List<End> _Ends;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Association
        {
            get { return _Association; }
            set { _Association = value; }
        }
        public List<End> Ends
        {
            get { return _Ends; }
            set { _Ends = value; }
        }

        public AssociationSet()
        {
            Ends = new List<End>();
        }

        /// <summary>
        /// Reads Name and Association from the attributes and adds one End for each End child.
        /// Every other attribute or child goes to the Globals handlers.
        /// </summary>
        public static AssociationSet New(XmlNode Node)
        {
            AssociationSet associationSet = new AssociationSet();

            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    case "Name":
                        associationSet.Name = a.Value;
                        break;
                    case "Association":
                        associationSet.Association = a.Value;
                        break;
                    default: Globals.AttributeSwitchCoder(a);
                        break;
                }
            }

            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "End":
                        {
                            End end = End.New(n);
                            associationSet.Ends.Add(end);
                        }
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return associationSet;
        }
    }
    /// <summary>
    /// Describes a mapping of an association set to a store entity set. It keeps the three
    /// attribute values as strings, plus one EndProperty for each EndProperty child.
    /// </summary>
    public class AssociationSetMapping
    {
        private List<EndProperty> _EndProperties;
        private string _Name;
        private string _TypeName;
        private string _StoreEntitySet;


        public List<EndProperty> EndProperties
        {
            get { return _EndProperties; }
            set { _EndProperties = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        public string StoreEntitySet
        {
            get { return _StoreEntitySet; }
            set { _StoreEntitySet = value; }
        }
        public AssociationSetMapping()
        {
            EndProperties = new List<EndProperty>();
        }
        /// <summary>
        /// Builds the mapping with the same two passes as the other factories: first the Name,
        /// TypeName and StoreEntitySet attributes, then the EndProperty children in document order.
        /// </summary>
        public static AssociationSetMapping New(XmlNode Node)
        {
            AssociationSetMapping associationSetMapping = new AssociationSetMapping();

            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    case "Name":
                        associationSetMapping.Name = a.Value;
                        break;
                    case "TypeName":
                        associationSetMapping.TypeName = a.Value;
                        break;
                    case "StoreEntitySet":
                        associationSetMapping.StoreEntitySet = a.Value;
                        break;
                    default: Globals.AttributeSwitchCoder(a); break;
                }
            }

            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "EndProperty":
                        {
                            EndProperty endProperty = EndProperty.New(n);
                            associationSetMapping.EndProperties.Add(endProperty);
                        }
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return associationSetMapping;

        }
    }
    /// <summary>
    /// This type has no constructor of its own, so it holds no list. Each child it keeps is a
    /// single object.
    /// </summary>
    public class AssociationEnd
    {
        private string _Role;
        private string _Type;
        private string _Multiplicity;
        /// <summary>
        /// Only the last OnDelete child is kept, and the value is null when the element has none.
        /// </summary>
        private OnDelete _OnDelete;
        private EntityType _EntityType;

        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string Multiplicity
        {
            get { return _Multiplicity; }
            set { _Multiplicity = value; }
        }
        public OnDelete OnDelete
        {
            get { return _OnDelete; }
            set { _OnDelete = value; }
        }
        public EntityType EntityType
        {
            get { return _EntityType; }
            set { _EntityType = value; }
        }
        /// <summary>
        /// Reads Role, Type and Multiplicity as raw strings; Multiplicity is not parsed or checked.
        /// It then builds OnDelete from an OnDelete child, if there is one.
        /// </summary>
        public static AssociationEnd New(XmlNode Node)
        {
            AssociationEnd associationEnd = new AssociationEnd();

            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    case "Role": associationEnd.Role = a.Value; break;
                    case "Type": associationEnd.Type = a.Value; break;
                    case "Multiplicity": associationEnd.Multiplicity = a.Value; break;
                    default: Globals.AttributeSwitchCoder(a); break;
                }
            }

            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "OnDelete": { OnDelete newOnDelete = OnDelete.New(n); associationEnd.OnDelete = newOnDelete; } break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return associationEnd;
        }
    }
}

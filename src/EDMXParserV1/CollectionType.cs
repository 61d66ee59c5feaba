/*
 * Builds a CollectionType from an XML element, keeping only its RowType child. Every attribute
 * goes to Globals.AttributeSwitchCoder, because the attribute switch has no named cases.
 */
using System.Xml;

namespace EDMXParserV1
{
    public class CollectionType
    {
        private RowType _RowType;

        public RowType RowType
        {
            get { return _RowType; }
            set { _RowType = value; }
        }

        public static CollectionType New(XmlNode Node)
        {
            CollectionType collectionType = new CollectionType();
            foreach (XmlAttribute a in Node.Attributes)
            {
                switch (a.Name)
                {
                    default: Globals.AttributeSwitchCoder(a); break;
                }
            }

            foreach (XmlNode n in Node.ChildNodes)
            {
                switch (n.Name)
                {
                    case "RowType":
                        // If there are several RowType children, the last one replaces the earlier
                        // ones. The value stays null when there is none.
                        collectionType.RowType = RowType.New(n);
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return collectionType;
        }

    }
}

/*
 * Wraps the single Schema found under a conceptual models element. Schema.New builds the rest of
 * the tree, and any other attribute or child goes to the Globals handlers.
 */
using System.Xml;

namespace EDMXParserV1
{
    public class ConceptualModels
    {
        private Schema _Schema;

        public Schema Schema
        {
            get { return _Schema; }
            set { _Schema = value; }
        }

        public static ConceptualModels New(XmlNode Node)
        {
            ConceptualModels conceptualModels = new ConceptualModels();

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
                    // A later Schema child replaces an earlier one, so only the last one is kept.
                    // The property is null when there is no Schema child.
                    case "Schema":
                        { conceptualModels.Schema = Schema.New(n); }
                        break;
                    default: Globals.NodeSwitchCoder(n); break;
                }
            }

            return conceptualModels;
        }
    }
}

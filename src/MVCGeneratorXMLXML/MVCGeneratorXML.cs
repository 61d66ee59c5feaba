#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0114
#region Code from Xsd2Code
namespace MVCGeneratorXMLXML
{
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "1.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class MVCGeneratorXML : EntityBase
    {
        
        private System.Collections.ObjectModel.ObservableCollection<MVCGeneratorXMLEntityTypes> _MVCGeneratorXMLEntityTypess;
        private string _AddLinkToViewIndex;

        /// <summary>
        /// A new settings root starts with no entity entries and with the home-index link option
        /// on. "True" matches the DefaultValue on AddLinkToViewIndex, so the serializer can leave
        /// that attribute out when it is unchanged.
        /// </summary>
        public MVCGeneratorXML()
        {
            this._MVCGeneratorXMLEntityTypess = new System.Collections.ObjectModel.ObservableCollection<MVCGeneratorXMLEntityTypes>();
            this._AddLinkToViewIndex = "True";
        }

        /// <summary>
        /// One entry per project, entity container and entity type chosen on the form. Form1
        /// searches this list by those three names and adds an entry the first time an entity is
        /// generated.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("MVCGeneratorXMLEntityTypes", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<MVCGeneratorXMLEntityTypes> MVCGeneratorXMLEntityTypess
        {
            get
            {
                return this._MVCGeneratorXMLEntityTypess;
            }
            set
            {
                this._MVCGeneratorXMLEntityTypess = value;
            }
        }
        
        /// <summary>
        /// The value is stored as text rather than bool. Form1 compares it without regard to case,
        /// so "TRUE" and "true" both tick the checkbox, and any other text leaves it unticked.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("True")]
        public string AddLinkToViewIndex
        {
            get
            {
                return this._AddLinkToViewIndex;
            }
            set
            {
                this._AddLinkToViewIndex = value;
            }
        }
    }
}
#pragma warning restore 1591
#endregion

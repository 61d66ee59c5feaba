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
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class MVCGeneratorXMLEntityTypes : EntityBase
    {
        
        private System.Collections.ObjectModel.ObservableCollection<Column> _Columns;
        
        private string _Project;
        private string _EntityContainer;
        private string _EntityType;
        
        /// <summary>
        /// Columns starts empty. The three identifying attributes stay null until Form1 sets them
        /// from the combo box texts.
        /// </summary>
        public MVCGeneratorXMLEntityTypes()
        {
            this._Columns = new System.Collections.ObjectModel.ObservableCollection<Column>();
        }

        /// <summary>
        /// A column is matched to a grid row only when both FieldName and DataType are equal. If a
        /// property's type changes in the model, a new entry is added and the old entry stays in
        /// the file.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("Column", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<Column> Columns
        {
            get
            {
                return this._Columns;
            }
            set
            {
                this._Columns = value;
            }
        }
        
        /// <summary>
        /// Project, EntityContainer and EntityType are compared with plain string equality, so
        /// matching is case-sensitive. Renaming any of them in the model leaves the saved settings
        /// unreachable.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Project
        {
            get
            {
                return this._Project;
            }
            set
            {
                this._Project = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string EntityContainer
        {
            get
            {
                return this._EntityContainer;
            }
            set
            {
                this._EntityContainer = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string EntityType
        {
            get
            {
                return this._EntityType;
            }
            set
            {
                this._EntityType = value;
            }
        }
    }
}
#pragma warning restore 1591
#endregion

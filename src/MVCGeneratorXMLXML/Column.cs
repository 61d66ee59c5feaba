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
    public partial class Column : EntityBase
    {
        
        private string _FieldName;
        private string _Key;
        private string _DataType;
        private string _DisplayField;
        private string _ComboBoxColumn;
        private string _IsSearchable;
        private string _ShowInMasterView;
        private string _ShowInDetailView;
        
        /// <summary>
        /// These defaults equal the DefaultValue attributes below, so the serializer can omit them
        /// from the file. Changing one without the other makes a saved file read back differently.
        /// </summary>
        public Column()
        {
            this._IsSearchable = "False";
            this._ShowInMasterView = "False";
            this._ShowInDetailView = "Edit";
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string FieldName
        {
            get
            {
                return this._FieldName;
            }
            set
            {
                this._FieldName = value;
            }
        }
        
        /// <summary>
        /// Key holds the key column of the linked table, read from the grid's Key cell. It is an
        /// empty string when the row has no link.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                this._DataType = value;
            }
        }
        
        /// <summary>
        /// DisplayField is matched to the linked table's property names without regard to case when
        /// the grid is loaded again.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayField
        {
            get
            {
                return this._DisplayField;
            }
            set
            {
                this._DisplayField = value;
            }
        }
        
        /// <summary>
        /// ComboBoxColumn holds the linked table, that is, the navigation property name picked in
        /// the grid. An empty string means no lookup.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ComboBoxColumn
        {
            get
            {
                return this._ComboBoxColumn;
            }
            set
            {
                this._ComboBoxColumn = value;
            }
        }
        
        /// <summary>
        /// Booleans are stored as the text of bool.ToString(), "True" or "False". The grid loader
        /// compares them in upper case, and any other value leaves the cell as it is.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("False")]
        public string IsSearchable
        {
            get
            {
                return this._IsSearchable;
            }
            set
            {
                this._IsSearchable = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("False")]
        public string ShowInMasterView
        {
            get
            {
                return this._ShowInMasterView;
            }
            set
            {
                this._ShowInMasterView = value;
            }
        }
        
        /// <summary>
        /// One of "No", "View" or "Edit", the items offered in the grid's combo cell. Unknown text
        /// leaves the default "Edit" in place.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        [global::System.ComponentModel.DefaultValueAttribute("Edit")]
        public string ShowInDetailView
        {
            get
            {
                return this._ShowInDetailView;
            }
            set
            {
                this._ShowInDetailView = value;
            }
        }
    }
}
#pragma warning restore 1591
#endregion

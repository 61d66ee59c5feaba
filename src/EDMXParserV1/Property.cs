/*
 * Describes one entity or row property: New copies its XML attributes (name, type, nullability,
 * length, precision, scale and store-generation settings) into string properties without
 * conversion. IsNullable and IsDateTime interpret two of those strings. New never sets Sortable,
 * Searchable, IsInDetailView or IsInMasterView, so after parsing they hold null or false until
 * other code assigns them.
 */
namespace EDMXParserV1
{
	using System;
	using System.Xml;
	using MVCGenerator;

	public class Property
	{
		/// <summary>
		/// An absent Nullable attribute counts as nullable; otherwise only a case-insensitive
		/// "true" counts, so "True" gives true while "false", "1" or "" give false.
		/// </summary>
		public bool IsNullable() {
			if (this.Nullable == null)
			{
				return true;
			} else if (this.Nullable.ToUpper() == "TRUE")
			{
				return true;
			} else
			return false;
		}

		/// <summary>
		/// Matches Type exactly and case-sensitively: "DateTime" and "DateTime?" return true, while
		/// "datetime", "Edm.DateTime" or a null Type return false.
		/// </summary>
		public bool IsDateTime() {
			if (this.Type == "DateTime") {
				return true;
			} else if (this.Type == "DateTime?") {
				return true;
			} else
				return false;
		}

		private string _precision;
		public string Precision {
			get {
				return _precision;
			}
			set {
				_precision = value;
			}
		}

		/// <summary>
		/// Holds the p1:StoreGeneratedPattern attribute apart from StoreGeneratedPattern; New never
		/// merges the two.
		/// </summary>
		private string _p1StoreGeneratedPattern;
		public string p1StoreGeneratedPattern {
			get {
				return _p1StoreGeneratedPattern;
			}
			set {
				_p1StoreGeneratedPattern = value;
			}
		}
		private string _name;
		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		private string _type;
		public string Type {
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}
		private string _nullable;
		public string Nullable {
			get {
				return _nullable;
			}
			set {
				_nullable = value;
			}
		}
		private string _storeGeneratedPattern;
		public string StoreGeneratedPattern {
			get {
				return _storeGeneratedPattern;
			}
			set {
				_storeGeneratedPattern = value;
			}
		}

		private string _maxLength;
		public string MaxLength {
			get {
				return _maxLength;
			}
			set {
				_maxLength = value;
			}
		}
		private string _unicode;
		public string Unicode {
			get {
				return _unicode;
			}
			set {
				_unicode = value;
			}
		}
		private string _fixedLength;
		public string FixedLength {
			get {
				return _fixedLength;
			}
			set {
				_fixedLength = value;
			}
		}
		private string _scale;
		public string Scale {
			get {
				return _scale;
			}
			set {
				_scale = value;
			}
		}
		private Sortable _sortable;
		public Sortable Sortable {
			get {
				return _sortable;
			}
			set {
				_sortable = value;
			}
		}
		private Searchable _searchable;
		public Searchable Searchable {
			get {
				return _searchable;
			}
			set {
				_searchable = value;
			}
		}


		
		private string _isInDetailView;
		public string IsInDetailView
		{
			get
			{
				return _isInDetailView;
			}
			set {
				_isInDetailView = value;
			}
		}
		
		/// <summary>
		/// Defaults to false, because New does not read it.
		/// </summary>
		private bool _isInMasterView;
		public bool IsInMasterView
		{
			get
			{
				return _isInMasterView;
			}
			set {
				_isInMasterView = value;
			}
		}



		public static Property New(XmlNode Node)
		{
			Property item = new Property();
			foreach (XmlAttribute attrNode in Node.Attributes) {
				switch (attrNode.Name) {
				case "Name":
					item.Name = attrNode.Value;
					break;
				case "Type":
					item.Type = attrNode.Value;
					break;
				case "Nullable":
					item.Nullable = attrNode.Value;
					break;
				case "MaxLength":
					item.MaxLength = attrNode.Value;
					break;
				// The plain and the annotation-prefixed attribute both write the same property; if
				// an element carries both, the one later in attribute order wins.
				case "StoreGeneratedPattern":
					item.StoreGeneratedPattern = attrNode.Value;
					break;
				case "annotation:StoreGeneratedPattern":
					item.StoreGeneratedPattern = attrNode.Value;
					break;
				case "Unicode":
					item.Unicode = attrNode.Value;
					break;
				case "FixedLength":
					item.FixedLength = attrNode.Value;
					break;
				case "p1:StoreGeneratedPattern":
					item.p1StoreGeneratedPattern = attrNode.Value;
					break;
				case "Precision":
					item.Precision = attrNode.Value;
					break;
				case "Scale":
					item.Scale = attrNode.Value;
					break;
				default:
					Globals.AttributeSwitchCoder(attrNode);
					break;
				}
			}
			// Property elements have no children that this method understands, so each is
			// forwarded to NodeSwitchCoder.
			foreach (XmlNode subNode in Node.ChildNodes) {
				
				Globals.NodeSwitchCoder(subNode);
			}
			return item;
		}
	}
}

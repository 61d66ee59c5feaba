/*
 * Holds one grid choice: the column it applies to, the linked table and its key, the column shown
 * in its place, an optional Searchable, and a flag for whether the link may be null. Each property
 * passes straight through to its private field with no checks.
 */
using EnvDTE80;

namespace MVCGenerator
{
    public class GridChoice
    {
        private string ColumnNameField;
        private string PrimaryTableField;
        private string PrimaryKeyField;
        private string DisplayColumnNameField;

        /// <summary>
        /// Starts null, so a choice has no search attached until one is set.
        /// </summary>
        private Searchable SearchableField = null;
        private bool CanLinkedTableBeNullField=false;

        public string ColumnName
        {
            get
            {
                return this.ColumnNameField;
            }
            set
            {
                this.ColumnNameField = value;
            }
        }

        public string PrimaryTable
        {
            get
            {
                return this.PrimaryTableField;
            }
            set
            {
                this.PrimaryTableField = value;
            }
        }

        public string PrimaryKey
        {
            get
            {
                return this.PrimaryKeyField;
            }
            set
            {
                this.PrimaryKeyField = value;
            }
        }

        public string DisplayColumnName
        {
            get
            {
                return this.DisplayColumnNameField;
            }
            set
            {
                this.DisplayColumnNameField = value;
            }
        }

        public Searchable Searchable
        {
            get
            {
                return this.SearchableField;
            }
            set
            {
                this.SearchableField = value;
            }

        }

        public bool CanLinkedTableBeNull
        {
            get { return CanLinkedTableBeNullField; }
            set { CanLinkedTableBeNullField = value; }
        }
    }
}

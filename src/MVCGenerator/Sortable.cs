/*
 * Has the same shape as Searchable but for sorting: a column name, an IsSortable flag, and the
 * Property and GridChoice behind it. Plain properties store and return each value unchanged.
 */
using System;
using EDMXParserV1;

namespace MVCGenerator
{
    public class Sortable
    {
        private string ColumnName_;
        private bool IsSortable_;
        Property Property_; // Property That defines this
        GridChoice GridChoice_; // Grid Choice that defines this

        public String ColumnName { get { return ColumnName_; } set { ColumnName_ = value; } }
        public Boolean IsSortable { get { return IsSortable_; } set { IsSortable_ = value; } }
        public Property Property { get { return Property_; } set { Property_ = value; } }
        public GridChoice GridChoice { get { return GridChoice_; } set { GridChoice_ = value; } }
    }
}

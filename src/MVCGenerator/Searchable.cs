/*
 * Records whether one grid column can be searched, by column name, and keeps the Property and
 * GridChoice it came from. The properties pass values straight through, so nothing keeps
 * ColumnName in step with Property.
 */
using System;
using EDMXParserV1;

namespace MVCGenerator
{
    public class Searchable
    {
        private string ColumnName_;
        private bool IsSearchable_;
        Property Property_; // Property That defines this
        GridChoice GridChoice_; // Grid Choice that defines this

        public String ColumnName { get { return ColumnName_; } set { ColumnName_ = value; } }
        public Boolean IsSearchable { get { return IsSearchable_; } set { IsSearchable_ = value; } }
        public Property Property { get { return Property_; } set { Property_ = value; } }
        public GridChoice GridChoice { get { return GridChoice_; } set { GridChoice_ = value; } }


    }
}

/*
 * Holds one link between two tables as plain strings (the primary table and key, the dependent
 * table and key, and a file name) plus a UsableClass reference. Every property reads and writes
 * its backing field directly, with no checks.
 */
using System;

namespace MVCGenerator
{
    class Relationship
    {
        String PrimaryTable_;
        String PrimaryKey_;
        String DependentTable_;
        String DependentKey_;
        String FileName_;

        UsableClass UsableClass_;

        public String PrimaryTable { get { return PrimaryTable_; } set { PrimaryTable_ = value; } }
        public String PrimaryKey { get { return PrimaryKey_; } set { PrimaryKey_ = value; } }
        public String DependentTable { get { return DependentTable_;  } set { DependentTable_ = value; } }
        public String DependentKey { get { return DependentKey_; } set { DependentKey_ = value; } }
        public String FileName { get { return FileName_; } set { FileName_ = value; } }

        public UsableClass UsableClass { get { return UsableClass_; } set { UsableClass_ = value; } }
    }
}

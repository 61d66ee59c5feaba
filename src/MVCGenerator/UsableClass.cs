/*
 * Holds a class's names, path and two boolean flags, with an initially empty list of Relationship
 * entries.
 */
using System;
using System.Collections.Generic;

namespace MVCGenerator
{
    class UsableClass
    {
        public String FullName = "";
        public String Name = "";
        public Boolean IsObjectContext = false;
        public Boolean IsHttpApplication = false;
        public String FullPath = "";

        public List<Relationship> Relationships = new List<Relationship>();

    }
}

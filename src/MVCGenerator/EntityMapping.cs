/*
 * Plain data holders: a class name and a set name with a list of Name/ColumnName pairs, all
 * strings starting empty rather than null.
 */
using System.Collections.Generic;

namespace MVCGenerator
{
    public class EntityMappingProperty
    {
        public string Name = "";
        public string ColumnName = "";
    }

    public class EntityMapping
    {
        public string ClassName = "";
        public string ClassSetName = "";
        public List<EntityMappingProperty> List = new List<EntityMappingProperty>();
    }
}

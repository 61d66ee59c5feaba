/*
 * Generates the text of a C# models file for an ASP.NET MVC site from one entity set and the
 * user's grid and search choices. All the work happens in the constructor, and ToString returns
 * the result. Inside namespace "<NamespaceName>.Models" it writes a Base class of the entity's
 * plain properties, then text from Basics, then an Index page model with search fields. When any
 * grid choices exist, it also writes a CreateOrEdit model that derives from Base and holds a list
 * and a selected value for each grid column. Indentation follows the builder's AddSpace and
 * RemoveSpace calls, and each AddSpace has a matching RemoveSpace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EDMXParserV1;
using System.ComponentModel.DataAnnotations;


namespace MVCGenerator
{
    public class ModelsCS
    {
        /// <summary>
        /// Holds the generated text; only the constructor writes to it and ToString reads it.
        /// </summary>
        private SpaceStackStringBuilder sb = new SpaceStackStringBuilder();

        /// <summary>
        /// PropertyClassName is the prefix of every generated class name. For example, "Customer"
        /// gives CustomerBase and CustomerIndex, plus CustomerCreateOrEdit when grid choices exist,
        /// and the Index model lists CustomerDetail rows.
        /// </summary>
        public ModelsCS(String NamespaceName, List<GridChoice> GridChoices, List<Searchable> SearchChoices, List<Sortable> SortChoices, String PropertyClassName, EntitySet SelectedEntitySet)
        {
            sb = new SpaceStackStringBuilder();

            sb.AppendLine("using System;");
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine("using System.Linq;");
            sb.AppendLine("using System.Web;");
            sb.AppendLine("using System.Web.Mvc;");
            sb.AppendLine("using System.ComponentModel.DataAnnotations;");
            sb.AppendLine();
            sb.AppendLine("namespace " + NamespaceName + ".Models");
            sb.AppendLine("{");
            Boolean FoundInGridChoices;

            Boolean HasRequired;

            String WorkingString;

            // Indents everything inside the namespace; the RemoveSpace just before the namespace's
            // closing brace undoes it.
            sb.AddSpace();
            // Add the Basic Models.  These will change often, so they have been
            // Broken out into a BaseClass Model and a Page Class

            sb.AppendLine("// Base class ");
            sb.AppendLine("public class " + PropertyClassName + "Base");
            sb.AppendLine("{");
            sb.AddSpace();

            // A property whose Name exactly equals some grid choice's ColumnName (case-sensitive)
            // is left out of Base. CreateOrEdit declares a list property under that column name
            // instead.
            foreach (Property P in SelectedEntitySet.EntityTypeLink.Properties)
            {

                FoundInGridChoices = false;

                foreach (GridChoice GC in GridChoices)
                {
                    if (GC.ColumnName == P.Name)
                    {
                        FoundInGridChoices = true;
                        break;
                    }
                }


                if (!FoundInGridChoices)
                {
                    // output all parameters
                    HasRequired = false;

                    // Non-nullable properties get [Required]. A non-nullable String Name gives
                    // "[Required]" then "public String Name { get; set; }", and a non-nullable
                    // Int32 Qty gives "public Int32 Qty". A nullable Int32 Age gives "public
                    // Int32? Age". A nullable String stays "public String", because only the exact
                    // type name "String" skips the "?".
                    if (P.IsNullable())
                    {
                    }
                    else
                    {
                        sb.AppendLine("[Required]");
                        if (P.Type == "String")
                        {
                            HasRequired = true;
                        }
                    }

                    WorkingString = "public " + P.Type;

                    if (!HasRequired)
                    {
                        if (P.IsNullable())
                        {
                            if (P.Type == "String")
                            {
                            }
                            else
                            {
                                WorkingString += "?";
                            }
                        }
                    }

                    WorkingString += " " + P.Name + " { get; set; }";
                    sb.AppendLine(WorkingString);
                    sb.AppendLine();
                }
            }
            // Ends the Base class indentation before its closing brace.
            sb.RemoveSpace();
            sb.AppendLine("}");

            sb.AppendLine();
            // The Basics text goes between Base and Index with Append, not AppendLine, so any line
            // break after it must come from that text.
            sb.Append(Basics.GetClassDetailClassBaseClass(PropertyClassName, GridChoices, SelectedEntitySet));


            sb.AppendLine("// Model for the Index page.");
            sb.AppendLine("public class " + PropertyClassName + "Index : BasicIndexPage");
            sb.AppendLine("{");
            sb.AddSpace();

            Boolean FoundSearchInGridChoices;

            // Output the Search fields selected
            foreach (Searchable SC in SearchChoices)
            {
                // A search choice whose ColumnName matches a grid choice gets a String search
                // value and a SelectListItem options list. The inner loop does not stop at the
                // first match, so two grid choices with the same column write these lines twice.
                FoundSearchInGridChoices = false;

                foreach (GridChoice GC in GridChoices)
                {
                    if (SC.ColumnName == GC.ColumnName)
                    {
                        sb.AppendLine();
                        sb.AppendLine("public String " + SC.Property.Name + "Search { get; set; }");
                        sb.AppendLine();
                        sb.AppendLine("[Display( Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public IEnumerable<SelectListItem> " + SC.Property.Name + "SearchOption { get; set; }");
                        FoundSearchInGridChoices = true;
                    }
                }

                if (!FoundSearchInGridChoices)
                {
                    //  not in the grid
                    if (SC.Property.Type.Contains("DateTime"))
                    {   //DateTime
                        // Without a grid match, the property type decides the fields. Types are
                        // tested with Contains in this order: DateTime, Boolean, Int32, Int16,
                        // Decimal, Single, so any type name containing one of those words matches
                        // the first one it contains. The range types get an options list, a
                        // SearchOptionResult string and a nullable Search/SearchBetween pair.
                        sb.AppendLine();
                        sb.AppendLine("public String " + SC.Property.Name + "SearchOptionResult { get; set; }");
                        sb.AppendLine();
                        sb.AppendLine("[Display( Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public IEnumerable<SelectListItem> " + SC.Property.Name + "SearchOption { get; set; }");
                        sb.AppendLine("public DateTime? " + SC.Property.Name + "Search { get; set;}");
                        sb.AppendLine("public DateTime? " + SC.Property.Name + "SearchBetween { get; set; }");
                    }
                    else if (SC.Property.Type.Contains("Boolean"))
                    {   //Boolean
                        sb.AppendLine();
                        // Boolean gets only a String Search and an options list, with no
                        // SearchBetween.
                        sb.AppendLine("public String " + SC.Property.Name + "Search { get; set; }");
                        sb.AppendLine();
                        sb.AppendLine("[Display( Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public IEnumerable<SelectListItem> " + SC.Property.Name + "SearchOption { get; set; }");
                    }
                    else if (SC.Property.Type.Contains("Int32"))
                    {   //Int32
                        sb.AppendLine();
                        sb.AppendLine("public String " + SC.Property.Name + "SearchOptionResult { get; set; }");
                        sb.AppendLine();
                        sb.AppendLine("[Display( Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public IEnumerable<SelectListItem> " + SC.Property.Name + "SearchOption { get; set; }");
                        sb.AppendLine("public int? " + SC.Property.Name + "Search { get; set;}");
                        sb.AppendLine("public int? " + SC.Property.Name + "SearchBetween { get; set; }");
                    }
                    else if (SC.Property.Type.Contains("Int16"))
                    {   //Int16
                        sb.AppendLine();
                        // Int16 columns also get int? Search and SearchBetween, the same fields as
                        // Int32.
                        sb.AppendLine("public String " + SC.Property.Name + "SearchOptionResult { get; set; }");
                        sb.AppendLine();
                        sb.AppendLine("[Display( Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public IEnumerable<SelectListItem> " + SC.Property.Name + "SearchOption { get; set; }");
                        sb.AppendLine("public int? " + SC.Property.Name + "Search { get; set;}");
                        sb.AppendLine("public int? " + SC.Property.Name + "SearchBetween { get; set; }");
                    }
                    else if (SC.Property.Type.Contains("Decimal"))
                    {   //Decimal
                        sb.AppendLine();
                        sb.AppendLine("public String " + SC.Property.Name + "SearchOptionResult { get; set; }");
                        sb.AppendLine();
                        sb.AppendLine("[Display (Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public IEnumerable<SelectListItem> " + SC.Property.Name + "SearchOption { get; set; }");
                        sb.AppendLine("public Decimal? " + SC.Property.Name + "Search { get; set;}");
                        sb.AppendLine("public Decimal? " + SC.Property.Name + "SearchBetween { get; set; }");
                    }

                    else if (SC.Property.Type.Contains("Single"))
                    {   //Single
                        sb.AppendLine();
                        sb.AppendLine("public String " + SC.Property.Name + "SearchOptionResult { get; set; }");
                        sb.AppendLine();

                        sb.AppendLine("[Display( Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public IEnumerable<SelectListItem> " + SC.Property.Name + "SearchOption { get; set; }");
                        sb.AppendLine("public Single? " + SC.Property.Name + "Search { get; set;}");
                        sb.AppendLine("public Single? " + SC.Property.Name + "SearchBetween { get; set; }");
                    }
                    else
                    {   // must be a string
                        // Any type that matches none of the words above, such as "Int64" or
                        // "Double", is treated as text. It gets one String Search with a Display
                        // name and no options list.
                        sb.AppendLine();
                        sb.AppendLine("[Display( Name=\"" + Basics.MakeFriendlyDisplayField(SC.Property.Name) + "\")]");
                        sb.AppendLine("public String " + SC.Property.Name + "Search { get; set;}");
                    }

                }
            }

            // Output the list of items in the grid
            sb.AppendLine();
            // These are the rows shown on the Index page, e.g. CustomerDetails of type
            // IEnumerable<CustomerDetail> for prefix "Customer".
            sb.AppendLine("public IEnumerable<" + PropertyClassName + "Detail> " + PropertyClassName + "Details { get; set; }");
            sb.RemoveSpace();
            sb.AppendLine("}");

            // With no grid choices, no CreateOrEdit class is written, and the namespace ends right
            // after the Index class.
            if (GridChoices.Count > 0)
            {

                sb.AppendLine();
                sb.AppendLine("// Model Out to the browser when Editing");
                sb.AppendLine("public class " + PropertyClassName + "CreateOrEdit : " + PropertyClassName + "Base");
                sb.AppendLine("{");
                sb.AddSpace();

                // Set up all of the Display Drop down options in the Create/Edit
                // Add an item for Each 

                foreach (GridChoice IndivGrid in GridChoices)
                {
                    //Popluate the item itself with an enumerable and selected value

                    sb.AppendLine("public IEnumerable<SelectListItem> " + IndivGrid.ColumnName + " { get; set; }");


                    // Add the property (item that we pass back)

                    String DataType = Basics.GetDataTypeFromTableNameColumnName(IndivGrid.PrimaryTable, IndivGrid.PrimaryKey, SelectedEntitySet);

                    // Each grid column gets two members: a SelectListItem list under the column's
                    // own name, and the selected value under "DDL" plus that name. The value's
                    // type is whatever Basics returns for the choice's PrimaryTable and
                    // PrimaryKey. The value line is built in pieces, from AppendStart through the
                    // Append calls to the closing AppendLine.
                    sb.AppendStart();

                    sb.Append("public " + DataType);

                    // If we can be "Null", then make it Nullable ?

                    if (IndivGrid.CanLinkedTableBeNull)
                    {
                        // If the linked table can be null, the value becomes nullable, except for
                        // String. For example, DataType "Int32" gives "public Int32? DDLCategoryId
                        // { get; set; }"; if the table cannot be null, it gives "public Int32
                        // DDLCategoryId".
                        if (DataType == "String")
                        {
                        }
                        else
                        {
                            sb.Append("?");
                        }
                    }

                    sb.Append(" DDL" + IndivGrid.ColumnName + " { get; set; }");
                    sb.AppendLine();

                }

                sb.RemoveSpace();
                sb.AppendLine("}");
            }

            sb.AppendLine();


            // Undoes the AddSpace made after the namespace's opening brace, so the final brace
            // goes back to the outer level.
            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Returns the whole generated file. Only the constructor writes sb, so repeated calls give
        /// the same text.
        /// </summary>
        override public String ToString()
        {
            return sb.ToString();
        }
    }
}

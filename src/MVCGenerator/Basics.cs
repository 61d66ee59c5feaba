using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EDMXParserV1;

namespace MVCGenerator
{
    public static class Basics
    {
        public static bool IsNotNull(this String Expression)
        {
            if (Expression == null)
                return false;
            else
                return true;
        }
        public static bool IsNotNull(this object Expression)
        {
            if (Expression == null)
                return false;
            else
                return true;
        }
        public static bool IsNull(this String Expression)
        {
            if (Expression == null)
                return true;
            else
                return false;
        }
        public static bool IsNull(this object Expression)
        {
            if (Expression == null)
                return true;
            else
                return false;
        }
        public static string MakeFriendlyDisplayField(this String Expression)
        {
            String ReturnValue;
            ReturnValue = SpaceAfterCapitalLetters(Expression);

            // Only a trailing "ID" is rejoined; an "ID" in the middle of a name stays split, so
            // "UserIDCode" becomes "User I D Code".
            if (ReturnValue.EndsWith(" I D"))
            {
                // The special case of "ID" was added as
                // " I D", and it needs to be "ID"
                ReturnValue = ReturnValue.Substring(0, ReturnValue.Length - 2) + "D";
            }
            return ReturnValue;
        }
        public static String SpaceAfterCapitalLetters(this String Expression)
        {
            String ReturnValue = "";
            foreach (Char C in Expression)
            {
                // The length check keeps a leading capital from getting a space in front of it, so
                // "BedType" becomes "Bed Type" and not " Bed Type".
                if (char.IsUpper(C) && ReturnValue.Length > 0)
                    ReturnValue += " " + C;
                else
                    ReturnValue += C;
            }
            return ReturnValue;
        }
        public static int ToInt32(this String Expression)
        {
            return Convert.ToInt32(Expression);
        }
        public static int ToInt32(this object Expression)
        {
            return Convert.ToInt32(Expression.ToString());
        }
        public static bool ToBoolean(this object Expression)
        {
            if (Expression == null)
                return false;
            else
                return Convert.ToBoolean(Expression.ToString());
        }
        public static String ToString(this DataGridViewCell Expression)
        {
            if (Expression.Value == null)
                return "";
            else
                return Expression.Value.ToString();

        }
        public static bool IsNumericType(string TypeName)
        {
            TypeName = TypeName.ToLower();
            // The match is by substring on the lowercased name, so "System.Int32" and
            // "Nullable<Int32>" both count as numeric. Types not listed, such as Int64, Double and
            // Byte, return false.
            if ( TypeName.Contains("int32") )
                return true;
            else if ( TypeName.Contains("int16") )
                return true;
            else if ( TypeName.Contains("decimal") )
                return true;
            else if (TypeName.Contains("short"))
                return true;
            else if (TypeName.Contains("single"))
                return true;
            else
                return false;


        }
        /// <summary>
        /// With a given TableName and ColumnName, return the Data type
        /// from the .EDMX file being passed in. Returns a blank if not found.
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="SelectedEntitySet"></param>
        /// <returns></returns>
        public static string GetDataTypeFromTableNameColumnName(string TableName, string ColumnName, EntitySet SelectedEntitySet)
        {
            // Given "Facility" return it's "Name"
            foreach (NavigationProperty PropertyColumn in SelectedEntitySet.EntityTypeLink.NavigationProperties)
            {
                //If the nav name is the same, then
                //use that path for finding the data type from the navigation objects.
                if (TableName == PropertyColumn.Name)
                {
                    // There is a table matching BedType and used for the 
                    // PropertyColumn.NavigationProperty.ToEntityType.Properties
                    // which has properites in them that can accept expressions as the display column
                    foreach (EDMXParserV1.Property TableField in PropertyColumn.ToEntityType.Properties)
                    {
                        // This returns the first matching column under the first navigation
                        // property whose name equals TableName. An empty string means the
                        // navigation property or column was not found, and the generated property
                        // would then have no type.
                        if (TableField.Name == ColumnName)
                        {
                            return TableField.Type;
                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Get the entire text of the cross reference property to be used for the dual models
        /// in the template for listing data that has to list columns from cross reference
        /// tables.
        /// </summary>
        /// <param name="PropertyClassName"></param>
        /// <param name="GridChoices"></param>
        /// <param name="SelectedEntitySet"></param>
        /// <returns></returns>
        public static String GetClassDetailClassBaseClass(String PropertyClassName, List<GridChoice> GridChoices, EntitySet SelectedEntitySet)
        {
            SpaceStackStringBuilder sb = new SpaceStackStringBuilder();
            sb.AddSpace();
            sb.AppendLine("// Model when displaying in a list");
            // The generated Detail class derives from a Base class with the same prefix, so the
            // code that uses this output needs that Base class to exist.
            sb.AppendLine("public class " + PropertyClassName + "Detail : " + PropertyClassName + "Base");
            sb.AppendLine("{");
            sb.AddSpace();

            foreach (GridChoice gc in GridChoices)
            {

                sb.AppendLine();
                string DataType = GetDataTypeFromTableNameColumnName(gc.PrimaryTable, gc.DisplayColumnName, SelectedEntitySet);
                // The label and property name are built from the table name followed by the column
                // name, so a choice with PrimaryTable "Facility" and DisplayColumnName "Name"
                // gives "FacilityName" with the label "Facility Name".
                sb.AppendLine("[Display( Name=\"" + (gc.PrimaryTable + gc.DisplayColumnName).MakeFriendlyDisplayField() + "\")]");
                sb.AppendStart();
                sb.Append("public " + DataType);
                // Only a linked table that can be null makes the display column nullable, because
                // the joined value is missing when there is no related row.
                if (gc.CanLinkedTableBeNull == true )
                {
                    // The comparison is exact and case-sensitive, so any other spelling of the
                    // string type would still get a "?" added.
                    if (DataType == "String")
                    {
                        // Nulling a string, cannot add
                        // the "?" As with primitive types, a String is a reference type.
                    }
                    else
                    {
                        sb.Append("?");
                    }
                }
                sb.Append(" " + gc.PrimaryTable + gc.DisplayColumnName + " { get; set; }");
                // AppendStart, Append and this AppendLine together make one generated line: the
                // type, an optional "?", and then the name.
                sb.AppendLine();
            }
            // With no grid choices the Detail class still comes out valid but empty, apart from
            // this note.
            if (GridChoices.Count == 0)
            {
                sb.AppendLine("// There were not cross reference tables otherwise the Display field(s) would display.");
            }

            

            // Only the class-body indent is removed here, so the output keeps the single outer
            // indent added before the class line.
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine();
            return sb.ToString();
        }
    }

}

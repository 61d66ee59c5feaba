/*
 * Reads an EnvDTE code element's source text and strips out its name and any equals signs, leaving
 * roughly the assigned value. Also holds fixed column positions for the choice grid.
 */
using System;
using EnvDTE;
using EnvDTE80;

namespace MVCGenerator
{
    public static class ExtensionHandleHelper
    {
        public static string Value(this CodeElement Expression)
        {
            EditPoint ep = Expression.GetStartPoint(vsCMPart.vsCMPartWholeWithAttributes).CreateEditPoint();
            // The text runs from start to end of the whole element, attributes included. For name
            // "Max" and text "Max = 10" the result is "  10", with the spaces kept.
            string initialValue = ep.GetText(Expression.GetEndPoint(vsCMPart.vsCMPartWholeWithAttributes));
            if (Expression.Name.Length > 0)
            {
                initialValue = initialValue.Replace(Expression.Name, "");
            }
            string myValue = initialValue.Replace("=", "");
            return myValue;
        }
    }
}

/// <summary>
/// The indices run 0 to 7 with no gaps. They are plain mutable statics, so reassigning one changes
/// it for every reader.
/// </summary>
public class GridChoiceCells
{
    public static int FieldNameColumnIndex = 0;
    public static int TypeColumnIndex = 1;
    public static int ShowInMasterViewColumnIndex = 2;
    public static int ShowInDetailViewColumnIndex = 3;
    public static int IsSearchableColumnIndex = 4;

    public static int LinkedTableColumnIndex = 5;
    public static int KeyColumnIndex = 6;
    public static int DisplayColumnIndex = 7;

}

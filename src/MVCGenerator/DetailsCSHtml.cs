/*
 * Builds a Razor "Details" view in the constructor, and ToString returns it. The model is the
 * entity class, or a Models.<class>Detail type when drop-down lists are in use. For each property
 * of the linked entity type it shows a label and a value, and then adds Edit and Back links.
 */
using System;
using System.Collections.Generic;

using EDMXParserV1;

namespace MVCGenerator
{
    public class DetailsCSHtml
    {
        private SpaceStackStringBuilder sb = new SpaceStackStringBuilder();

        public DetailsCSHtml(string NamespaceName, string PropertyClassName,
                            bool UsingDropDownLists, string PropertyClassPrimaryKeyName, EntitySet SelectedEntitySet, List<GridChoice> GridChoices)
        {
// The header of the file
if ( UsingDropDownLists)
{
    // For example, NamespaceName "Shop" and PropertyClassName "Order" give "@model
    // Shop.Models.OrderDetail".
    sb.AppendLine("@model " + NamespaceName + ".Models." + PropertyClassName + "Detail");
}
else
{
    sb.AppendLine("@model " + NamespaceName + "." + PropertyClassName );
}
sb.AppendLine("");
sb.AppendLine("@{");
sb.AddSpace();
sb.AppendLine("ViewBag.Title = \"Details\";");
sb.RemoveSpace();
sb.AppendLine("}");
sb.AppendLine("");
sb.AppendLine("<h2>Details</h2>");
sb.AppendLine("");
sb.AppendLine("<fieldset>");
sb.AddSpace();
sb.AppendLine("<legend>" + PropertyClassName + "</legend>");

foreach (Property p in SelectedEntitySet.EntityTypeLink.Properties )
{
    bool bDropDown = false;
    GridChoice gridChoice = null;
    // The first GridChoice whose ColumnName matches this property is used. A match replaces the
    // raw property with a display value.
    foreach (GridChoice g in GridChoices)
    {
        if (g.ColumnName == p.Name)
        {
            bDropDown = true;
            gridChoice = g;
            break;
        }
    }
    if (bDropDown)
    {
        sb.AppendLine();
        // The displayed member name joins PrimaryTable and DisplayColumnName. For example,
        // "Category" and "Name" give model.CategoryName, so the model must expose a property with
        // that combined name.
        sb.AppendLine("<div class=\"display-label\">@Html.LabelFor( x => x." + gridChoice.PrimaryTable + gridChoice.DisplayColumnName + " )</div>");
        sb.AppendLine("<div class=\"display-field\">@Model." + gridChoice.PrimaryTable + gridChoice.DisplayColumnName + "</div>");
    }
    else
    {
        if (p.IsDateTime())
        {
            sb.AppendLine();
            sb.AppendLine("<div class=\"display-label\">@Html.LabelFor( x => x." + p.Name + " )</div>");
            // DateTime values use the general short date and time pattern "{0:g}".
            sb.AppendLine("<div class=\"display-field\">@String.Format(\"{0:g}\", Model." + p.Name + ")</div>");
        }
        else
        {
            sb.AppendLine();
            sb.AppendLine("<div class=\"display-label\">@Html.LabelFor( x => x." + p.Name + " )</div>");
            sb.AppendLine("<div class=\"display-field\">@Model." + p.Name + "</div>");
        }
    }
}
sb.RemoveSpace();
sb.AppendLine("</fieldset>");
sb.AppendLine("<p>");
sb.AddSpace();
// The Edit link passes the primary key value as the route id.
sb.AppendLine("@Html.ActionLink(\"Edit\", \"Edit\", new { id=Model." + PropertyClassPrimaryKeyName + " }) |");
sb.AppendLine("@Html.ActionLink(\"Back to List\", \"Index\")");
sb.RemoveSpace();
sb.AppendLine("</p>");
        }

        public override string ToString()
        {
            return sb.ToString();
        }
    }
}

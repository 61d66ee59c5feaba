/*
 * Builds a Razor "Delete" confirmation view in the constructor, and ToString returns it. The model
 * is always the entity class itself, with no drop-down variant. The view lists each property of
 * the linked entity type as a label and a value, then adds a form with a Delete button and a link
 * back to the list.
 */
using System;

using MVCGenerator;
using EDMXParserV1;

namespace MVCGenerator
{
    public class DeleteCSHtml
    {
        private SpaceStackStringBuilder sb = new SpaceStackStringBuilder();

        public DeleteCSHtml(string NamespaceName, string PropertyClassName, EntitySet SelectedEntitySet)
        {
// The header of the file
sb.AppendLine("@model " + NamespaceName + "." + PropertyClassName);
sb.AppendLine();
sb.AppendLine("@{");
sb.AddSpace();
sb.AppendLine("ViewBag.Title = \"Delete\";");
sb.RemoveSpace();
sb.AppendLine("}");
sb.AppendLine();
sb.AppendLine("<h2>Delete</h2>");
sb.AppendLine();
sb.AppendLine("<h3>Are you sure you want to delete this?</h3>");
sb.AppendLine("<fieldset>");
sb.AddSpace();
sb.AppendLine("<legend>" + PropertyClassName + "</legend>");
// No property is filtered out here, so keys and fields hidden elsewhere are listed too.
foreach (Property p in SelectedEntitySet.EntityTypeLink.Properties)
{
    if (p.IsDateTime())
    {
        sb.AppendLine();
        sb.AppendLine("<div class=\"display-label\">@Html.LabelFor( x => x." + p.Name + " )</div>");
        // DateTime values go through String.Format with "{0:g}", the general short date and time
        // pattern. Other values are written as they are.
        sb.AppendLine("<div class=\"display-field\">@String.Format(\"{0:g}\", Model." + p.Name + ")</div>");
    }
    else
    {
        sb.AppendLine();
        sb.AppendLine("<div class=\"display-label\">@Html.LabelFor( x => x." + p.Name + " )</div>");
        sb.AppendLine("<div class=\"display-field\">@Model." + p.Name + "</div>");
    }
}
sb.RemoveSpace();
sb.AppendLine("</fieldset>");
// The rest of the file.

sb.AppendLine("@using (Html.BeginForm()) {");
sb.AddSpace();
sb.AppendLine("<p>");
sb.AddSpace();
// The submit button and the back link share one paragraph, separated by a literal "|". The form
// has no fields, so only the submit itself is posted.
sb.AppendLine("<input type=\"submit\" value=\"Delete\" /> |");
sb.AppendLine("@Html.ActionLink(\"Back to List\", \"Index\")");
sb.RemoveSpace();
sb.AppendLine("</p>");
sb.RemoveSpace();
sb.AppendLine("}");

        }

        public override string ToString()
        {
            return sb.ToString();
        }
    }
}

/*
 * Builds a Razor "Edit" view in the constructor, and ToString returns it. Like the Create view, it
 * is a form shell around the _CreateOrEdit partial, and it adds a hidden field for the primary key
 * and a Save button. The model type depends on UsingDropDownLists in the same way as in
 * CreateCSHtml.
 */
using System;

namespace MVCGenerator
{
    public class EditCSHtml
    {
        private SpaceStackStringBuilder sb = new SpaceStackStringBuilder();

        public EditCSHtml(string NamespaceName, string PropertyClassName, string PropertyClassPrimaryKeyName, bool UsingDropDownLists)
        {
            if (UsingDropDownLists)
            {
                sb.AppendLine("@model " + NamespaceName + ".Models." + PropertyClassName + "CreateOrEdit");    
            }
            else{
                sb.AppendLine("@model " + NamespaceName + "." + PropertyClassName );
            }
sb.AppendLine();
sb.AppendLine("@{");

sb.AddSpace();
sb.AppendLine("ViewBag.Title = \"Edit\";");
sb.RemoveSpace();
sb.AppendLine("}");
sb.AppendLine();
sb.AppendLine("<h2>Edit</h2>");
sb.AppendLine("");
sb.AppendLine("@using (Html.BeginForm()) {");
sb.AddSpace();
sb.AppendLine("@Html.ValidationSummary(true)");
sb.AppendLine("<fieldset>");
sb.AddSpace();
sb.AppendLine("<legend>" + PropertyClassName + "</legend>");
sb.AppendLine();
// The _CreateOrEdit partial generated by CreateOrEditcshtml leaves out the entity's first key. The
// key named here is posted back through this hidden field instead, so the save can find the
// record.
sb.AppendLine("@Html.HiddenFor(model => model." + PropertyClassPrimaryKeyName +")");
// The fields come after the hidden key inside the same form, so they are all posted together when
// Save is pressed.
sb.AppendLine("@Html.Partial(\"_CreateOrEdit\", Model)");
sb.AppendLine();
sb.AppendLine("<p>");
sb.AddSpace();
sb.AppendLine("<input type=\"submit\" value=\"Save\" />");
sb.RemoveSpace();
sb.AppendLine("</p>");
sb.RemoveSpace();
sb.AppendLine("</fieldset>");
sb.RemoveSpace();
sb.AppendLine("}");
sb.AppendLine();
sb.AppendLine("<div>");
sb.AddSpace();
sb.AppendLine("@Html.ActionLink(\"Back to List\", \"Index\")");
sb.RemoveSpace();
sb.AppendLine("</div>");
        }

        public override string ToString()
        {
            return sb.ToString();
        }
    }
}

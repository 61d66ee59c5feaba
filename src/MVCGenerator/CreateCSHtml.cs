/*
 * Builds the text of a Razor "Create" view in the constructor, and ToString returns it. The view
 * is only a form shell: the fields come from a _CreateOrEdit partial, and the AddSpace and
 * RemoveSpace calls are paired around each nested block of markup.
 */
using System;

namespace MVCGenerator
{
    public class CreateCSHtml
    {

        private SpaceStackStringBuilder sb = new SpaceStackStringBuilder();

        public CreateCSHtml(string NamespaceName, string PropertyClassName, bool UsingDropDownLists)
        {
            // The flag chooses the model type. For example, NamespaceName "Shop" and
            // PropertyClassName "Order" give "@model Shop.Models.OrderCreateOrEdit" when it is
            // true, and "@model Shop.Order" when it is false.
            if (UsingDropDownLists){
                sb.AppendLine("@model " + NamespaceName + ".Models." + PropertyClassName + "CreateOrEdit");
            }else{
                sb.AppendLine("@model " + NamespaceName + "." + PropertyClassName);
            }
sb.AppendLine();
sb.AppendLine("@{");
sb.AppendLine("    ViewBag.Title = \"Create\";");
sb.AppendLine("}");
sb.AppendLine();
sb.AppendLine("<h2>Create</h2>");
sb.AppendLine("");
sb.AppendLine("@using (Html.BeginForm()) {");
sb.AddSpace();
sb.AppendLine("@Html.ValidationSummary(true)");
sb.AppendLine("<fieldset>");
sb.AddSpace();
sb.AppendLine("<legend>" + PropertyClassName + "</legend>");
sb.AppendLine("");
// The fields come from the shared partial that CreateOrEditcshtml generates, so Create and Edit
// show the same inputs.
sb.AppendLine("@Html.Partial(\"_CreateOrEdit\", Model)");
sb.AppendLine("");
sb.AppendLine("<p>");
sb.AddSpace();
sb.AppendLine("<input type=\"submit\" value=\"Create\" />");
sb.RemoveSpace();
sb.AppendLine("</p>");
sb.RemoveSpace();
sb.AppendLine("</fieldset>");
sb.RemoveSpace();
sb.AppendLine("}");
sb.AppendLine("");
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

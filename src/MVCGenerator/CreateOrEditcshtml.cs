/*
 * Builds the Razor partial that holds the form fields shared by Create and Edit, for the entity
 * type linked from SelectedEntitySet. A first pass over the properties adds a datepicker script
 * once if any property is a DateTime. A second pass emits a label, an input and a validation
 * message for each property, skipping the first key and any property marked "No". A property whose
 * name matches a GridChoice ColumnName becomes a drop-down list; otherwise it becomes a text box,
 * or a plain value when it is marked "View".
 */
using MVCGenerator;
using EDMXParserV1;
using System.Collections.Generic;
using System.Diagnostics;

namespace MVCGenerator
{
    public class CreateOrEditcshtml
    {
        private SpaceStackStringBuilder sb = new SpaceStackStringBuilder();

        public CreateOrEditcshtml(string NamespaceName, List<GridChoice> GridChoices, string PropertyClassName, bool UsingDropDownLists, EntitySet SelectedEntitySet)
        {
            if (UsingDropDownLists)
            {
                sb.AppendLine("@model " + NamespaceName + ".Models." + PropertyClassName + "CreateOrEdit");
            }
            else
            {
                sb.AppendLine("@model " + NamespaceName + "." + PropertyClassName);
            }
            sb.AppendLine();
            sb.AppendLine("@* This partial view defines form fields that will appear when creating and editing entities *@");
            // The break stops the loop at the first DateTime property, so the script appears at
            // most once however many date fields there are. The script binds to the "date" class
            // that the text boxes further down are given.
            foreach (Property p in SelectedEntitySet.EntityTypeLink.Properties)
            {
                if (p.IsDateTime())
                {
                    sb.AppendLine();
                    sb.AppendLine("<script type=\"text/javascript\" language=\"javascript\">");
                    sb.AddSpace();
                    sb.AppendLine("$(document).ready(function () { ");
                    sb.AddSpace();
                    sb.AppendLine();
                    sb.AppendLine("$('.date').datepicker({ ");
                    sb.AddSpace();
                    sb.AppendLine("dateFormat: \"mm/dd/yy\" ");
                    sb.RemoveSpace();
                    sb.AppendLine("});");
                    sb.RemoveSpace();
                    sb.AppendLine("});");
                    sb.RemoveSpace();
                    sb.AppendLine("</script>");
                    break;
                }
            }
            sb.AppendLine();
            foreach (Property p in SelectedEntitySet.EntityTypeLink.Properties)
            {
                // Keys must have at least one entry. Only the first key is left out of the form;
                // with a composite key, the other key properties still get inputs. The
                // Debug.WriteLine writes only to debug output and adds nothing to the view.
                if (p.Name == SelectedEntitySet.EntityTypeLink.Keys[0])
                {
                    Debug.WriteLine(p.Name);
                }
                else
                {
                    // The comparison is exact and case-sensitive, so only the value "No" hides a
                    // property. Any other value, including null, still emits the field.
                    if (p.IsInDetailView == "No")
                    {

                    }
                    else
                    {
                        sb.AppendLine("<div class=\"editor-label\">");
                        sb.AddSpace();
                        sb.AppendLine("@Html.LabelFor(model => model." + p.Name + ")");
                        sb.RemoveSpace();
                        sb.AppendLine("</div>");
                        sb.AppendLine("<div class=\"editor-field\">");
                        sb.AddSpace();
                        // for every property to determine if its being control from a drop down list
                        bool bDropDown = false;
                        // The first GridChoice whose ColumnName matches wins. bDropDown records
                        // whether one matched, so the text-box path below is skipped.
                        foreach (GridChoice g in GridChoices)
                        {
                            if (g.ColumnName == p.Name)
                            {
                                // The call is built in pieces so the disabled and read-only
                                // attributes can be added only when needed. For example, p.Name
                                // "CategoryId" marked "View" gives @Html.DropDownList(
                                // "DDLCategoryId", Model.CategoryId, new { disabled = "disabled",
                                // @readonly = "readonly" }).
                                sb.AppendStart();
                                sb.Append("@Html.DropDownList( \"DDL" + p.Name + "\", Model." + p.Name);
                                if (p.IsInDetailView == "View")
                                {
                                    sb.Append(", new { disabled = \"disabled\", @readonly = \"readonly\" }");
                                }
                                sb.Append(")");
                                sb.AppendLine();
                                bDropDown = true;
                                break;
                            }
                        }
                        // if not then do this
                        if (bDropDown == false)
                        {
                            // A "View" property with no drop-down is shown as its plain value with
                            // no input, so the form does not post it back.
                            if (p.IsInDetailView == "View")
                            {
                                sb.AppendLine("@Model." + p.Name);
                            }
                            else
                            {
                                if (p.IsDateTime())
                                {
                                    // The "date" class is what the datepicker script added above
                                    // selects on.
                                    sb.AppendLine("@Html.TextBoxFor(model => model." + p.Name + ", new { @class=\"date\" })");
                                }
                                else
                                {
                                    sb.AppendLine("@Html.TextBoxFor(model => model." + p.Name + ")");
                                }
                            }
                        }
                        // Every property that was emitted gets a validation message, including
                        // read-only ones.
                        sb.AppendLine("@Html.ValidationMessageFor(model => model." + p.Name + ")");
                        sb.RemoveSpace();
                        sb.AppendLine("</div>");
                        sb.AppendLine("");
                    }
                }
            }
        }

        public override string ToString()
        {
            return sb.ToString();
        }
    }
}

/*
 * Builds, as text, a Razor Index view for one entity: a model directive, a jQuery script block, a
 * search form and a paged, sortable results table. The constructor does all the work in one pass,
 * appending lines to a single builder and bracketing each nested block with AddSpace and
 * RemoveSpace; ToString only returns the text. SearchChoices drive the typed search editors and
 * their scripts, GridChoices turn matching columns into drop-downs and linked display values, and
 * properties flagged IsInMasterView set the table columns. The generated page keeps its sort and
 * paging state in hidden fields, which its scripts set before submitting the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MVCGenerator
{
    public class IndexCSHtml
    {
        /// <summary>
        /// Only the constructor writes to this builder, so the view text is fixed once construction
        /// ends.
        /// </summary>
        private SpaceStackStringBuilder sb = new SpaceStackStringBuilder();

        /// <summary>
        /// Output order is fixed: model line, title block, script, form, results table, then
        /// helpers. SortChoices is used only for its count, which decides whether SortClick and the
        /// sort helpers are written.
        /// </summary>
        public IndexCSHtml(string NamespaceName, List<GridChoice> GridChoices, List<Searchable> SearchChoices,
                                            List<Sortable> SortChoices, string PropertyClassName, string PropertyClassPrimaryKeyName,
                                            EDMXParserV1.EntitySet SelectedEntitySet)
        {

            // For namespace "Shop" and class "Order" this writes "@model Shop.Models.OrderIndex".
            // The same type name is reused in the helper signatures at the end.
            sb.AppendLine("@model " + NamespaceName + ".Models." + PropertyClassName + "Index" );
            sb.AppendLine();
            sb.AppendLine("@{");
            sb.AddSpace();
            sb.AppendLine("ViewBag.Title = \"Index\";");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine("");
            sb.AppendLine("<script type=\"text/javascript\" language=\"javascript\">");
            sb.AddSpace();
            sb.AppendLine("$(document).ready(function () { ");
            sb.AddSpace();
            // The break stops at the first search whose type text contains "DateTime", so the
            // datepicker setup appears once however many date searches exist. It binds every
            // element with class "date".
            foreach (Searchable mySearch in SearchChoices)
            {
                if (mySearch.Property.Type.Contains("DateTime") == true)
                {
                    sb.AppendLine("$('.date').datepicker({ ");
                    sb.AddSpace();
                    sb.AppendLine("dateFormat: \"mm/dd/yy\" ");
                    sb.RemoveSpace();
                    sb.AppendLine("});");
                    break;
                }
            }

            // Bindings go only to searches that Basics.IsNull reports as having no GridChoice and
            // whose type is date-like or numeric. For column "Price", the option list
            // "#PriceSearchOptionResult" calls OnPriceSearchOptionResultChange and the value box
            // "#PriceSearch" calls OnPriceSearchChange.
            foreach (Searchable mySearch in SearchChoices)
            {
                if (Basics.IsNull(mySearch.GridChoice))
                {
                    if (mySearch.Property.Type.Contains("DateTime") == true)
                    {
                        sb.AppendLine();
                        sb.AppendLine("$(\"#" + mySearch.ColumnName + "SearchOptionResult\").change(function () {");
                        sb.AddSpace();
                        sb.AppendLine("On" + mySearch.ColumnName + "SearchOptionResultChange();");
                        sb.RemoveSpace();
                        sb.AppendLine("});");

                        sb.AppendLine();
                        sb.AppendLine("$(\"#" + mySearch.ColumnName + "Search\").change(function () {");
                        sb.AddSpace();
                        sb.AppendLine("On" + mySearch.ColumnName + "SearchChange();");
                        sb.RemoveSpace();
                        sb.AppendLine("});");
                    }

                    if (Basics.IsNumericType(mySearch.Property.Type) == true)
                    {
                        sb.AppendLine();
                        sb.AppendLine("$(\"#" + mySearch.ColumnName + "SearchOptionResult\").change(function () {");
                        sb.AddSpace();
                        sb.AppendLine("On" + mySearch.ColumnName + "SearchOptionResultChange();");
                        sb.RemoveSpace();
                        sb.AppendLine("});");

                        sb.AppendLine();
                        sb.AppendLine("$(\"#" + mySearch.ColumnName + "Search\").change(function () {");
                        sb.AddSpace();
                        sb.AppendLine("On" + mySearch.ColumnName + "SearchChange();");
                        sb.RemoveSpace();
                        sb.AppendLine("});");
                    }
                }
            }
            // to set regular ids
            foreach (Searchable mySearch in SearchChoices)
            {
                // Calling each option handler once on ready makes the second box match the option
                // already selected, such as after a postback that kept a range option.
                if (Basics.IsNull(mySearch.GridChoice))
                {
                    if (mySearch.Property.Type.Contains("DateTime") == true)
                    {
                        sb.AppendLine();
                        sb.AppendLine("On" + mySearch.ColumnName + "SearchOptionResultChange();");
                    }

                    if (Basics.IsNumericType(mySearch.Property.Type) == true)
                    {
                        sb.AppendLine();
                        sb.AppendLine("On" + mySearch.ColumnName + "SearchOptionResultChange();");
                    }
                }
            }
            // Closes the ready handler. The functions written next sit at script level, where the
            // bindings inside it can reach them.
            sb.RemoveSpace();
            sb.AppendLine("});");

            // Each function is written under the same tests as its binding, so no binding names a
            // function that was not emitted.
            foreach (Searchable mySearch in SearchChoices)
            {
                if (Basics.IsNull(mySearch.GridChoice))
                {
                    if (mySearch.Property.Type.Contains("DateTime") == true)
                    {
                        sb.AppendLine();
                        sb.AppendLine("function On" + mySearch.ColumnName + "SearchOptionResultChange() {");
                        sb.AddSpace();
                        // For dates, only the option "Between" shows the second box. The [0] index
                        // needs the div that the form writes, and that div exists only when the
                        // form gave this column the typed editor rather than a grid drop-down.
                        sb.AppendLine("if ($(\"#" + mySearch.ColumnName + "SearchOptionResult\").val() == \"Between\") {");
                        sb.AddSpace();
                        sb.AppendLine("$(\"#div" + mySearch.ColumnName + "SearchBetween\")[0].style.display = '';");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("else");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine("$(\"#div" + mySearch.ColumnName + "SearchBetween\")[0].style.display = 'none';");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.RemoveSpace();
                        sb.AppendLine("}");

                        sb.AppendLine();
                        sb.AppendLine("function On" + mySearch.ColumnName + "SearchChange() ");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        // Typing a value while no option is chosen sets the option to "Equals" for
                        // dates; the numeric version below uses "=". The option values in the
                        // model's list need to match these texts for the choice to take.
                        sb.AppendLine("if ($(\"#" + mySearch.ColumnName + "SearchOptionResult\").val() == \"\" && $(\"#" + mySearch.ColumnName + "Search\").val() != \"\" ) {");
                        sb.AddSpace();
                        sb.AppendLine("$(\"#" + mySearch.ColumnName + "SearchOptionResult\").val(\"Equals\");");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                    }

                    if (Basics.IsNumericType(mySearch.Property.Type) == true)
                    {
                        sb.AppendLine();
                        sb.AppendLine("function On" + mySearch.ColumnName + "SearchOptionResultChange() {");
                        sb.AddSpace();
                        // Numeric searches open the second box for any of four range options. For
                        // example, "Not Between Inclusive" shows it, while "=" leaves it hidden.
                        sb.AppendLine("if ($(\"#" + mySearch.ColumnName + "SearchOptionResult\").val() == \"Between Inclusive\"  || $(\"#" + mySearch.ColumnName + "SearchOptionResult\").val() == \"Between Exclusive\" || $(\"#" + mySearch.ColumnName + "SearchOptionResult\").val() == \"Not Between Exclusive\"  || $(\"#" + mySearch.ColumnName + "SearchOptionResult\").val() == \"Not Between Inclusive\" ) {");
                        sb.AddSpace();
                        sb.AppendLine("$(\"#div" + mySearch.ColumnName + "SearchBetween\")[0].style.display = '';");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("else {");
                        sb.AddSpace();
                        sb.AppendLine("$(\"#div" + mySearch.ColumnName + "SearchBetween\")[0].style.display = 'none';");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.RemoveSpace();
                        sb.AppendLine("}");

                        sb.AppendLine();
                        sb.AppendLine("function On" + mySearch.ColumnName + "SearchChange() ");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine("if ($(\"#" + mySearch.ColumnName + "SearchOptionResult\").val() == \"\" && $(\"#" + mySearch.ColumnName + "Search\").val() != \"\" ) {");
                        sb.AddSpace();
                        sb.AppendLine("$(\"#" + mySearch.ColumnName + "SearchOptionResult\").val(\"=\");");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                    }

                }
            }

            // SortClick is written only when SortChoices has entries. Trace: with hidden
            // SortColumn "Name" and direction "asc", clicking Name sets "desc", and clicking it
            // again sets "asc". Clicking "Date" sets "asc" and column "Date". A direction other
            // than "asc", even empty, flips to "asc".
            if (SortChoices.Count() > 0)
            {
                sb.AppendLine("function SortClick(SortColumn) {");
                sb.AddSpace();


                sb.AppendLine("var CurrentSortColumn = $(\"#SortColumn\").val();");
                sb.AppendLine("var CurrentSortDirection = $(\"#SortDirection\").val();");
                sb.AppendLine();
                sb.AppendLine("if (CurrentSortColumn == SortColumn) {");
                sb.AddSpace();
                sb.AppendLine();
                sb.AppendLine("// the CurrentSortColumn is the same so flip the sort direction.");
                sb.AppendLine();
                sb.AppendLine("if (CurrentSortDirection == 'asc') {");
                sb.AddSpace();
                sb.AppendLine("$(\"#SortDirection\").val('desc');");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.AppendLine("else");
                sb.AppendLine("{");
                sb.AddSpace();
                sb.AppendLine("$(\"#SortDirection\").val('asc');");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.AppendLine("else");
                sb.AppendLine("{");
                sb.AddSpace();
                sb.AppendLine("// its a new sort column so initialize to asc.");
                sb.AppendLine("$(\"#SortDirection\").val('asc');");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.AppendLine();
                sb.AppendLine("// Keep the new sort column.d");
                sb.AppendLine("$(\"#SortColumn\").val(SortColumn);");
                sb.AppendLine();
                // Submitting sends every hidden field and search input together, so a sort click
                // also posts the current search values.
                sb.AppendLine("$(\"form\").submit();");

                sb.RemoveSpace();
                sb.AppendLine("}");
            }

            sb.AppendLine();
            // The four paging functions are always written. Each one only writes "First", "Last",
            // "Next" or "Previous" into the hidden PagingAction field and submits the form.
            sb.AppendLine("function FirstClick() {");
            sb.AddSpace();
            sb.AppendLine("$(\"#PagingAction\").val(\"First\");");
            sb.AppendLine("$(\"form\").submit();");
            sb.RemoveSpace();
            sb.AppendLine("}");

            sb.AppendLine();
            sb.AppendLine("function LastClick() {");
            sb.AddSpace();
            sb.AppendLine("$(\"#PagingAction\").val(\"Last\");");
            sb.AppendLine("$(\"form\").submit();");
            sb.RemoveSpace();
            sb.AppendLine("}");

            sb.AppendLine();
            sb.AppendLine("function NextClick() {");
            sb.AddSpace();
            sb.AppendLine("$(\"#PagingAction\").val(\"Next\");");
            sb.AppendLine("$(\"form\").submit();");
            sb.RemoveSpace();
            sb.AppendLine("}");

            sb.AppendLine();
            sb.AppendLine("function PreviousClick() {");
            sb.AddSpace();
            sb.AppendLine("$(\"#PagingAction\").val(\"Previous\");");
            sb.AppendLine("$(\"form\").submit();");
            sb.RemoveSpace();
            sb.AppendLine("}");

            // Drops the indent opened at the start of the script, before the closing tag.
            sb.RemoveSpace();
            sb.AppendLine("</script>");
            sb.AppendLine();
            sb.AppendLine("<h2>Index</h2>");
            sb.AppendLine();
            // The hidden fields carry sort, paging and count values through each post. The scripts
            // above read and write SortColumn, SortDirection and PagingAction by these
            // property-name ids, so renaming one side breaks the other.
            sb.AppendLine("@using (Html.BeginForm()) {");
            sb.AddSpace();
            sb.AppendLine("@Html.ValidationSummary(true)");
            sb.AppendLine("@Html.HiddenFor(x => x.SortColumn)");
            sb.AppendLine("@Html.HiddenFor(x => x.SortDirection)");
            sb.AppendLine("@Html.HiddenFor(x => x.CurrentPage)");
            sb.AppendLine("@Html.HiddenFor(x => x.RecordCount)");
            sb.AppendLine("@Html.HiddenFor(x => x.RecordsPerPage)");
            sb.AppendLine("@Html.HiddenFor(x => x.PagingAction )");
            // With no search choices, only the hidden fields go inside the form, though the form's
            // closing brace is still written below.
            if (SearchChoices.Count > 0)
            {
                sb.AppendLine("<table width=\"80%\">");
                sb.AddSpace();
                sb.AppendLine("<tr>");
                sb.AddSpace();
                sb.AppendLine("<td></td>");
                sb.AppendLine("<td></td>");
                sb.RemoveSpace();
                sb.AppendLine("</tr>");
                foreach (Searchable mySearch in SearchChoices)
                {
                    sb.AppendLine("<tr>");
                    sb.AddSpace();
                    bool IsGridChoice = false;
                    // A search whose column has a grid choice becomes a single drop-down of linked
                    // values. IsGridChoice then keeps the typed editors below from also being
                    // emitted for it.
                    foreach (GridChoice myGrid in GridChoices)
                    {
                        // There is no break here, so two GridChoices with the same ColumnName each
                        // write a label and drop-down into the row.
                        if (mySearch.ColumnName == myGrid.ColumnName)
                        {
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("@Html.LabelFor( model => model." + mySearch.ColumnName + "SearchOption)");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            // Naming the drop-down ColumnName plus "Search" posts the chosen
                            // linked value as the search value itself. String.Empty adds a blank
                            // first entry.
                            sb.AppendLine("@Html.DropDownList(\"" + mySearch.ColumnName + "Search\", Model." + mySearch.ColumnName + "SearchOption, String.Empty )");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                            IsGridChoice = true;
                        }
                    }

                    if (IsGridChoice == false)
                    {
                        // Type tests run in this order: date, numeric, Boolean, then a plain
                        // editor. A type text containing "DateTime" therefore never reaches the
                        // numeric check.
                        if (mySearch.Property.Type.Contains("DateTime") == true)
                        {
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("@Html.LabelFor( model => model." + mySearch.ColumnName + "SearchOption)");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("<div style=\"float:left\">");
                            sb.AddSpace();
                            sb.AppendLine("@Html.DropDownList(\"" + mySearch.ColumnName + "SearchOptionResult\", Model." + mySearch.ColumnName + "SearchOption)");
                            // The "date" class ties this box to the datepicker setup in the
                            // script. That setup is written only when some search type contains
                            // "DateTime", which holds whenever this branch runs.
                            sb.AppendLine("@Html.TextBoxFor(model => model." + mySearch.ColumnName + "Search, new { @class=\"date\" })");
                            sb.AppendLine("@Html.ValidationMessageFor(model => model." + mySearch.ColumnName + "Search)");
                            sb.RemoveSpace();
                            sb.AppendLine("</div>");
                            // The option handler shows or hides this div by its id. It starts
                            // hidden and holds the SearchBetween box for the second value.
                            sb.AppendLine("<div id=\"div" + mySearch.ColumnName + "SearchBetween\" style=\"display:none\"> and ");
                            sb.AddSpace();
                            sb.AppendLine("@Html.TextBoxFor(model => model." + mySearch.ColumnName + "SearchBetween, new { @class=\"date\" })");
                            sb.AppendLine("@Html.ValidationMessageFor(model => model." + mySearch.ColumnName + "SearchBetween)");
                            sb.RemoveSpace();
                            sb.AppendLine("</div>");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                        }
                        else if (Basics.IsNumericType(mySearch.Property.Type) == true)
                        {
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("@Html.LabelFor( model => model." + mySearch.ColumnName + "SearchOption)");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("<div style=\"float:left\">");
                            sb.AddSpace();
                            sb.AppendLine("@Html.DropDownList(\"" + mySearch.ColumnName + "SearchOptionResult\", Model." + mySearch.ColumnName + "SearchOption)");
                            sb.AppendLine("@Html.TextBoxFor(model => model." + mySearch.ColumnName + "Search)");
                            sb.AppendLine("@Html.ValidationMessageFor(model => model." + mySearch.ColumnName + "Search)");
                            sb.RemoveSpace();
                            sb.AppendLine("</div>");
                            sb.AppendLine("<div id=\"div" + mySearch.ColumnName + "SearchBetween\" style=\"display:none\"> and ");
                            sb.AddSpace();
                            sb.AppendLine("@Html.TextBoxFor(model => model." + mySearch.ColumnName + "SearchBetween)");
                            sb.AppendLine("@Html.ValidationMessageFor(model => model." + mySearch.ColumnName + "SearchBetween)");
                            sb.RemoveSpace();
                            sb.AppendLine("</div>");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                        }
                        else if (mySearch.Property.Type.Contains("Boolean") == true)
                        {
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("@Html.LabelFor( model => model." + mySearch.ColumnName + "SearchOption)");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            // Booleans get a drop-down over the model's option list, posted
                            // directly as the search value. Unlike the grid drop-down, it has no
                            // blank entry.
                            sb.AppendLine("@Html.DropDownList(\"" + mySearch.ColumnName + "Search\", Model." + mySearch.ColumnName + "SearchOption)");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                        }
                        else
                        {
                            // Any other type labels the Search property itself rather than
                            // SearchOption and uses its default editor.
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("@Html.LabelFor( model => model." + mySearch.ColumnName + "Search)");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("@Html.EditorFor(model => model." + mySearch.ColumnName + "Search)");
                            sb.AppendLine("@Html.ValidationMessageFor(model => model." + mySearch.ColumnName + "Search)");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                        }
                    }
                    sb.RemoveSpace();
                    sb.AppendLine("</tr>");
                }
                sb.RemoveSpace();
                sb.AppendLine("</table>");

                sb.AppendLine("<br />");
                sb.AppendLine("<input type=\"submit\" value=\"Search\" />");
            }
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine("<p>");
            sb.AddSpace();
            sb.AppendLine("@Html.ActionLink(\"Create New\", \"Create\")");
            sb.RemoveSpace();
            sb.AppendLine("</p>");
            sb.AppendLine("Records Found - @Model.RecordCount<br />");
            sb.AppendLine("<table>");
            sb.AddSpace();
            sb.AppendLine("<tr>");
            sb.AddSpace();
            // The empty header sits above the Edit, Details and Delete links written first in each
            // row.
            sb.AppendLine("<th></th>");

            // Headers follow the entity's property order, filtered by IsInMasterView; the row loop
            // below uses the same filter and order, so cells line up. A property with Sortable set
            // calls DisplayColumnHeader, which is defined only when SortChoices has entries, so
            // the two need to agree.
            foreach (EDMXParserV1.Property myProperty in SelectedEntitySet.EntityTypeLink.Properties)
            {
                
                if (myProperty.IsInMasterView == true )
                {
                    sb.AppendLine("<th>");
                    sb.AddSpace();
                    if ( Basics.IsNull(myProperty.Sortable))
                    {
                        sb.AppendLine( myProperty.Name );
                    }
                    else
                    { 
                         sb.AppendLine("@DisplayColumnHeader(\"" + myProperty.Name + "\", Model)");
                    }
                    sb.RemoveSpace();
                    sb.AppendLine("</th>");
                }
            }
            sb.AppendLine("</tr>");
            sb.RemoveSpace();
            sb.AppendLine();

            // For class "Order" the rows come from Model.OrderDetails. Each row's links pass the
            // member named by PropertyClassPrimaryKeyName as the route id.
            sb.AppendLine("@foreach (var item in Model." + PropertyClassName + "Details) {");
            sb.AddSpace();
            sb.AppendLine("<tr>");
            sb.AddSpace();
            sb.AppendLine("<td>");
            sb.AddSpace();
            sb.AppendLine("@Html.ActionLink(\"Edit\", \"Edit\", new { id=item." + PropertyClassPrimaryKeyName + " }) |");
            sb.AppendLine("@Html.ActionLink(\"Details\", \"Details\", new { id=item." + PropertyClassPrimaryKeyName + " }) |");
            sb.AppendLine("@Html.ActionLink(\"Delete\", \"Delete\", new { id=item." + PropertyClassPrimaryKeyName + " })");
            sb.RemoveSpace();
            sb.AppendLine("</td>");

            foreach (EDMXParserV1.Property myProperty in SelectedEntitySet.EntityTypeLink.Properties)
            {
                if (myProperty.IsInMasterView == true)
                {
                    bool IsGridChoice = false;


                    foreach (GridChoice myGrid in GridChoices)
                    {
                        // This loop breaks on the first match, so each property gets exactly one
                        // cell even if GridChoices repeats a name.
                        if (myGrid.ColumnName == myProperty.Name)
                        {
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            // The cell shows the linked value through a member named PrimaryTable
                            // plus DisplayColumnName, which the row type needs to have.
                            sb.AppendLine("@item." + myGrid.PrimaryTable + myGrid.DisplayColumnName);
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                            IsGridChoice = true;
                            break;
                        }
                    }
                    if (IsGridChoice == false)
                    {
                        if (myProperty.IsDateTime())
                        {
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            // Dates use the standard "g" format string: short date with short
                            // time, in the current culture.
                            sb.AppendLine("@String.Format(\"{0:g}\", item." + myProperty.Name + ")");
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                        }
                        else
                        {
                            sb.AppendLine("<td>");
                            sb.AddSpace();
                            sb.AppendLine("@item." + myProperty.Name);
                            sb.RemoveSpace();
                            sb.AppendLine("</td>");
                        }
                    }
                }
            }
            sb.RemoveSpace();
            sb.AppendLine("</tr>");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine();

            sb.RemoveSpace();
            sb.AppendLine("</table>");
            // DisplayPaging is called and defined unconditionally, unlike the sort helpers.
            sb.AppendLine("@DisplayPaging(Model)");

            if (SortChoices.Count() > 0)
            {
                // Both sort helpers take the model type built from NamespaceName and
                // PropertyClassName, the same type as the @model line.
                sb.AppendLine("@helper DisplayColumnHeader( String ColumnName, " + NamespaceName + ".Models." + PropertyClassName + "Index Model )");
                sb.AppendLine("{");
                sb.AddSpace();
                // The header passes the property name to SortClick, which compares it with the
                // hidden SortColumn, so the sort value is a property name. ShowSortArrow adds an
                // arrow only on the current sort column.
                sb.AppendLine("<div style=\"cursor:pointer\" onclick=\"SortClick('@ColumnName');\">@ColumnName @ShowSortArrow(ColumnName, Model.SortColumn, Model.SortDirection)</div>    ");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.AppendLine();

                sb.AppendLine("@helper ShowSortArrow(string ColumnToCheck, String CurrentSortColumn, String CurrentDirection)");
                sb.AppendLine("{");
                sb.AddSpace();
                sb.AppendLine("if (ColumnToCheck == CurrentSortColumn)");
                sb.AppendLine("{");
                sb.AddSpace();
                // Direction "asc" gives the first arrow; any other value, including empty, gives
                // the second.
                sb.AppendLine("if (CurrentDirection == \"asc\")");
                sb.AppendLine("{ ");
                sb.AddSpace();
                // &#9650 is an up arrow for asc and &#9660 a down arrow for desc.
                sb.AppendLine("<span>&#9650</span>");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.AppendLine("else");
                sb.AppendLine("{");
                sb.AddSpace();
                sb.AppendLine("<span>&#9660</span>");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.AppendLine("else");
                sb.AppendLine("{");
                sb.AddSpace();
                sb.AppendLine("// columns that do not have a sort");
                sb.AppendLine("//do nothing");
                sb.RemoveSpace();
                sb.AppendLine("}");
                sb.RemoveSpace();
                sb.AppendLine("}");
            }
            sb.AppendLine();
            sb.AppendLine("@helper DisplayPaging(" + NamespaceName + ".Models." + PropertyClassName + "Index Model )");
            sb.AppendLine("{");
            sb.AddSpace();
            // A TotalPages of 0 suppresses the whole paging block.
            sb.AppendLine("if (@Model.TotalPages != 0)");
            sb.AppendLine("{");
            sb.AddSpace();
            sb.AppendLine("<div>");
            sb.AddSpace();
            sb.AppendLine("Page @Model.CurrentPage of @Model.TotalPages - ");        
            // On page 1, or with no records, First and Previous are plain text; otherwise they are
            // clickable spans calling the paging functions. With CurrentPage 3 of 3, First and
            // Previous are links and Next and Last are text.
            sb.AppendLine("@if (Model.CurrentPage == 1 || Model.RecordCount == 0 )");
            sb.AppendLine("{");
            sb.AddSpace();
            sb.AppendLine("<span><< First</span>");
            sb.AppendLine("<span>< Previous</span> ");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine("else");
            sb.AppendLine("{ ");
            sb.AddSpace();
            sb.AppendLine("<span style=\"background-color: Transparent;text-decoration: underline;color: blue;cursor: pointer;border:0\" onclick=\"FirstClick()\"><< First</span>");
            sb.AppendLine("<span style=\"background-color: Transparent;text-decoration: underline;color: blue;cursor: pointer;border:0\" onclick=\"PreviousClick()\">< Previous</span> ");
            sb.RemoveSpace();
            sb.AppendLine("}");                
            // A literal asterisk separates the two pairs of paging controls on the page.
            sb.AppendLine("*");
            sb.AppendLine("@if (Model.TotalPages == Model.CurrentPage || Model.RecordCount == 0 )");
            sb.AppendLine("{");
            sb.AddSpace();
            sb.AppendLine("<span>Next ></span> ");                            
            sb.AppendLine("<span>Last >></span>");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine("else");
            sb.AppendLine("{ ");
            sb.AddSpace();
            sb.AppendLine("<span style=\"background-color: Transparent;text-decoration: underline;color: blue;cursor: pointer;border:0\" onclick=\"NextClick()\">Next ></span> ");                            
            sb.AppendLine("<span style=\"background-color: Transparent;text-decoration: underline;color: blue;cursor: pointer;border:0\" onclick=\"LastClick()\">Last >></span>");
            sb.RemoveSpace();
            sb.AppendLine("}");

            // These three closes end the div, the TotalPages test and the helper, in that order.
            sb.RemoveSpace();
            sb.AppendLine("</div>");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Returns the text built by the constructor. Repeated calls give the same text, since
        /// nothing else appends to the builder.
        /// </summary>
        public override string ToString()
        {
            return sb.ToString();
        }
    }
}

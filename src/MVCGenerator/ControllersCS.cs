/*
 * Builds, as one string, the C# source of an ASP.NET MVC controller for a single entity set. The
 * constructor copies its settings into fields and then writes the usings, the namespace, the class
 * header and a context field. It then calls each Add…Method in a fixed order, and each one appends
 * one generated member to the shared builder `sb`. The generated members call one another by name:
 * Index calls the AddXFilter, ConfigureSorting, ConfigurePaging and GetXDetailFrom helpers, so
 * their name patterns must stay in step. ToString returns the finished text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using EDMXParserV1;

namespace MVCGenerator
{
    /// <summary>
    /// All generation happens in the constructor, so an instance is ready to read through ToString
    /// as soon as it is built. Building a second controller means creating a new instance.
    /// </summary>
    public class ControllersCS
    {
        /// <summary>
        /// Shared output buffer that every Add… method writes into. Blocks are bracketed with
        /// AddSpace/RemoveSpace pairs. A line built in pieces starts with AppendStart, continues
        /// with Append and is ended by the next AppendLine. The constructor replaces this buffer
        /// before writing, so output always starts empty.
        /// </summary>
        private SpaceStackStringBuilder sb      = new SpaceStackStringBuilder();

        /// <summary>
        /// Root namespace of the target project. The generated file imports it and its .Models
        /// child, and places the controller in its .Controllers child.
        /// </summary>
        private string NamespaceName            = "";

        /// <summary>
        /// Columns that point at a linked table. Each entry's PrimaryTable, PrimaryKey and
        /// DisplayColumnName drive the Include calls, the select lists, the sort expressions and
        /// the flattened detail columns. The constructor and the Add… methods iterate this list
        /// without a null check, so it must be a list, even if empty.
        /// </summary>
        List<GridChoice> GridChoices            = null;
        /// <summary>
        /// Columns the user can filter on. Each entry yields one AddXFilter method, one call in the
        /// POST Index and one dropdown assignment. Like GridChoices, it must not be null.
        /// </summary>
        List<Searchable> SearchChoices          = null;
        /// <summary>
        /// Columns offered for sorting. Each entry becomes one case in the generated
        /// ConfigureSorting, and the first entry is also the default case.
        /// </summary>
        List<Sortable>   SortChoices            = null;

        /// <summary>
        /// Name of the entity set property on the context. It is reused as the controller name
        /// prefix, as `db.&lt;name&gt;`, and as the name of the local IQueryable variable that the
        /// generated methods reassign step by step.
        /// </summary>
        private string EntityPropertyName           = "";
        /// <summary>
        /// Entity class name. It is also the prefix of the view-model types the generated code
        /// expects: &lt;name&gt;Index, &lt;name&gt;Detail and &lt;name&gt;CreateOrEdit.
        /// </summary>
        private string PropertyClassName            = "";
        /// <summary>
        /// Local and parameter name used for a single entity instance in the Details, Edit, Create
        /// and Delete actions.
        /// </summary>
        private string PropertyClassNameVariable    = "";
        /// <summary>
        /// Key property name and its C# type. Together they form the `id`/`ID` action parameter and
        /// the `Single(o =&gt; o.Key == id)` lookups.
        /// </summary>
        private string PropertyClassPrimaryKeyName  = "";
        private string PropertyClassPrimaryKeyType  = "";
        /// <summary>
        /// When true, Create, Edit and Details work through the &lt;name&gt;CreateOrEdit and
        /// &lt;name&gt;Detail view models with select lists. When false, they bind the entity class
        /// directly.
        /// </summary>
        private bool   UsingDropDownLists           = false;

        /// <summary>
        /// Entity set being scaffolded. Its EntityTypeLink supplies the Properties copied field by
        /// field, the NavigationProperties searched for select lists, and the Keys used by Details.
        /// </summary>
        private EntitySet SelectedEntitySet     = null;
        /// <summary>
        /// Parsed model. It supplies the context class name and the full list of entity sets that
        /// select lists are matched against.
        /// </summary>
        private Edmx SelectedEDMX               = null;


        /// <summary>
        /// Every Add… call below reads the fields rather than the parameters, so all fields must be
        /// assigned first. The order of the calls only sets the order of members in the output. C#
        /// members may reference each other regardless of declaration order, so moving a call
        /// changes layout, not behavior.
        /// </summary>
        public ControllersCS( string InNamespaceName, List<GridChoice> InGridChoices, List<Searchable> InSearchChoices, List<Sortable> InSortChoices ,
                              string InEntityPropertyName, string InPropertyClassName, string InPropertyClassNameVariable,
                              string InPropertyClassPrimaryKeyName, string InPropertyClassPrimaryKeyType, bool InUsingDropDownLists,
                              EntitySet InSelectedEntitySet , Edmx InSelectedEDMX)
        {
            // These assignments must come before any generation step, because every helper reads
            // the fields.
            NamespaceName      = InNamespaceName;
            GridChoices        = InGridChoices;
            SearchChoices      = InSearchChoices;
            SortChoices        = InSortChoices;

            EntityPropertyName          = InEntityPropertyName;
            PropertyClassName           = InPropertyClassName;
            PropertyClassNameVariable   = InPropertyClassNameVariable;
            PropertyClassPrimaryKeyName = InPropertyClassPrimaryKeyName;
            PropertyClassPrimaryKeyType = InPropertyClassPrimaryKeyType;
            UsingDropDownLists          = InUsingDropDownLists;

            SelectedEntitySet  = InSelectedEntitySet ;
            SelectedEDMX       = InSelectedEDMX      ;

            //Initialize the string builder.
            sb = new SpaceStackStringBuilder();

            //Generate Using System
            sb.AppendLine("using System;");
            // System.Data provides EntityState and UpdateException, and System.Data.Objects
            // provides EntityFunctions.TruncateTime. Both are used by the emitted Edit, Create and
            // date-filter code.
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine("using System.Data;");
            sb.AppendLine("using System.Data.Objects;");
            // System.Data.Entity supplies the lambda form of Include that is emitted for each
            // linked table.
            sb.AppendLine("using System.Data.Entity;");
            sb.AppendLine("using System.Linq;");
            sb.AppendLine("using System.Web;");
            sb.AppendLine("using System.Web.Mvc;");

            //Generate Using Namespace
            sb.AppendLine("using " + this.NamespaceName + ";");
            // The Index, Detail and CreateOrEdit view-model types have no other import in the
            // generated file, so they must resolve through one of these two namespaces.
            sb.AppendLine("using " + this.NamespaceName + ".Models;");

            // Blank separator between the usings and the namespace.
            sb.AppendLine("");

            //Generate Namespace
            sb.AppendLine("namespace " + NamespaceName + ".Controllers");
            // The namespace brace is followed by AddSpace, which is matched by the final
            // RemoveSpace before the closing brace.
            sb.AppendLine("{");
            sb.AddSpace();

            //Add the public class
            sb.AppendLine("public class " + EntityPropertyName + "Controller : Controller");
            // The AddSpace for the class body comes after the context name is read. It is balanced
            // by the first of the two closing RemoveSpace calls.
            sb.AppendLine("{");

                    // The conceptual entity container name from the mapping section is used as the
                    // context class name. The generated controller creates one instance as its
                    // `db` field, and the generated Dispose releases it.
                    string ContextName = SelectedEDMX.Runtime.Mappings.Mapping.EntityContainerMapping.CdmEntityContainer;
                    sb.AddSpace();
                    // Every generated action reads and writes through this single `db` field.
                    sb.AppendLine("private " + ContextName + " db = new "+ ContextName+"();");
                
                    //Add GET Index method
                    AddGetIndexMethod();

                    //Add HTTPPost Index method
                    AddIndexPostMethod();

                    //Add a filter method for each searchable column
                    foreach (Searchable SearchItem in SearchChoices)
                    {
                        // Each filter method is named `Add<Column>Filter`, which is exactly the
                        // name the POST Index emits a call to. Renaming one side without the other
                        // breaks the generated controller.
                        AddClassFilterMethod(SearchItem);
                    }

                    //Add Configure Sorting Method
                    AddConfigureSortingMethod();

                    //Add Configure Paging Method
                    AddConfigurePagingMethod( EntityPropertyName, PropertyClassName );

                    //Add GetNumberOfPagesToSkip
                    AddGetNumberOfPagesToSkipMethod( PropertyClassName );

                    //Add GetLastPage
                    AddGetLastPageMethod( PropertyClassName );

                    //Add Get Detail From Entity
                    AddGetClassDetailFromEntityMethod();

                    //Add GetDateDropDownListOptions
                    AddGetDateDropDownListOptionsMethod();

                    //Add GetNumericalDropDownListOptions
                    AddGetNumericalDropDownListOptionsMethod();

                    //Add GetBooleanDropDownListOptions
                    AddGetBooleanDropDownListOptionsMethod();

                    //Add Detail method
                    AddDetailsMethod();

                    //Add Create Get method
                    AddCreateGetMethod();

                    //Add Create Post method
                    AddCreatePostMethod();

                    //Add Get Edit
                    AddEditGetMethod();

                    //Add Edit Post 
                    AddEditPostMethod();

                    //Add Get Delete
                    AddDeleteGetMethod();

                    //Add Delete Post method.
                    AddDeletePostMethod();

                    //Add Dispose
                    AddDisposeMethod();
                

            // Closes the class body, then the namespace, balancing the two earlier AddSpace calls.
            sb.RemoveSpace();
            sb.AppendLine("}");

            sb.RemoveSpace();
            sb.AppendLine("}");

        }

        /// <summary>
        /// Emits the GET Index action. It builds the base query with includes, counts all rows,
        /// applies the default sort and page one, runs the detail projection and fills the search
        /// dropdowns. No filters are applied, because no search input exists on first load.
        /// </summary>
        private void AddGetIndexMethod()
        {
            sb.AppendLine();
            sb.AppendLine( "//");
            sb.AppendLine( "// GET: /" + EntityPropertyName + "/");
            sb.AppendLine();
            sb.AppendLine("public ViewResult Index()");
            sb.AppendLine("{");
            sb.AddSpace();

            // This declares the local query variable named after EntityPropertyName, which every
            // later emitted line reassigns.
            GetIndexBaseQuery();

            // Only when linked columns exist does the action also emit a detail projection of the
            // unsorted, unpaged query.
            if (GridChoices.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("// Get the Query for the Details it doesn't execute it yet");
                sb.AppendLine("var " + PropertyClassName + "Details = Get" + PropertyClassName + "DetailFrom" + EntityPropertyName + "(" + EntityPropertyName + ");");
            }

            sb.AppendLine();

            sb.AppendLine(PropertyClassName + "Index " + PropertyClassName + "Index = new " + PropertyClassName + "Index();");
            sb.AppendLine();

            sb.AppendLine("// Set the number of Records per page that will be displayed.");
            // The generated GetLastPage divides by RecordsPerPage, so this value must stay above
            // zero. With 10 per page and 25 rows there are 3 pages.
            sb.AppendLine(PropertyClassName + "Index.RecordsPerPage = 10;");

            sb.AppendLine();

            sb.AppendLine("// Set the page number to the first page when going to the page for the first time.");
            // On first load the page is forced to 1. ConfigurePaging then keeps it at 1 and skips
            // nothing, unless PagingAction matches one of its cases.
            sb.AppendLine(PropertyClassName + "Index.CurrentPage = 1;");

            sb.AppendLine();

            sb.AppendLine("// Run the Query the maximum number of records available.");
            sb.AppendLine("// This executes a database action");
            // The count is taken before sorting and paging so it reflects the whole set.
            // ConfigurePaging counts the same query again.
            sb.AppendLine(PropertyClassName + "Index.RecordCount = " + EntityPropertyName + ".Count();");

            sb.AppendLine();

            sb.AppendLine("// Configures the database sort order Order by settings of the query being built");
            // The sorting call is emitted unconditionally here. This is valid even with no
            // sortables, because the generated ConfigureSorting then has only a default case that
            // breaks and returns the query unsorted.
            sb.AppendLine(EntityPropertyName + " = ConfigureSorting(" + PropertyClassName + "Index, " + EntityPropertyName + ");");

            sb.AppendLine();

            sb.AppendLine("// Configures the Paging by settings of the query being built");
            // Sorting must be applied before paging, so each page is cut from an ordered sequence.
            // LINQ to Entities requires an OrderBy before Skip.
            sb.AppendLine(EntityPropertyName + " = ConfigurePaging(" + PropertyClassName + "Index, " + EntityPropertyName + ");");

            sb.AppendLine();

            sb.AppendLine("// Get the Details from the database with the query + sorting + paging");
            sb.AppendLine("// This exectues a database action");
            // This is the point where the sorted, paged query is projected and run.
            sb.AppendLine(PropertyClassName + "Index." + PropertyClassName + "Details = Get" + PropertyClassName + "DetailFrom" + EntityPropertyName + "(" + EntityPropertyName + ");");

            // Each searchable column gets a dropdown. A linked column gets a select list of its
            // linked table with nothing preselected, because the default argument is an empty
            // string. Other columns get an operator list chosen by type, and a column of any other
            // type gets no SearchOption assignment.
            foreach (Searchable SearchItem in SearchChoices)
            {
                bool AddedDropDown = false;

                if (!Basics.IsNull(SearchItem.GridChoice))
                {
                    sb.AppendLine();
                    sb.AppendLine("// populate the dropdown for the " + SearchItem.ColumnName + " column");
                    sb.AppendStart();
                    sb.Append(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = new ");
                    // GetSelectListFromGridChoice returns the text after `new`, ending in `);`.
                    // That is why the line is closed with a bare AppendLine.
                    sb.Append(GetSelectListFromGridChoice(SelectedEDMX, SearchItem.GridChoice, "", SelectedEntitySet));
                    sb.AppendLine();
                    AddedDropDown = true;
                }

                if (!AddedDropDown)
                {
                    // The check uses Contains rather than equality, so any type name that includes
                    // "DateTime" gets the date operators.
                    if (SearchItem.Property.Type.Contains("DateTime"))
                    {
                        sb.AppendLine("");
                        sb.AppendLine("// The type of search to perform using date options");
                        sb.AppendLine(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = GetDateDropDownListOptions();");
                    }

                    // A type that passes IsNumericType gets the numeric operators. The Boolean
                    // test is tried only when the numeric test fails.
                    if (Basics.IsNumericType(SearchItem.Property.Type))
                    {
                        sb.AppendLine("");
                        sb.AppendLine("// The type of search to perform using numerical options");
                        sb.AppendLine(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = GetNumericalDropDownListOptions();");
                    }
                    else if (SearchItem.Property.Type.Contains("Boolean"))
                    {
                        sb.AppendLine("");
                        sb.AppendLine("// The type of search to perform using boolean dropdown options");
                        sb.AppendLine(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = GetBooleanDropDownListOptions();");
                    }
                }
            }

            sb.AppendLine();

            // The view receives the populated Index model, including the count, the page and the
            // dropdowns.
            sb.AppendLine("return View(" + PropertyClassName + "Index);");

            sb.RemoveSpace();
            sb.AppendLine("}");

        }

        /// <summary>
        /// Emits the POST delete. ActionName("Delete") routes it to the same URL as the GET Delete.
        /// A different C# name is needed because both actions take the same single key parameter.
        /// Single throws if no row, or more than one row, has the key.
        /// </summary>
        private void AddDeletePostMethod()
        {
            sb.AppendLine();

            sb.AppendLine("//");
            sb.AppendLine("// POST:  /" + EntityPropertyName + "/Delete/5");
            sb.AppendLine();

            sb.AppendLine("[HttpPost, ActionName(\"Delete\")]");
            sb.AppendLine("public ActionResult DeleteConfirmed(" + PropertyClassPrimaryKeyType + " id)");
            sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine(PropertyClassName + " " + PropertyClassNameVariable + " = db." + EntityPropertyName + ".Single(o => o." + PropertyClassPrimaryKeyName + " == id);");
                // DeleteObject marks the entity for removal, and SaveChanges issues the delete.
                // The action then redirects to Index so a refresh does not repost.
                sb.AppendLine("db." + EntityPropertyName + ".DeleteObject(" + PropertyClassNameVariable + ");");
                sb.AppendLine("db.SaveChanges();");
                sb.AppendLine("return RedirectToAction(\"Index\");");

            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Emits the GET Delete action. It loads the row by key and renders it for confirmation. A
        /// missing key makes Single throw.
        /// </summary>
        private void AddDeleteGetMethod()
        {
            sb.AppendLine();

            sb.AppendLine("//");
            sb.AppendLine("// GET:  /" + EntityPropertyName + "/Delete/5");
            sb.AppendLine();

            sb.AppendLine("public ActionResult Delete(" + PropertyClassPrimaryKeyType + " id)");
            sb.AppendLine("{");
                sb.AddSpace();
                sb.AppendLine(PropertyClassName + " " + PropertyClassNameVariable + " = db." + EntityPropertyName + ".Single(o => o." + PropertyClassPrimaryKeyName + " == id);");
                sb.AppendLine("return View(" + PropertyClassNameVariable + ");");
            sb.RemoveSpace();
            sb.AppendLine("}");

        }

        /// <summary>
        /// Emits the POST Edit action. In dropdown mode the form binds to &lt;name&gt;CreateOrEdit,
        /// whose plain column properties hold select lists and whose DDL-prefixed properties hold
        /// the chosen key. Otherwise the form binds straight to the entity.
        /// </summary>
        private void AddEditPostMethod()
        {
            sb.AppendLine();

            sb.AppendLine("//");
            sb.AppendLine("// POST:  /" + EntityPropertyName + "/Edit/5");
            sb.AppendLine();

            sb.AppendLine("[HttpPost]");

            if (UsingDropDownLists)
            {
                sb.AppendLine("public ActionResult Edit(" + PropertyClassName + "CreateOrEdit " + PropertyClassNameVariable + ")");
            }
            else
            {
                sb.AppendLine("public ActionResult Edit(" + PropertyClassName + " " + PropertyClassNameVariable + ")");
            }

            {    
                sb.AppendLine("{");

                sb.AddSpace();

                    sb.AppendLine("if (ModelState.IsValid)");
                    sb.AppendLine("{");

                        sb.AddSpace();

                            // In dropdown mode a fresh entity is filled from the view model. A
                            // linked column takes its value from the DDL<Column> property holding
                            // the selected key, and every other property is copied under its own
                            // name.
                            if (UsingDropDownLists)
                            {
                                sb.AppendLine(PropertyClassName + " Current" + PropertyClassName + " = new " + PropertyClassName + "();");

                                foreach (Property EntityProperty in SelectedEntitySet.EntityTypeLink.Properties)
                                {
                                    bool IsGridChoice = false;

                                    // The nested loop marks a property as linked when any
                                    // GridChoice has the same column name, so that it is not
                                    // copied a second time below.
                                    foreach (GridChoice Choice in GridChoices)
                                    {
                                        if (EntityProperty.Name == Choice.ColumnName)
                                        {
                                            IsGridChoice = true;
                                            sb.AppendLine("Current" + PropertyClassName + "." + EntityProperty.Name + " = " + PropertyClassNameVariable + ".DDL" + EntityProperty.Name + ";");
                                        }
                                    }

                                    if (!IsGridChoice)
                                    {
                                        sb.AppendLine("Current" + PropertyClassName + "." + EntityProperty.Name + " = " + PropertyClassNameVariable + "." + EntityProperty.Name + ";");
                                    }
                                }

                                sb.AppendLine();

                                // Attach adds the rebuilt entity as unchanged, and
                                // ChangeObjectState(Modified) then marks every property as
                                // changed. SaveChanges therefore issues an UPDATE without first
                                // loading the row, and every column is written from the form.
                                sb.AppendLine("db." + EntityPropertyName + ".Attach( Current" + PropertyClassName + " );");

                                sb.AppendLine();

                                sb.AppendLine("db.ObjectStateManager.ChangeObjectState( Current" + PropertyClassName + ", EntityState.Modified);");
                            }
                            else
                            {
                                // In entity mode the posted object itself is attached and marked
                                // modified, in the same way.
                                sb.AppendLine("db." + EntityPropertyName + ".Attach(" + PropertyClassNameVariable + ");");
                                sb.AppendLine("db.ObjectStateManager.ChangeObjectState(" + PropertyClassNameVariable + ", EntityState.Modified);");
                            }

                            // SaveChanges is wrapped so one specific update failure can be turned
                            // into a clearer message. Every other UpdateException is rethrown.
                            sb.AppendLine("try");
                            sb.AppendLine("{");


                                sb.AddSpace();
                                sb.AppendLine("db.SaveChanges();");

                            sb.RemoveSpace();

                            sb.AppendLine("}");

                            sb.AppendLine("catch ( System.Data.UpdateException Ex )");
                            sb.AppendLine("{");

                                sb.AddSpace();


                                    // An entity the model maps through a DefiningQuery with no
                                    // update function cannot be updated. The generated comments
                                    // tie this to a table that has no primary key.
                                    sb.AppendLine("if (Ex.Message.Contains(\"DefiningQuery and no <UpdateFunction>\"))");
                                    sb.AppendLine("{");

                                        sb.AddSpace();

                                            sb.AppendLine("// A primary key is missing on the table in sql server.");
                                            sb.AppendLine("// Open SQL Server Management studio, find table (tablename) ");
                                            sb.AppendLine("// Right click on (tablename), click \"Design\"");
                                            sb.AppendLine("// Right click on column (columnName), click \"Set Primary Key\"");
                                            sb.AppendLine("// Save the changes.");
                                            sb.AppendLine("// You have to update your model, and build the solution ");
                                            sb.AppendLine("//  ");
                                            sb.AppendLine("throw new Exception(\"A primary key needs to be added to the table in sql server, then update the model, and build the solution\");");

                                        sb.RemoveSpace();

                                    sb.AppendLine("}");

                                    sb.AppendLine();
                                    sb.AppendLine("throw ( Ex );");

                                sb.RemoveSpace();

                            sb.AppendLine("}");
                            // The redirect is reached only after a successful save, because both
                            // catch paths throw.
                            sb.AppendLine("return RedirectToAction(\"Index\");");

                    sb.RemoveSpace();
                    sb.AppendLine("}");

                    // When model validation fails, the same view is shown again with the posted
                    // object so the user's input is kept.
                    sb.AppendLine("return View(" + PropertyClassNameVariable + ");");

                sb.RemoveSpace();

                sb.AppendLine("}");
            }
        }

        /// <summary>
        /// Emits the GET Edit action. In dropdown mode it loads the row into SingleItem and copies
        /// each property into a new &lt;name&gt;CreateOrEdit. For every linked column it sets
        /// DDL&lt;Column&gt; to the current key and &lt;Column&gt; to a select list with that key
        /// preselected. In entity mode it loads the row and passes it straight to the view.
        /// </summary>
        private void AddEditGetMethod()
        {
            sb.AppendLine("");

            sb.AppendLine("//");
            sb.AppendLine("// GET:  /" + EntityPropertyName + "/Edit/5");
            sb.AppendLine();
             
            sb.AppendLine("public ActionResult Edit(" + PropertyClassPrimaryKeyType + " ID)");
            sb.AppendLine("{");

            if (UsingDropDownLists)
            {
                sb.AddSpace();

                sb.AppendLine(PropertyClassName + " SingleItem = db." + EntityPropertyName + ".Single(o => o." + PropertyClassPrimaryKeyName + " == ID);");
                sb.AppendLine();
                sb.AppendLine(PropertyClassName + "CreateOrEdit " + PropertyClassName + "CreateOrEdit = new " + PropertyClassName + "CreateOrEdit();");
                sb.AppendLine();

                foreach (Property EntityProperty in SelectedEntitySet.EntityTypeLink.Properties)
                {
                    bool IsGridChoice = false;

                    foreach (GridChoice Choice in GridChoices)
                    {
                        if (EntityProperty.Name == Choice.ColumnName)
                        {
                            IsGridChoice = true;

                            // A linked column whose target may be missing gets a null-guarded
                            // expression. For a nullable Int32 column CategoryID, the pieces below
                            // join into `DDLCategoryID = (SingleItem.CategoryID == null ? new
                            // Nullable<Int32>() : SingleItem.CategoryID.Value);`.
                            if (Choice.CanLinkedTableBeNull)
                            {
                                sb.AppendLine();
                                sb.AppendLine("//The linked column can be null, if the linked column is null show null, otherwise show the value");
                                sb.AppendStart();
                                sb.Append(PropertyClassName + "CreateOrEdit.DDL" + Choice.ColumnName + " = ");
                                // A String key is a reference type, so null needs no Nullable wrapper.
                                string KeyDataType = Basics.GetDataTypeFromTableNameColumnName(Choice.PrimaryTable, Choice.PrimaryKey, SelectedEntitySet);
                                sb.Append("(SingleItem." + Choice.ColumnName + " == null ? " + (KeyDataType == "String" ? "null" : "new Nullable<" + KeyDataType + ">()"));
                                sb.Append(" : SingleItem." + Choice.ColumnName);
                            }
                            else
                            {
                                sb.AppendStart();
                                // A link that cannot be null is copied directly, for example
                                // `DDLCategoryID = SingleItem.CategoryID`, with `.Value` added
                                // below if the property is nullable.
                                sb.Append(PropertyClassName + "CreateOrEdit.DDL" + Choice.ColumnName + " = SingleItem." + Choice.ColumnName);
                            }

                            // A nullable value-type property is unwrapped with .Value so
                            // DDL<Column> receives the underlying value. String is excluded
                            // because it has no Value member.
                            if (EntityProperty.IsNullable() && EntityProperty.Type != "String")
                            {
                                sb.Append(".Value");
                            }

                            // The closing parenthesis is added only when the conditional
                            // expression was opened.
                            if (Choice.CanLinkedTableBeNull)
                            {
                                sb.Append(")");
                            }

                            sb.Append(";");
                            sb.AppendLine();

                            sb.AppendLine();
                            // Passing `SingleItem.<Column>` as the default becomes SelectList's
                            // selected-value argument, so the form opens with the current link
                            // chosen.
                            sb.AppendLine("// Create a select list with key column " + Choice.PrimaryKey + " and display column " + Choice.DisplayColumnName);
                            sb.AppendStart();
                            sb.Append(PropertyClassName + "CreateOrEdit." + Choice.ColumnName + " = new ");
                            // GetSelectListFromGridChoice returns an empty string when the
                            // navigation, the display property or the linked set cannot be found.
                            // The GridChoice must therefore match the model for the emitted line
                            // to be complete.
                            sb.Append(GetSelectListFromGridChoice(SelectedEDMX, Choice, "SingleItem." + Choice.ColumnName, SelectedEntitySet));
                            sb.AppendLine();
                        }
                    }

                    // Columns that are not linked are copied under the same name from the entity
                    // to the view model.
                    if (!IsGridChoice)
                    {
                        sb.AppendLine(PropertyClassName + "CreateOrEdit." + EntityProperty.Name + " = SingleItem." + EntityProperty.Name + ";");
                    }
                }

                sb.AppendLine();
                sb.AppendLine("return View(" + PropertyClassName + "CreateOrEdit);");

                sb.RemoveSpace();
            }
            else
            {
                // Entity mode loads the row by key and renders it directly. Single throws if the
                // key is not found.
                sb.AppendLine(PropertyClassName + " " + PropertyClassNameVariable + " = db." + EntityPropertyName + ".Single(o => o." + PropertyClassPrimaryKeyName + " == ID);");
                sb.AppendLine("return View(" + PropertyClassNameVariable + ");");
            }

            sb.AppendLine("}");
        }

        /// <summary>
        /// Emits a static ConfigureSorting that switches on SortColumn. Each sortable column
        /// becomes a case, and the first one is repeated as the default, so a null or unknown
        /// column sorts by the first sortable. With no sortables, the default only breaks and the
        /// query is returned unsorted.
        /// </summary>
        private void AddConfigureSortingMethod()
        {
            Sortable InitSorting = null;

            sb.AppendLine();

            sb.AppendLine("private static IQueryable<" + PropertyClassName + "> ConfigureSorting(" + PropertyClassName + "Index " + PropertyClassName + "Index, IQueryable<" + PropertyClassName + "> " + EntityPropertyName + ")");
            sb.AppendLine("{");

            sb.AddSpace();

            sb.AppendLine("switch (" + PropertyClassName + "Index.SortColumn )");

            sb.AppendLine("{");

            sb.AddSpace();

            foreach (Sortable SortItem in SortChoices)
            {
                // Only the first item is remembered, and it becomes the default sort.
                if (Basics.IsNull(InitSorting))
                {
                    InitSorting = SortItem;
                }

                sb.AppendLine("case \"" + SortItem.ColumnName + "\":"); 

                sb.AddSpace();

                // Each case body is the same ascending/descending pair that AddSortCode emits for
                // that column.
                AddSortCode(GridChoices, EntityPropertyName, PropertyClassName, sb, SortItem);

                sb.AppendLine("break;");

                sb.RemoveSpace();
            }

            sb.AppendLine("default:"); 

            sb.AddSpace();

            if (!Basics.IsNull(InitSorting))
            {
                AddSortCode(GridChoices, EntityPropertyName, PropertyClassName, sb, InitSorting);
            }

            sb.AppendLine("break;");

            sb.RemoveSpace();

            // Two RemoveSpace calls are needed here. One closes the default case body and the
            // other closes the switch body, matching the AddSpace calls after `default:` and after
            // the switch brace.
            sb.RemoveSpace();

            sb.AppendLine("}");
            sb.AppendLine("return " + EntityPropertyName + ";");

            sb.RemoveSpace();

            sb.AppendLine("}");

        }

        /// <summary>
        /// The method is static and takes every input as a parameter. It emits an if/else on
        /// SortDirection: exactly "desc" sorts descending, and any other value, null included,
        /// sorts ascending.
        /// </summary>
        private static void AddSortCode(List<GridChoice> GridChoices, string EntityPropertyName, string PropertyClassName, SpaceStackStringBuilder sb, Sortable Sortable)
        {
            sb.AppendLine("if (" + PropertyClassName + "Index.SortDirection == \"desc\")");
            sb.AppendLine("{");

            GridChoice LinkedChoice = null;

            // There is no break, so if several GridChoices share the column name, the last one
            // decides the sort expression.
            foreach (GridChoice Choice in GridChoices)
            {
                if (Choice.ColumnName == Sortable.ColumnName)
                {
                    LinkedChoice = Choice;
                }
            }

            string SortExpression;

            if (Basics.IsNull(LinkedChoice))
            {
                SortExpression = "x." + Sortable.ColumnName;
            }
            else
            {
                // A linked column sorts by the displayed text of its linked row rather than by the
                // key. For example, column CategoryID linked to table Category with display column
                // Name gives `x.Category.Name`.
                SortExpression = "x." + LinkedChoice.PrimaryTable + "." + LinkedChoice.DisplayColumnName;
            }

            sb.AddSpace();

                sb.AppendLine(EntityPropertyName + " = " + EntityPropertyName + ".OrderByDescending(x => " + SortExpression + ");");

            sb.RemoveSpace();
            sb.AppendLine("}");

            sb.AppendLine("else");
            sb.AppendLine("{");

            sb.AddSpace();

                sb.AppendLine(EntityPropertyName + " = " + EntityPropertyName + ".OrderBy(x => " + SortExpression + ");");

            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Returns one statement that narrows the running query. With entity set Products and
        /// condition `x.Price &gt; 5`, it gives `Products = Products.Where(x =&gt; x.Price &gt;
        /// 5);`. Chained calls combine with AND.
        /// </summary>
        private string WhereLine(string Condition)
        {
            return EntityPropertyName + " = " + EntityPropertyName + ".Where(x => " + Condition + ");";
        }

        /// <summary>
        /// Emits a static Add&lt;Column&gt;Filter that changes the query only when
        /// &lt;Index&gt;.&lt;Column&gt;Search is not null. The filter form depends on the column:
        /// linked columns compare keys, dates and numbers use an operator from
        /// &lt;Column&gt;SearchOptionResult, Booleans use Yes/No, and anything else falls back to
        /// substring matching.
        /// </summary>
        private void AddClassFilterMethod(Searchable SearchItem)
        {
            string Column = SearchItem.ColumnName;
            string SearchValue = PropertyClassName + "Index." + Column + "Search";
            // `<Column>SearchBetween` holds the optional upper bound for the range operators.
            string BetweenValue = SearchValue + "Between";

            sb.AppendLine();
            sb.AppendLine("//" + Column);
            sb.AppendLine("private static IQueryable<" + PropertyClassName + "> Add" + Column + "Filter(" + PropertyClassName + "Index " + PropertyClassName + "Index, IQueryable<" + PropertyClassName + "> " + EntityPropertyName + ")");
            sb.AppendLine("{");
            sb.AddSpace();

            sb.AppendLine();
            sb.AppendLine("if (" + SearchValue + " != null)");
            sb.AppendLine("{");
            sb.AddSpace();

            if (Basics.IsNull(SearchItem.GridChoice))
            {
                if (SearchItem.Property.Type.Contains("DateTime"))
                {
                    // TruncateTime drops the time of day inside the query, so Equals matches any
                    // time on that date, and Before and After compare whole days.
                    string DateColumn = "EntityFunctions.TruncateTime(x." + Column + ")";

                    sb.AppendLine("switch (" + SearchValue + "OptionResult )");
                    sb.AppendLine("{");
                    sb.AddSpace();

                        // A null option is treated like Equals, so a date entered without choosing
                        // an operator still filters by that day.
                        sb.AppendLine("case null:");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(" " + DateColumn + " == " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        // The case labels must equal the Value strings in the generated
                        // GetDateDropDownListOptions: "Equals", "Before", "After" and "Between".
                        sb.AppendLine("case \"Equals\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(" " + DateColumn + " == " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"Before\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(DateColumn + " < " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"After\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(DateColumn + " > " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        // Between keeps both ends. From 1 to 3 March, rows on the 1st, 2nd and 3rd
                        // pass. With no upper bound, only the lower bound is applied.
                        sb.AppendLine("case \"Between\":");
                        sb.AddSpace();
                        sb.AppendLine("if (" + BetweenValue + " != null)");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(DateColumn + " >= " + SearchValue));
                        sb.AppendLine(WhereLine(DateColumn + " <= " + BetweenValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("else");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(DateColumn + " >= " + SearchValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        // Any other option string leaves the query unfiltered for this column.
                        sb.AppendLine("default:");
                        sb.AddSpace();
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                    sb.RemoveSpace();
                    sb.AppendLine("}");
                }
                else if (Basics.IsNumericType(SearchItem.Property.Type))
                {
                    string NumberColumn = "x." + Column;

                    sb.AppendLine("switch (" + SearchValue + "OptionResult )");
                    sb.AppendLine("{");
                    sb.AddSpace();

                        // A null option falls back to equality, as in the date branch.
                        sb.AppendLine("case null:");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " == " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"=\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " == " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"!=\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " != " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \">\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " > " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \">=\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " >= " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"<\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " < " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"<=\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " <= " + SearchValue));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        // The two chained Wheres give `x >= low && x <= high`. With 5 and 10,
                        // values 5 through 10 pass. With no upper bound, only `>= 5` applies.
                        sb.AppendLine("case \"Between Inclusive\":");
                        sb.AddSpace();
                        sb.AppendLine("if (" + BetweenValue + " != null)");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " >= " + SearchValue));
                        sb.AppendLine(WhereLine(NumberColumn + " <= " + BetweenValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("else");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " >= " + SearchValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        // This is the complement of Between Inclusive. With 5 and 10, 4 and 11
                        // pass but 5 through 10 do not. With no upper bound it keeps `< 5`, the
                        // complement of `>= 5`.
                        sb.AppendLine("case \"Not Between Inclusive\":");
                        sb.AddSpace();
                        sb.AppendLine("if (" + BetweenValue + " != null)");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine("! (" + NumberColumn + " >= " + SearchValue + " && " + NumberColumn + " <= " + BetweenValue + " ) "));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("else");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " < " + SearchValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        // With 5 and 10, only 6 through 9 pass for whole numbers. Without an upper
                        // bound it becomes `> 5`.
                        sb.AppendLine("case \"Between Exclusive\":");
                        sb.AddSpace();
                        sb.AppendLine("if (" + BetweenValue + " != null)");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " > " + SearchValue));
                        sb.AppendLine(WhereLine(NumberColumn + " < " + BetweenValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("else");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " > " + SearchValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        // This is the complement of Between Exclusive. With 5 and 10, the
                        // endpoints 5 and 10 pass along with everything outside. Without an upper
                        // bound it keeps `<= 5`.
                        sb.AppendLine("case \"Not Between Exclusive\":");
                        sb.AddSpace();
                        sb.AppendLine("if (" + BetweenValue + " != null)");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine("!(" + NumberColumn + " > " + SearchValue + " && " + NumberColumn + " < " + BetweenValue + ")"));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("else");
                        sb.AppendLine("{");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(NumberColumn + " <= " + SearchValue));
                        sb.RemoveSpace();
                        sb.AppendLine("}");
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("default:");
                        sb.AddSpace();
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                    sb.RemoveSpace();
                    sb.AppendLine("}");
                }
                else if (SearchItem.Property.Type.Contains("Boolean"))
                {
                    // Booleans switch on the search value itself, not on an option field. "Yes"
                    // and "No" match the values of GetBooleanDropDownListOptions, and any other
                    // text leaves the query unchanged.
                    sb.AppendLine("switch (" + SearchValue + " )");
                    sb.AppendLine("{");
                    sb.AddSpace();

                        sb.AppendLine("case null:");
                        sb.AddSpace();
                        sb.AppendLine("// do nothing ");
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"Yes\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(" x." + Column + " == true"));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("case \"No\":");
                        sb.AddSpace();
                        sb.AppendLine(WhereLine(" x." + Column + " == false"));
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                        sb.AppendLine("default:");
                        sb.AddSpace();
                        sb.AppendLine("break;");
                        sb.RemoveSpace();

                    sb.RemoveSpace();
                    sb.AppendLine("}");
                }
                else if (SearchItem.Property.Type == "Int32")
                {
                    sb.AppendLine("int " + Column + "Search = Convert.ToInt32(" + SearchValue + ");");
                    sb.AppendLine(WhereLine("x." + Column + " == " + Column + "Search"));
                }
                else if (SearchItem.Property.Type == "Double")
                {
                    sb.AppendLine("Double " + Column + "Search = Convert.ToDouble(" + SearchValue + ");");
                    sb.AppendLine(WhereLine("x." + Column + " == " + Column + "Search"));
                }
                else if (SearchItem.Property.Type == "Single")
                {
                    sb.AppendLine("Single " + Column + "Search = Convert.ToSingle(" + SearchValue + ");");
                    sb.AppendLine(WhereLine("x." + Column + " == " + Column + "Search"));
                }
                else if (SearchItem.Property.Type == "Int16")
                {
                    sb.AppendLine("Int16 " + Column + "Search = Convert.ToInt16(" + SearchValue + ");");
                    sb.AppendLine(WhereLine("x." + Column + " == " + Column + "Search"));
                }
                else if (SearchItem.Property.Type == "short?")
                {
                    sb.AppendLine("short? " + Column + "Search = Convert.ToInt16(" + SearchValue + ");");
                    sb.AppendLine(WhereLine("x." + Column + " == " + Column + "Search"));
                }
                else
                {
                    // The final fallback, used for strings and any unlisted type, keeps rows whose
                    // column contains the search text.
                    sb.AppendLine(WhereLine("x." + Column + ".Contains(" + SearchValue + ")"));
                }
            }
            else
            {
                // A linked column is filtered by comparing its key with the selected value. For
                // Int32 this emits `Int32 CategoryIDSearch = Convert.ToInt32(
                // <Index>.CategoryIDSearch );`. Any other type is assigned without conversion, so
                // the search property must already have that type.
                string ChoiceColumn = SearchItem.GridChoice.ColumnName;
                string Converter = GetConverterFromTypeName(SearchItem.Property.Type);

                if (Converter.Length > 0)
                {
                    sb.AppendLine(SearchItem.Property.Type + " " + ChoiceColumn + "Search = Convert." + Converter + "( " + PropertyClassName + "Index." + ChoiceColumn + "Search );");
                }
                else
                {
                    sb.AppendLine(SearchItem.Property.Type + " " + ChoiceColumn + "Search = " + PropertyClassName + "Index." + ChoiceColumn + "Search;");
                }

                sb.AppendLine(WhereLine("x." + ChoiceColumn + " == " + ChoiceColumn + "Search"));
            }

            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine("return " + EntityPropertyName + ";");

            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Emits the POST Index action. It rebuilds the base query and applies every column filter
        /// in SearchChoices order, then sorting (only when sortables exist), then paging, and
        /// finally projects the result. Filtering comes first so that RecordCount and the page
        /// limits reflect only matching rows.
        /// </summary>
        private void AddIndexPostMethod()
        {

            sb.AppendLine();


            sb.AppendLine("[HttpPost]");

            sb.AppendLine("public ViewResult Index(" + PropertyClassName + "Index " + PropertyClassName + "Index)");

            sb.AppendLine("{");

                sb.AddSpace();

                    GetIndexBaseQuery();

                    foreach (Searchable SearchItem in SearchChoices)
                    {
                        sb.AppendLine();
                        sb.AppendLine(EntityPropertyName + " = Add" + SearchItem.ColumnName + "Filter(" + PropertyClassName + "Index, " + EntityPropertyName + ");");
                    }

                    // Unlike GET Index, the sorting call is emitted only when there are sortables.
                    if (SortChoices.Count() > 0)
                    {
                        sb.AppendLine();
                        sb.AppendLine(EntityPropertyName + " = ConfigureSorting(" + PropertyClassName + "Index, " + EntityPropertyName + ");");
                    }

                    sb.AppendLine();
                    sb.AppendLine(EntityPropertyName + " = ConfigurePaging(" + PropertyClassName + "Index, " + EntityPropertyName + ");");

                    // A form post does not send the option lists back, so each dropdown is
                    // rebuilt. A linked column passes its current search value so the user's
                    // choice stays selected.
                    foreach (Searchable SearchItem in SearchChoices)
                    {
                        if (Basics.IsNull(SearchItem.GridChoice))
                        {
                            if (SearchItem.Property.Type.Contains("DateTime"))
                            {
                                sb.AppendLine();
                                sb.AppendLine(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = GetDateDropDownListOptions();");
                            }
                            else if (Basics.IsNumericType(SearchItem.Property.Type))
                            {
                                sb.AppendLine();
                                sb.AppendLine(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = GetNumericalDropDownListOptions();");
                            }
                            else if (SearchItem.Property.Type.Contains("Boolean"))
                            {
                                sb.AppendLine();
                                sb.AppendLine(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = GetBooleanDropDownListOptions();");
                            }
                        }
                        else
                        {
                            sb.AppendStart();
                            sb.Append(PropertyClassName + "Index." + SearchItem.ColumnName + "SearchOption = new ");
                            sb.Append(GetSelectListFromGridChoice(SelectedEDMX, SearchItem.GridChoice, PropertyClassName + "Index." + SearchItem.ColumnName + "Search", SelectedEntitySet));
                            sb.AppendLine();
                        }
                    }

                    sb.AppendLine();
                    // HTML helpers prefer ModelState values over the model. Removing the posted
                    // Details entry lets the view show the new query result.
                    sb.AppendLine("ModelState.Remove(\"" + PropertyClassName + "Details\");");

                    sb.AppendLine();
                    sb.AppendLine("// this does a database operation.");
                    // The filtered, sorted, paged query is executed here.
                    sb.AppendLine(PropertyClassName + "Index." + PropertyClassName + "Details =  Get" + PropertyClassName + "DetailFrom" + EntityPropertyName + "(" + EntityPropertyName + ");");
                    sb.AppendLine();
                    sb.AppendLine("return View(" + PropertyClassName + "Index);");

                sb.RemoveSpace();
                sb.AppendLine("}");



        }

        /// <summary>
        /// Emits the POST Create action. In dropdown mode the bound &lt;name&gt;CreateOrEdit is
        /// copied into a new entity, taking linked keys from the DDL&lt;Column&gt; properties. In
        /// entity mode the posted object is added as is. It then adds the object, saves, and
        /// redirects to Index.
        /// </summary>
        private void AddCreatePostMethod()
        {

                sb.AppendLine();
                sb.AppendLine("//");
                sb.AppendLine("// POST:  /" + EntityPropertyName + "/Create");
                sb.AppendLine();

                sb.AppendLine("[HttpPost]");

                if (UsingDropDownLists)
                {
                    sb.AppendLine("public ActionResult Create(" + PropertyClassName + "CreateOrEdit " + PropertyClassNameVariable + "CreateOrEdit)");
                }
                else
                {
                    sb.AppendLine("public ActionResult Create(" + PropertyClassName + " " + PropertyClassNameVariable + ")");
                }

                sb.AppendLine("{");

                        sb.AddSpace();

                            sb.AppendLine("if (ModelState.IsValid)");
                            sb.AppendLine("{");

                                    sb.AddSpace();

                                        if (UsingDropDownLists)
                                        {
                                            // In dropdown mode the entity variable is declared
                                            // here. In entity mode the action parameter already
                                            // has this name, so the AddObject line below compiles
                                            // in both modes.
                                            sb.AppendLine(PropertyClassName + " " + PropertyClassNameVariable + " = new " + PropertyClassName + "();");

                                            foreach (Property EntityProperty in SelectedEntitySet.EntityTypeLink.Properties)
                                            {
                                                bool IsGridChoice = false;

                                                foreach (GridChoice Choice in GridChoices)
                                                {
                                                    if (EntityProperty.Name == Choice.ColumnName)
                                                    {
                                                        IsGridChoice = true;
                                                        sb.AppendLine(PropertyClassNameVariable + "." + Choice.ColumnName + " = " + PropertyClassNameVariable + "CreateOrEdit.DDL" + Choice.ColumnName + ";");
                                                    }
                                                }

                                                if (!IsGridChoice)
                                                {
                                                    sb.AppendLine(PropertyClassNameVariable + "." + EntityProperty.Name + " = " + PropertyClassNameVariable + "CreateOrEdit." + EntityProperty.Name + ";");
                                                }
                                            }
                                        }

                                        sb.AppendLine();
                                        // AddObject schedules an insert, and SaveChanges below
                                        // runs it.
                                        sb.AppendLine("db." + EntityPropertyName + ".AddObject(" + PropertyClassNameVariable + ");");
                                        sb.AppendLine();

                                        sb.AppendLine("try");
                                        sb.AppendLine("{");

                                            sb.AddSpace();

                                                sb.AppendLine("db.SaveChanges();");

                                            sb.RemoveSpace();

                                        sb.AppendLine("}");
                                        sb.AppendLine("catch (System.Data.UpdateException Ex)");
                                        sb.AppendLine("{");


                                            sb.AddSpace();

                                                // An entity that the model maps through a
                                                // DefiningQuery with no insert function cannot be
                                                // inserted. The error is reworded, and every other
                                                // update failure is rethrown.
                                                sb.AppendLine("if (Ex.Message.Contains(\"DefiningQuery and no <InsertFunction>\"))");
                                                sb.AppendLine("{");

                                                    sb.AddSpace();

                                                            sb.AppendLine("// gota put a primary key on the table in sql server.");
                                                            sb.AppendLine("// Open SQL Server Management studio, find table (tablename) ");
                                                            sb.AppendLine("// Right click on (tablename), click \"Design\"");
                                                            sb.AppendLine("// Right click on column (columnName), click \"Set Primary Key\"");
                                                            sb.AppendLine("// Save the changes.");
                                                            sb.AppendLine("// You have to update your model, and build the solution ");
                                                            sb.AppendLine();
                                                            sb.AppendLine("throw new Exception(\"A Primary key is missing on the table in sql server, then update the model, and build the solution\");");

                                                        sb.RemoveSpace();

                                                    sb.AppendLine("}");

                                                    sb.AppendLine();
                                                    sb.AppendLine("throw ( Ex );");

                                                sb.RemoveSpace();

                                            sb.AppendLine("}");
                                            sb.AppendLine("");
                                            sb.AppendLine("return RedirectToAction(\"Index\");  ");

                            sb.RemoveSpace();

                            sb.AppendLine("}");

                            sb.AppendLine();

                            // On invalid input the posted model is returned to the view. In
                            // dropdown mode this is the view model, not the entity.
                            if (UsingDropDownLists)
                            {
                                sb.AppendLine("return View(" + PropertyClassNameVariable + "CreateOrEdit);");
                            }
                            else
                            {
                                sb.AppendLine("return View(" + PropertyClassNameVariable + ");");
                            }

                    sb.RemoveSpace();

                sb.AppendLine("}");


        }

        /// <summary>
        /// Emits the GET Create action. In dropdown mode it creates an empty
        /// &lt;name&gt;CreateOrEdit, named &lt;name&gt;Edit, and fills one select list per linked
        /// column with nothing preselected. Otherwise it returns the view with no model.
        /// </summary>
        private void AddCreateGetMethod()
        {
                sb.AppendLine();
                sb.AppendLine("//");
                sb.AppendLine("// GET: /" + EntityPropertyName + "/Create");
                sb.AppendLine();

                sb.AppendLine("public ActionResult Create()");
                sb.AppendLine("{");
                    sb.AddSpace();

                    if (UsingDropDownLists)
                    {
                        sb.AppendLine(PropertyClassName + "CreateOrEdit " + PropertyClassName + "Edit = new " + PropertyClassName + "CreateOrEdit();");

                        foreach (GridChoice Choice in GridChoices)
                        {
                            sb.AppendLine();
                            sb.AppendStart();
                            sb.Append(PropertyClassName + "Edit." + Choice.ColumnName + " = new ");
                            sb.Append(GetSelectListFromGridChoice(SelectedEDMX, Choice, "", SelectedEntitySet));
                            sb.AppendLine();
                        }

                        sb.AppendLine();
                        sb.AppendLine("return View( " + PropertyClassName + "Edit );");
                    }
                    else
                    {
                        sb.AppendLine("return View();");
                    }

                sb.RemoveSpace();
                sb.AppendLine("} ");
        }

        /// <summary>
        /// Emits the Details action. In dropdown mode it includes every linked table, filters on
        /// the entity type's first key, projects through Get&lt;name&gt;DetailFrom&lt;set&gt; and
        /// takes Single, so the view gets flattened display columns. Otherwise it loads the entity
        /// by PropertyClassPrimaryKeyName.
        /// </summary>
        private void AddDetailsMethod()
        {

            sb.AppendLine();

            sb.AppendLine("//");
            sb.AppendLine("// GET: /" + EntityPropertyName + "/Details/5");
            sb.AppendLine();

            sb.AppendLine("public ViewResult Details(" + PropertyClassPrimaryKeyType + " ID)");
            sb.AppendLine("{");

            sb.AddSpace();

                if (UsingDropDownLists)
                {
                    sb.AppendLine("var " + EntityPropertyName + " = db." + EntityPropertyName);

                    sb.AddSpace();

                        foreach (GridChoice Choice in GridChoices)
                        {
                            // Each Include loads the linked row, whose display column the detail
                            // projection reads.
                            sb.AppendLine(".Include(o => o." + Choice.PrimaryTable + ")");
                        }

                        sb.AppendLine(".Where(o => o." + SelectedEntitySet.EntityTypeLink.Keys[0] + " == ID);");

                    sb.RemoveSpace();

                    sb.AppendLine();

                    sb.AppendLine(PropertyClassName + "Detail " + PropertyClassName + "Detail = Get" + PropertyClassName + "DetailFrom" + EntityPropertyName + "(" + EntityPropertyName + ").Single();");

                    sb.AppendLine();

                    sb.AppendLine("return View(" + PropertyClassName + "Detail);");
                }
                else
                {
                    sb.AppendLine(PropertyClassName + " " + PropertyClassNameVariable + " = db." + EntityPropertyName + ".Single(o => o." + PropertyClassPrimaryKeyName + " == ID);");
                    sb.AppendLine("return View(" + PropertyClassNameVariable + ");");
                }

            sb.RemoveSpace();
            sb.AppendLine("}");

        }
        /// <summary>
        /// Emits a Dispose override that releases the `db` context only when called with disposing
        /// true, then calls the base implementation.
        /// </summary>
        private void AddDisposeMethod()
        {
            sb.AppendLine();

            sb.AppendLine("protected override void Dispose(bool disposing)");
            sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("if(disposing) {");

                sb.AddSpace();
                sb.AppendLine("db.Dispose();");

                sb.RemoveSpace();
                sb.AppendLine("}");

                sb.AppendLine("base.Dispose(disposing);");
            sb.RemoveSpace();

            sb.AppendLine("}");

        }

        /// <summary>
        /// The Boolean option helper is emitted at most once, and only if some searchable column's
        /// type contains "Boolean". The break prevents duplicate method definitions. Index emits
        /// calls to this helper only for such columns, so the helper exists whenever it is called.
        /// </summary>
        private void AddGetBooleanDropDownListOptionsMethod()
        {
            foreach (Searchable SearchItem in SearchChoices)
            {
                if (SearchItem.Property.Type.Contains("Boolean"))
                {
                    sb.AppendLine();

                    sb.AppendLine("private IEnumerable<SelectListItem> GetBooleanDropDownListOptions()");
                    sb.AppendLine("{");
                        sb.AddSpace();

                        sb.AppendLine("List<SelectListItem> List = new List<SelectListItem>();");
                        // The first entry is blank and selected, so the dropdown starts with no
                        // choice.
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"\", Value = \"\", Selected = true } );");
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"Yes\", Value = \"Yes\", Selected = false } );");
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"No\", Value = \"No\", Selected = false } );");
                        sb.AppendLine();
                        sb.AppendLine("return List;");

                    sb.RemoveSpace();

                    sb.AppendLine("}");
                    break;
                }
            }
        }

        /// <summary>
        /// The numeric option helper is emitted once, and only when some searchable column passes
        /// IsNumericType, which is the same test that decides whether Index calls it. Each Value
        /// must match a case label in the numeric filter switch.
        /// </summary>
        private void AddGetNumericalDropDownListOptionsMethod()
        {
            foreach (Searchable SearchItem in SearchChoices)
            {
                if (Basics.IsNumericType(SearchItem.Property.Type))
                {
                    sb.AppendLine();

                    sb.AppendLine("private IEnumerable<SelectListItem> GetNumericalDropDownListOptions()");
                    sb.AppendLine("{");
                                sb.AddSpace();

                                sb.AppendLine("List<SelectListItem> List = new List<SelectListItem>();");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"\", Value = \"\", Selected = true } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Equals\", Value = \"=\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Not Equal\", Value = \"!=\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Greater Than\", Value = \">\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Greater Than Or Equal To\", Value = \">=\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Less Than\", Value = \"<\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Less Than or Equal To\", Value = \"<=\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Between Inclusive\", Value = \"Between Inclusive\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Between Exclusive\", Value = \"Between Exclusive\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Not Between Inclusive\", Value = \"Not Between Inclusive\", Selected = false } );");
                                sb.AppendLine("List.Add( new SelectListItem { Text = \"Not Between Exclusive\", Value = \"Not Between Exclusive\", Selected = false } );");
                                sb.AppendLine();
                                sb.AppendLine("return List;");

                    sb.RemoveSpace();

                    sb.AppendLine("}");
                    break;
                }
            }
        }

        /// <summary>
        /// The date option helper is emitted once, and only when some searchable type contains
        /// "DateTime", the same test Index uses before calling it.
        /// </summary>
        private void AddGetDateDropDownListOptionsMethod()
        {
            foreach (Searchable SearchItem in SearchChoices)
            {
                if (SearchItem.Property.Type.Contains("DateTime"))
                {
                    sb.AppendLine();

                    sb.AppendLine("private IEnumerable<SelectListItem> GetDateDropDownListOptions()");
                    sb.AppendLine("{");
                        sb.AddSpace();

                        sb.AppendLine("List<SelectListItem> List = new List<SelectListItem>();");
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"\", Value = \"\", Selected = true } );");
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"Equals\", Value = \"Equals\", Selected = false } );");
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"Before\", Value = \"Before\", Selected = false } );");
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"After\", Value = \"After\", Selected = false } );");
                        sb.AppendLine("List.Add( new SelectListItem { Text = \"Between\", Value = \"Between\", Selected = false } );");
                        sb.AppendLine("");
                        sb.AppendLine("return List;");

                    sb.RemoveSpace();

                    sb.AppendLine("}");
                    break;
                }
            }
        }

        /// <summary>
        /// Emits Get&lt;name&gt;DetailFrom&lt;set&gt;, a Select on the IQueryable that maps each
        /// row to &lt;name&gt;Detail. Each linked column becomes a flattened member
        /// &lt;PrimaryTable&gt;&lt;DisplayColumnName&gt; read through the navigation, for example
        /// CategoryName = x.Category.Name. Every other property is copied by name, and the linked
        /// key columns themselves are left out.
        /// </summary>
        private void AddGetClassDetailFromEntityMethod()
        {
            sb.AppendLine();

            sb.AppendLine("private IQueryable<" + PropertyClassName + "Detail> Get" + PropertyClassName + "DetailFrom" + EntityPropertyName + "(IQueryable<" + PropertyClassName + "> " + EntityPropertyName + ")");
            sb.AppendLine("{");
                sb.AddSpace();

                sb.AppendLine("return " + EntityPropertyName + ".Select(x => new " + PropertyClassName + "Detail");
                sb.AppendLine("{");

                    sb.AddSpace();

                    foreach (GridChoice Choice in GridChoices)
                    {
                        // Every initializer line ends in a comma. C# accepts a trailing comma in
                        // an object initializer, so the last member needs no special case.
                        sb.AppendLine(Choice.PrimaryTable + Choice.DisplayColumnName + " = x." + Choice.PrimaryTable + "." + Choice.DisplayColumnName + ",");
                    }

                    foreach (Property EntityProperty in SelectedEntitySet.EntityTypeLink.Properties)
                    {
                        bool IsGridChoice = false;

                        foreach (GridChoice Choice in GridChoices)
                        {
                            if (Choice.ColumnName == EntityProperty.Name)
                            {
                                IsGridChoice = true;
                                // Finding one match is enough to mark the property as linked, so
                                // the search stops there.
                                break;
                            }
                        }

                        if (!IsGridChoice)
                        {
                            sb.AppendLine(EntityProperty.Name + " = x." + EntityProperty.Name + ",");
                        }
                    }

                    sb.RemoveSpace();

                sb.AppendLine("});");

            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Emits GetLastPage, which rounds the page count up. With 25 rows and 10 per page: 25 / 10
        /// = 2, remainder 5, so it returns 3. With 20 rows the remainder is 0, so it returns 2.
        /// With 0 rows it returns 0.
        /// </summary>
        private void AddGetLastPageMethod(string PropertyClassName)
        {
            sb.AppendLine();

            sb.AppendLine("private int GetLastPage(" + PropertyClassName + "Index " + PropertyClassName + "Index)");
            sb.AppendLine("{");
                sb.AddSpace();

                sb.AppendLine("int NumberOfPagesToSkip = " + PropertyClassName + "Index.RecordCount / " + PropertyClassName + "Index.RecordsPerPage;");
                sb.AppendLine("");
                sb.AppendLine("int RemainingRecords = " + PropertyClassName + "Index.RecordCount % " + PropertyClassName + "Index.RecordsPerPage;");

                sb.AppendLine("if (RemainingRecords == 0)");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("// perfect match.");
                sb.AppendLine("// do nothing");
                sb.RemoveSpace();

                sb.AppendLine("}");
                sb.AppendLine("else");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("// there is a remainder so we need to show one more page.");
                sb.AppendLine("NumberOfPagesToSkip = NumberOfPagesToSkip + 1;");
                sb.RemoveSpace();

                sb.AppendLine("}");

                sb.AppendLine();
                sb.AppendLine("return NumberOfPagesToSkip;");

            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Emits GetNumberOfPagesToSkip, which returns CurrentPage - 1, so page 1 skips 0 pages and
        /// page 3 skips 2. The incoming NumberOfPagesToSkip argument is overwritten in both
        /// branches.
        /// </summary>
        private void AddGetNumberOfPagesToSkipMethod(string PropertyClassName)
        {
            sb.AppendLine();

            sb.AppendLine("private static int GetNumberOfPagesToSkip(" + PropertyClassName + "Index " + PropertyClassName + "Index, int NumberOfPagesToSkip)");
            sb.AppendLine("{");
                sb.AddSpace();

                sb.AppendLine("if (" + PropertyClassName + "Index.CurrentPage == 1)");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("NumberOfPagesToSkip = 0;");
                sb.RemoveSpace();

                sb.AppendLine("}");
                sb.AppendLine("else");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("NumberOfPagesToSkip = (" + PropertyClassName + "Index.CurrentPage - 1);");
                sb.RemoveSpace();

                sb.AppendLine("}");

                sb.AppendLine("return NumberOfPagesToSkip;");

            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Emits ConfigurePaging. It recounts the filtered query, moves CurrentPage according to
        /// PagingAction, then applies Skip and Take. Any action it does not recognize resets to
        /// page 1 with no skip.
        /// </summary>
        private void AddConfigurePagingMethod(string EntityPropertyName, string PropertyClassName)
        {

            sb.AppendLine();

            sb.AppendLine("private IQueryable<" + PropertyClassName + "> ConfigurePaging(" + PropertyClassName + "Index " + PropertyClassName + "Index, IQueryable<" + PropertyClassName + "> " + EntityPropertyName + ")");
            sb.AppendLine("{");
                sb.AddSpace();

                sb.AppendLine("");
                sb.AppendLine("// Paging Section");
                sb.AppendLine("int NumberOfPagesToSkip = 0;");
                sb.AppendLine("");

                sb.AppendLine("int NumberOfRecordsToSkip = NumberOfPagesToSkip * " + PropertyClassName + "Index.RecordsPerPage;");

                sb.AppendLine("");
                // Removing these entries lets the recalculated RecordCount and CurrentPage reach
                // the view instead of the posted values.
                sb.AppendLine("ModelState.Remove(\"RecordCount\");");

                sb.AppendLine();
                sb.AppendLine("ModelState.Remove(\"CurrentPage\");");


                sb.AppendLine();

                // This recount runs after the filters, so the page limits checked below use the
                // number of matching rows.
                sb.AppendLine(PropertyClassName + "Index.RecordCount = " + EntityPropertyName + ".Count();");

                sb.AppendLine();

                sb.AppendLine("switch (" + PropertyClassName + "Index.PagingAction)");
                sb.AppendLine("{");

                sb.AddSpace();

                sb.AppendLine("case \"First\":");

                sb.AddSpace();
                sb.AppendLine("NumberOfPagesToSkip = 0;");
                sb.AppendLine(PropertyClassName + "Index.CurrentPage = 1;");

                sb.AppendLine();
                sb.AppendLine("break;");
                sb.RemoveSpace();

                // Last jumps to the final page. With 25 rows this is page 3, which skips 2 pages
                // (20 rows), so Take(10) returns the remaining 5.
                sb.AppendLine("case \"Last\":");

                sb.AddSpace();
                sb.AppendLine(PropertyClassName + "Index.CurrentPage = GetLastPage(" + PropertyClassName + "Index);");


                sb.AppendLine();
                sb.AppendLine("NumberOfPagesToSkip = GetNumberOfPagesToSkip(" + PropertyClassName + "Index, NumberOfPagesToSkip);");
                sb.AppendLine("");
                sb.AppendLine("break;");
                sb.RemoveSpace();

                // Next moves forward only if the next page's start still lies within the rows.
                // Current page 1 with 20 rows: 2 * 10 = 20 is not greater than 20, so it moves to
                // page 2. Current page 3 with 25 rows: 40 > 25, so it resets to GetLastPage, which
                // is 3.
                sb.AppendLine("case \"Next\":");

                sb.AddSpace();
                sb.AppendLine("// filter options may have changed so need to make sure Next is a viable option.");
                sb.AppendLine("int PotentialNextPage = " + PropertyClassName + "Index.CurrentPage + 1;");
                sb.AppendLine("int PotentialNumberOfRecordsToSkip = PotentialNextPage * " + PropertyClassName + "Index.RecordsPerPage;");
                sb.AppendLine();
                sb.AppendLine("if (PotentialNumberOfRecordsToSkip >  " + PropertyClassName + "Index.RecordCount)");


                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("// set it to the last page.");
                sb.AppendLine(PropertyClassName + "Index.CurrentPage = GetLastPage(" + PropertyClassName + "Index);");
                sb.RemoveSpace();

                sb.AppendLine("}");

                sb.AppendLine("else");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine(PropertyClassName + "Index.CurrentPage = PotentialNextPage;");
                sb.RemoveSpace();

                sb.AppendLine("}");



                sb.AppendLine("NumberOfPagesToSkip = GetNumberOfPagesToSkip(" + PropertyClassName + "Index, NumberOfPagesToSkip);");
                sb.AppendLine("break;");
                sb.RemoveSpace();


                // Previous clamps at page 1. If filtering has shrunk the rows, for example to 5
                // while on page 3, the candidate page 2 gives 20 > 5, so it resets to the last
                // page, which is 1.
                sb.AppendLine("case \"Previous\":");

                sb.AddSpace();
                sb.AppendLine("// filter options may have changed so need to make sure Next is a viable option.");
                sb.AppendLine("int PreviousPotentialNextPage = " + PropertyClassName + "Index.CurrentPage - 1;");

                sb.AppendLine("if (PreviousPotentialNextPage < 1)");
                sb.AppendLine("{");

                sb.AddSpace();

                sb.AppendLine(PropertyClassName + "Index.CurrentPage = 1;");

                sb.RemoveSpace();

                sb.AppendLine("}");

                sb.AppendLine("else");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("int PreviousPotentialNumberOfRecordsToSkip = PreviousPotentialNextPage * " + PropertyClassName + "Index.RecordsPerPage;");

                sb.AppendLine("if (PreviousPotentialNumberOfRecordsToSkip > " + PropertyClassName + "Index.RecordCount)");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine("// set it to the last page.");
                sb.AppendLine(PropertyClassName + "Index.CurrentPage = GetLastPage(" + PropertyClassName + "Index);");

                sb.RemoveSpace();
                sb.AppendLine("}");

                sb.AppendLine("else");
                sb.AppendLine("{");

                sb.AddSpace();
                sb.AppendLine(PropertyClassName + "Index.CurrentPage = PreviousPotentialNextPage;");

                sb.RemoveSpace();
                sb.AppendLine("}");

                sb.RemoveSpace();
                sb.AppendLine("}");

                sb.AppendLine("NumberOfPagesToSkip = GetNumberOfPagesToSkip(" + PropertyClassName + "Index, NumberOfPagesToSkip);");



                sb.AppendLine("break;");

                sb.RemoveSpace();

                // The default case covers a null or unknown action. It resets to page 1 and leaves
                // the skip count at 0.
                sb.AppendLine("default:");

                sb.AddSpace();
                sb.AppendLine(PropertyClassName + "Index.CurrentPage = 1;");
                sb.AppendLine("break;");
                sb.RemoveSpace();
                sb.RemoveSpace();


                sb.AppendLine("}");

                sb.AppendLine("");
                // The skip is always recomputed from the page count chosen in the switch.
                sb.AppendLine("NumberOfRecordsToSkip = NumberOfPagesToSkip * " + PropertyClassName + "Index.RecordsPerPage;");
                sb.AppendLine("");

                // Skip and Take run on the query as it stands, so any sorting must already be
                // applied.
                sb.AppendLine(EntityPropertyName + " = " + EntityPropertyName + ".Skip(NumberOfRecordsToSkip)");

                sb.AddSpace();
                sb.AppendLine(".Take(" + PropertyClassName + "Index.RecordsPerPage);");
                sb.RemoveSpace();

                sb.AppendLine("return " + EntityPropertyName + ";");

            sb.RemoveSpace();
            sb.AppendLine("}");
        }

        /// <summary>
        /// Maps a type name to a Convert method. Only "Int32" is known. Any other name is logged
        /// and returns an empty string, which makes the caller emit a direct assignment instead.
        /// </summary>
        private string GetConverterFromTypeName(string TypeName)
        {
            switch (TypeName)
            {
                case "Int32":
                    return "ToInt32";
            }

            Debug.WriteLine("GetConverterFromTypeName failure: " + TypeName);
            return "";
        }

        /// <summary>
        /// Emits the opening query of both Index actions. For the set Products with one linked
        /// table Category, the output is `IQueryable&lt;Product&gt; Products = db`, then
        /// `.Products`, then `.Include(x =&gt; x.Category);`, each on its own line.
        /// </summary>
        private void GetIndexBaseQuery()
        {
            sb.AppendLine("IQueryable<" + PropertyClassName + "> " + EntityPropertyName + " = db");

            sb.AddSpace();
            sb.AppendStart();
            sb.Append("." + EntityPropertyName);
            sb.RemoveSpace();

            // Each Include is started as a new partial line. The previous partial line is finished
            // by the AppendLine at the start of the loop.
            foreach (GridChoice Choice in GridChoices)
            {
                sb.AppendLine();
                sb.AddSpace();
                sb.AppendStart();
                sb.Append(".Include(x => x." + Choice.PrimaryTable + ")");
                sb.RemoveSpace();
            }

            // The semicolon is added to whichever partial line is still open, either the set line
            // or the last Include, and then that line is closed.
            sb.Append(";");
            sb.AppendLine();
        }

        /// <summary>
        /// Returns the text that follows `new` in a select-list assignment. It finds the navigation
        /// property named GridChoice.PrimaryTable and confirms that its target type has the display
        /// column. It then picks the entity set whose type name equals the navigation's ToRole.
        /// With set Categories, key CategoryID and display Name, the result is `SelectList(
        /// db.Categories, "CategoryID", "Name");`. It returns an empty string if any of the lookups
        /// fails.
        /// </summary>
        private string GetSelectListFromGridChoice(Edmx Edmx, GridChoice GridChoice, string Default, EntitySet SelectedEntitySet)
        {
            StringBuilder SelectList = new StringBuilder();

            foreach (NavigationProperty Navigation in SelectedEntitySet.EntityTypeLink.NavigationProperties)
            {
                if (GridChoice.PrimaryTable == Navigation.Name)
                {
                    foreach (Property LinkedProperty in Navigation.ToEntityType.Properties)
                    {
                        if (LinkedProperty.Name == GridChoice.DisplayColumnName)
                        {
                            foreach (EntitySet LinkedSet in Edmx.Runtime.ConceptualModels.Schema.EntityContainer.EntitySets)
                            {
                                if (LinkedSet.EntityTypeLink.Name == Navigation.ToRole)
                                {
                                    SelectList.Append("SelectList( db." + LinkedSet.Name + ", \"" + GridChoice.PrimaryKey + "\", \"" + GridChoice.DisplayColumnName + "\"");

                                    // A non-empty default is added as SelectList's selected-value
                                    // argument. An empty string adds nothing, so no item is
                                    // preselected.
                                    if (Default.Length > 0)
                                    {
                                        SelectList.Append(" ," + Default + " ");
                                    }

                                    SelectList.Append(");");
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return SelectList.ToString();
        }

        /// <summary>
        /// Returns the complete generated controller source, which the constructor has already
        /// finished building.
        /// </summary>
        public override string ToString()
        {
            return sb.ToString();
        }
    }
}

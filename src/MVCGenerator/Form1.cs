/*
 * Turns an Entity Framework model in an open Visual Studio solution into MVC controller, view and
 * model source files, using the host's DTE2 automation object to find projects and register new
 * files. On load it collects each top-level .edmx item per project. Three cascading combo boxes
 * then narrow the choice from project to entity container to entity set, and the last choice fills
 * the grid with one row per entity property. The Generate button reads the grid back into
 * GridChoice, Searchable and Sortable lists, passes them to the template classes and writes each
 * result to disk. Per-column choices persist in MVCGenerator.XML in the solution folder, keyed by
 * project, container and entity type, and are reloaded into the grid next time.
 */
using EnvDTE;
using EnvDTE80;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Linq;
using MVCGeneratorXMLXML;
using EDMXParserV1;


namespace MVCGenerator
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Host automation object. It must be assigned before the form loads, because Form1_Load
        /// reads its debugger mode and every project lookup goes through its Solution.
        /// </summary>
        public DTE2 applicationObject
        {
            get { return _applicationObject; }
            set { _applicationObject = value; }
        }
       
        /// <summary>
        /// Backing store for applicationObject; in this class only the property setter assigns it.
        /// </summary>
        DTE2 _applicationObject;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parsed models grouped by project name, filled once by Initialize and read by the project
        /// and container combo handlers. A project with two .edmx files has two entries in its
        /// list.
        /// </summary>
        Dictionary<string, List<Edmx>> EdmxSet = new Dictionary<string, List<Edmx>>();
        /// <summary>
        /// The model whose entity container name matched the container combo. It is set by
        /// cboEntityClass_SelectedIndexChanged and read when the entity-set combo changes and when
        /// generating.
        /// </summary>
        Edmx SelectedEDMX;
        /// <summary>
        /// Saved per-column choices. Initialize loads them from the XML file or creates an empty
        /// set, and button1_Click updates and saves them.
        /// </summary>
        MVCGeneratorXML XMLSettings = null;

        private void Form1_Load(object sender, EventArgs e)
        {
            
            // The generator only runs while the debugger is in design mode; in any other mode the
            // form closes at once.
            if (applicationObject.Debugger.CurrentMode == dbgDebugMode.dbgDesignMode)
            {
                // Initialize fills cboProject before the selections below. Choosing index 0 then
                // fires the project handler, which in turn fills and selects the container and
                // entity-set combos and so reaches the grid.
                Initialize();

                if (cboProject.Items.Count>0)
                {
                  cboProject.SelectedIndex=0;
                }
                // The container combo usually already holds index 0 from that cascade, and setting
                // an unchanged SelectedIndex does not fire its handler again.
                if (cboEntityClass.Items.Count>0)
                {
                    cboEntityClass.SelectedIndex=0;
                }
            }
            else
            {
                this.Close();
            }

            
        }

        string GetProjectDirectory(Project P)
        {
                // Reads the project's FullPath property, which button1_Click uses as the root for
                // its Controllers, Views and Models folders.
                return P.Properties.Item("FullPath").Value.ToString();
        }

        /// <summary>
        /// Matches the project combo's text by name against the solution's top-level projects and
        /// returns null when no project has that name.
        /// </summary>
        Project GetTargetProject()
        {
            // opeartion applies to target project; only target project needs to be open
            foreach (Project p in applicationObject.Solution.Projects)
            {
                if (p.Name == cboProject.Text)
                {
                    return p;
                }
            }
            return null;
        }

        void Initialize()
        {
            // ActiveSolutionProjects comes back as an untyped array of the projects selected in
            // the host.
            Array _Array = (Array)applicationObject.ActiveSolutionProjects;
            Project p = null;

            // Takes only the first active project, if any; the loop exits after one pass.
            foreach (Project _project in _Array)
            {
                p = _project;

                cboProject.SelectedValue = p.Name;
                break;
            }

            // Only the top-level items of each project are scanned, so a model file inside a
            // subfolder is not picked up here.
            foreach (Project _Project in applicationObject.Solution.Projects)
            {
                foreach (ProjectItem _ProjectItem in _Project.ProjectItems)
                {
                    if (_ProjectItem.Name.EndsWith(".edmx"))
                    {
                        // EnvDTE property collections are 1-based, hence the loop from 1 to Count
                        // inclusive. The LocalPath property gives the model's file path on disk.
                        for (int i = 1; i <= _ProjectItem.Properties.Count; i++)
                        {
                            if (_ProjectItem.Properties.Item(i).Name == "LocalPath")
                            {
                                // if the project isn't yet represented in the list, add it to the edmx set
                                if (!this.EdmxSet.ContainsKey(_Project.Name))
                                {
                                    List<EDMXParserV1.Edmx> _List = new List<Edmx>();
                                    this.EdmxSet.Add(_Project.Name, _List);
                                }
                                // Get the Filename of the EDMX
                                string _LocalPath = _ProjectItem.Properties.Item(i).Value.ToString();

                                // Create a new EDMX based on the above filename
                                EDMXParserV1.Edmx e = new EDMXParserV1.Edmx(_LocalPath);

                                // Add to the global EDMX set
                                EdmxSet[_Project.Name].Add(e);
                            }
                        }
                    }
                }
            }

            // Projects appear in the combo only if they contributed at least one model, so
            // cboProject_SelectedIndexChanged always finds its key in EdmxSet.
            foreach (string s in EdmxSet.Keys.ToArray())
            {
                cboProject.Items.Add(s);
            }

            // When no model was found anywhere, the user is told to add one and the form is asked
            // to close.
            if (EdmxSet.Count() == 0)
            {
                string _MessageBoxString = "";
                _MessageBoxString += "                                            This addin uses Entity Models\n";
                _MessageBoxString += "Please Add to Project: Add->New Item->Data->ADO.NET Entity Data Model";
                MessageBox.Show(_MessageBoxString);
                Close();
            }

            // Settings live beside the solution file, one settings file per solution.
            string SolutionFolder = GetSolutionFolder();
            string XMLFileName = Path.Combine(SolutionFolder, "MVCGenerator.XML");

            if (File.Exists(XMLFileName))
            {
                XmlDocument XML = new XmlDocument();
                XML.Load(XMLFileName);

                // Builds the settings object from the document root. AddLinkToViewIndex is stored
                // as text and compared in upper case, so 'True', 'true' and 'TRUE' all check the
                // box and any other value leaves it clear.
                XMLSettings = MVCGeneratorXMLXML.MVCGeneratorXML.CreateNewMVCGeneratorXML(XML.DocumentElement);

                switch (XMLSettings.AddLinkToViewIndex.ToUpper())
                    {
                        case "TRUE":
                            chkAddLinkToViewIndex.Checked=true;
                            break;

                            case "FALSE":
                            chkAddLinkToViewIndex.Checked=false;
                            break;

                            default:
                            chkAddLinkToViewIndex.Checked=false;
                            break;
                    }
            }
            else
            {
                // Without a file, the generator starts from an empty settings object, which
                // button1_Click fills and saves at the end of a run.
                XMLSettings = new MVCGeneratorXML();
            }
        }

        /// <summary>
        /// Returns true when any GridChoice has the same column name as the searchable, so a
        /// searchable column that is also a lookup column yields true. An empty list yields false.
        /// </summary>
        bool IsGridChoiceFromSearchable(List<GridChoice> GridChoices, Searchable s)
        {
            foreach (GridChoice _GridChoice in GridChoices)
            {
                if (s.ColumnName == _GridChoice.ColumnName)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Generates all files for the selected entity set. It first syncs the settings entry for
        /// the current project, container and entity type. It then reads every grid row into the
        /// settings and into GridChoice, Searchable and Sortable lists, hands those lists to the
        /// template classes and writes each template's ToString output. Every file is overwritten,
        /// but only newly created files are added to the project, so repeated runs do not duplicate
        /// project items.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            XMLSettings.AddLinkToViewIndex = chkAddLinkToViewIndex.Checked.ToString();

            

            // Looks up the saved entry by the three combo texts. On a first run for this entity,
            // one is created and added, so the column loop below always has a target.
            MVCGeneratorXMLEntityTypes _CurrentSettingsEntityType = GetCurrentSettingsEntityType();

            if (_CurrentSettingsEntityType == null)
            {
                _CurrentSettingsEntityType = new MVCGeneratorXMLEntityTypes();

                _CurrentSettingsEntityType.Project = cboProject.Text;
                _CurrentSettingsEntityType.EntityContainer = cboEntityClass.Text;
                _CurrentSettingsEntityType.EntityType = cboModelClass.Text;

                XMLSettings.MVCGeneratorXMLEntityTypess.Add(_CurrentSettingsEntityType);
            }

            // Clears the log. AddToTextBox1 prepends each later message, so the newest line shows
            // first.
            textBox1.Text ="";
            

            
            
            // The RootNamespace of the target project becomes the namespace passed to every
            // template.
            string _ProjNameSpaceName = GetTargetProject().Properties.Item("RootNamespace").Value.ToString();
            
            string _ModelName = cboModelClass.Text;

            List<GridChoice> _GridChoices = new List<GridChoice>();
            List<Searchable> _Searchables = new List<Searchable>();
            List<Sortable> _Sortables = new List<Sortable>();

            string _PluralRow = "";

            // The entity set name serves as the plural form and names the controller, view folder
            // and models file; for example, set 'Orders' gives OrdersController.cs and
            // Views/Orders.
            _PluralRow = SelectedEntitySet.Name;

            // Estimates
            string _SingularRow = "";

            // The entity type name serves as the singular form, for example 'Order', and is
            // compared below with navigation property FromRole values.
            _SingularRow = SelectedEntitySet.EntityTypeLink.Name;

            // estimates
            string _LowerCaseSingularRow = _SingularRow.ToLower();

            // Estimates
            string _KeyFieldName = SelectedEntitySet.EntityTypeLink.Keys[0];

            // Only the first key property is used, and its type comes from the entity type's
            // GetTypeName.
            string _KeyType = SelectedEntitySet.EntityTypeLink.GetTypeName(_KeyFieldName);

            // Runs once per grid row; LoadOptionsGrid created one row per entity property, in
            // property order.
            for (int _Index = 0; _Index <= grd.Rows.Count - 1; _Index++)
            {
                DataGridViewRow _Row = grd.Rows[_Index];

                // Field name, detail status and data type are read with ToString directly.
                // LoadOptionsGrid always fills these three cells.
                string _PropertyName = _Row.Cells[GridChoiceCells.FieldNameColumnIndex].Value.ToString();
                string _cboDetailStatus = _Row.Cells[GridChoiceCells.ShowInDetailViewColumnIndex].Value.ToString();
                // An IsSearchable cell that was neither restored from settings nor clicked still
                // holds null here.
                bool _chkShowInMasterView = Basics.ToBoolean(_Row.Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value);
                bool _chkIsSearchable = Basics.ToBoolean(_Row.Cells[GridChoiceCells.IsSearchableColumnIndex].Value);
                string _KeyValue = "";
                // Key, linked-table and display cells stay null on rows without a lookup, so each
                // falls back to an empty string.
                if (_Row.Cells[GridChoiceCells.KeyColumnIndex].Value == null)
                {
                    ;
                }
                else
                {
                    _KeyValue = _Row.Cells[GridChoiceCells.KeyColumnIndex].Value.ToString();
                }

                string _LinkTable = "";
                if (_Row.Cells[GridChoiceCells.LinkedTableColumnIndex].Value == null)
                {
                    ;
                }
                else
                {
                    _LinkTable = _Row.Cells[GridChoiceCells.LinkedTableColumnIndex].Value.ToString();
                }

                string _DisplayField = "";

                if (_Row.Cells[GridChoiceCells.DisplayColumnIndex].Value == null)
                {
                    ;
                }
                else
                {
                    _DisplayField = _Row.Cells[GridChoiceCells.DisplayColumnIndex].Value.ToString();
                }

                string _DataType = _Row.Cells[GridChoiceCells.TypeColumnIndex].Value.ToString();

                MVCGeneratorXMLXML.Column _Column = null;

                // Find MVCGeneratorXMLXML.Column for this cbo/chk/dgv.
                foreach (MVCGeneratorXMLXML.Column c in _CurrentSettingsEntityType.Columns)
                {
                    // A saved column matches only when both name and data type agree. If a
                    // property's type changed in the model, a new settings column is added beside
                    // the old one.
                    if (c.FieldName == _PropertyName)
                    {
                        if (c.DataType == _DataType)
                        {
                            _Column = c;
                            break;
                        }
                    }
                }

                // If not found, build it and add it to the entity.
                if (_Column == null)
                {
                    _Column = new MVCGeneratorXMLXML.Column();

                    _Column.DataType = _DataType;
                    _Column.FieldName = _PropertyName;

                    _CurrentSettingsEntityType.Columns.Add(_Column);
                }

                // The row's current choices always overwrite the saved values. Booleans are stored
                // as 'True' or 'False' text, which LoadOptionsGrid later compares in upper case.
                _Column.ComboBoxColumn = _LinkTable;
                _Column.DisplayField = _DisplayField;
                _Column.IsSearchable = _chkIsSearchable.ToString();
                _Column.Key = _KeyValue;
                _Column.ShowInDetailView = _cboDetailStatus;
                _Column.ShowInMasterView = _chkShowInMasterView.ToString();

                // Copies the view choices onto the matching model property, which the template
                // classes reach through SelectedEntitySet.
                foreach (EDMXParserV1.Property _Property in SelectedEntitySet.EntityTypeLink.Properties)
                {
                    if (_Property.Name == _PropertyName)
                    {
                        _Property.IsInDetailView = _cboDetailStatus;
                        _Property.IsInMasterView = _chkShowInMasterView;
                        break;
                    }
                }
                                
                // build any needed keys
                if (Basics.IsNull(_Row.Cells[GridChoiceCells.LinkedTableColumnIndex].Value) || _LinkTable == "")
                {

                }
                else
                {
                    // A GridChoice is built only for rows whose linked-table cell holds a
                    // non-empty name. PrimaryTable is that name, which LoadOptionsGrid filled from
                    // a navigation property's name.
                    GridChoice _GridChoice = new GridChoice();

                    _GridChoice.ColumnName = _PropertyName;
                    _GridChoice.PrimaryKey = _KeyValue;
                    _GridChoice.PrimaryTable = _LinkTable;
                    _GridChoice.DisplayColumnName = _DisplayField;

                    // Loop through all properties on the Model Type
                    foreach (EDMXParserV1.Property p in SelectedEntitySet.EntityTypeLink.Properties)
                    {
                        // If its the right property...
                        if (p.Name == _GridChoice.ColumnName)
                        {
                            // Loop through all Nav Properties on the Model Type
                            foreach (EDMXParserV1.NavigationProperty np in SelectedEntitySet.EntityTypeLink.NavigationProperties)
                            {
                                // If the FromRole is the TableName of this Model Type...
                                if (np.FromRole == _SingularRow)
                                {
                                    // If the ToRole is the FromRole...
                                    if (np.ToRole == _GridChoice.PrimaryTable)
                                    {
                                        // Loop through the AssociationsEnds
                                        foreach (EDMXParserV1.AssociationEnd AE in np.Association.AssociationEnds)
                                        {
                                            // if we've found the ForeignKey Relationship
                                            if (AE.Role == _GridChoice.PrimaryTable)
                                            {
                                                // Nullability of the link comes from the
                                                // multiplicity of the association end on the linked
                                                // side. For example, '0..1' starts with '0..' and
                                                // marks the lookup nullable, while '1' leaves the
                                                // flag as it was.
                                                string _MultiplicityString = AE.Multiplicity;
                                                if (_MultiplicityString.StartsWith("0.."))
                                                {
                                                    _GridChoice.CanLinkedTableBeNull = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The choice is added even when no navigation property matched the roles
                    // above; only the nullability flag depends on that search.
                    _GridChoices.Add(_GridChoice);
                }

                

                // Searchables
                // if empty, take no action
                if (Basics.IsNull(_Row.Cells[GridChoiceCells.IsSearchableColumnIndex].Value))
                {

                }
                else
                {
                    // When the cell holds a value, it is read again with Convert.ToBoolean, which
                    // replaces the earlier Basics result. A null cell keeps that earlier value.
                    _chkIsSearchable = Convert.ToBoolean(_Row.Cells[GridChoiceCells.IsSearchableColumnIndex].Value);
                }

                if (_chkIsSearchable)
                {
                    // Searchables are linked both ways with their model property, so the templates
                    // can reach either one from the other.
                    Searchable _Searchable = new Searchable();

                    _Searchable.ColumnName = _PropertyName;
                    _Searchable.IsSearchable = true;

                    foreach (EDMXParserV1.Property p in SelectedEntitySet.EntityTypeLink.Properties)
                    {
                        if (_Searchable.ColumnName == p.Name)
                        {
                            _Searchable.Property = p;

                            p.Searchable = _Searchable; 

                            break;
                        }
                    }

                    _Searchables.Add(_Searchable);
                }

                // Sortables
                Sortable _Sortable = new Sortable();

                // Every row becomes a sortable whatever the grid choices are; the grid has no sort
                // column.
                _Sortable.ColumnName = _PropertyName;
                _Sortable.IsSortable = true;

                foreach (EDMXParserV1.Property p in SelectedEntitySet.EntityTypeLink.Properties)
                {
                    if (_Sortable.ColumnName == p.Name)
                    {
                        _Sortable.Property = p;
                        p.Sortable = _Sortable;
                        break;
                    }
                }

                _Sortables.Add(_Sortable);
            }

            // Pairs each searchable with the lookup choice of the same column, in both directions.
            // A searchable column without a lookup keeps no GridChoice.
            foreach (Searchable s in _Searchables)
            {
                foreach (GridChoice _GridChoice in _GridChoices)
                {
                    if (s.ColumnName == _GridChoice.ColumnName)
                    {
                        _GridChoice.Searchable = s;

                        s.GridChoice = _GridChoice;

                        break;
                    }
                }
            }


            // True when any navigation property's name equals a chosen linked table. Because
            // linked-table values come from navigation property names, that holds whenever some
            // row kept its lookup. The flag is passed to the controller and several view
            // templates.
            bool ContainsNavigationProperty=false;
            foreach (EDMXParserV1.NavigationProperty np in SelectedEntitySet.EntityTypeLink.NavigationProperties)
            {
                foreach (GridChoice _GridChoice in _GridChoices)
                {
                    if (np.Name == _GridChoice.PrimaryTable)
                    {
                        ContainsNavigationProperty = true;
                        break;
                    }
                }
                if (ContainsNavigationProperty)
                {
                    break;
                }
            }
            

            // The controller template receives every collected value. Its ToString output is both
            // the file text and the source of the logged length.
            ControllersCS _ControllersCS = new ControllersCS(_ProjNameSpaceName,
            _GridChoices,
            _Searchables, 
            _Sortables, 
            _PluralRow, 
            _SingularRow, 
            _LowerCaseSingularRow, 
            _KeyFieldName, 
            _KeyType, 
            ContainsNavigationProperty,
            SelectedEntitySet,
            SelectedEDMX);

            string ProjectDirectory = GetProjectDirectory(GetTargetProject());
            // The Controllers folder is created on disk if needed; this call does not add the
            // folder to the project.
            string TargetControllerDirectoryName = Path.Combine(ProjectDirectory, "Controllers");

            if (!Directory.Exists(TargetControllerDirectoryName))
            {
                AddToTextBox1("Creating folder: " + TargetControllerDirectoryName);
                Directory.CreateDirectory(TargetControllerDirectoryName);
            }
            
            string TargetViewDirectoryName = Path.Combine(ProjectDirectory, "Views");
            // The view folder is Views/<plural>, for example Views/Orders.
            string TargetControllerViewDirectoryName = Path.Combine(TargetViewDirectoryName, _PluralRow);
            if (!Directory.Exists(TargetControllerViewDirectoryName))
            {
                AddToTextBox1("Creating Directory: " + TargetControllerViewDirectoryName);
                Directory.CreateDirectory(TargetControllerViewDirectoryName);
            }
            
            
            string ControllerFilename = Path.Combine(TargetControllerDirectoryName, _PluralRow + "Controller.cs");

            // Existence is checked before writing, because the write creates the file and would
            // hide whether it is new.
            bool _Exists = false;
            if (File.Exists(ControllerFilename))
            {
                _Exists = true;
            }

            // WriteAllText replaces any existing file, so edits made to a previously generated
            // controller are lost.
            File.WriteAllText(ControllerFilename, _ControllersCS.ToString());

            AddToTextBox1("Writing: " + _PluralRow + "Controller.cs " + _ControllersCS.ToString().Length + " bytes");

            if (!_Exists)
            {
                // Only a newly created file is registered with the project, so rerunning does not
                // add the same file twice.
                GetTargetProject().ProjectItems.AddFromFile(ControllerFilename);
                AddToTextBox1("Adding to project: " + ControllerFilename);
            }




            CreateCSHtml _CreateCSHtml = new CreateCSHtml(_ProjNameSpaceName,_SingularRow, ContainsNavigationProperty);

            // Creates the view folder and adds it to the project only when it is missing on disk.
            CreateViewDirectoryInProjectIfNecessary(TargetControllerViewDirectoryName);

            string ViewFilename = Path.Combine(TargetControllerViewDirectoryName, "Create.cshtml");

            // Add Create.cshtml
            // -----------------
            bool _bCreateExists = false;
            if (File.Exists(ViewFilename))
            {
                _bCreateExists = true;
            }
            // Same pattern as the controller: record whether the file exists, overwrite it, and
            // register it only when new.
            File.WriteAllText(ViewFilename, _CreateCSHtml.ToString());

            // output
            AddToTextBox1("Writing: Create.cshtml" + _CreateCSHtml.ToString().Length + " bytes");
            // only add once
            if (!_bCreateExists)
            {
                // add view to project
                GetTargetProject().ProjectItems.AddFromFile(ViewFilename);
            }
            // -----------------


            // Add Edit.schtml
            // -----------------
            EditCSHtml _EditCSHtml = new EditCSHtml(_ProjNameSpaceName,_SingularRow, _KeyFieldName,ContainsNavigationProperty);
            
            ViewFilename = Path.Combine(TargetControllerViewDirectoryName, "Edit.cshtml");

            bool _EditExists = false;
            if (File.Exists(ViewFilename))
            {
                _EditExists = true;
            }

            File.WriteAllText(ViewFilename, _EditCSHtml.ToString());

            AddToTextBox1("Writing: Edit.schtml " + _EditCSHtml.ToString().Length + " bytes");

            if (!_EditExists)
            {
                GetTargetProject().ProjectItems.AddFromFile(ViewFilename);
            }
            // -----------------


            // Add Index.cshtml
            // -----------------
            IndexCSHtml _IndexCSHtml = new IndexCSHtml(_ProjNameSpaceName,_GridChoices, _Searchables, _Sortables, _SingularRow, _KeyFieldName, SelectedEntitySet);

            // The Index view receives the grid, search and sort lists together with the key field
            // and entity set.
            ViewFilename = Path.Combine(TargetControllerViewDirectoryName, "Index.cshtml");

            bool _IndexExists = false;
            if (File.Exists(ViewFilename))
            {
                _IndexExists = true;
            }

            File.WriteAllText(ViewFilename, _IndexCSHtml.ToString());

            AddToTextBox1("Writing File: Index.cshtml " + _IndexCSHtml.ToString().Length + " bytes");

            if (!_IndexExists)
            {
                GetTargetProject().ProjectItems.AddFromFile(ViewFilename);
            }
            // -----------------

            DetailsCSHtml _DetailsCSHtml = new DetailsCSHtml(_ProjNameSpaceName,_SingularRow, ContainsNavigationProperty, _KeyFieldName,SelectedEntitySet,_GridChoices);

            ViewFilename = Path.Combine(TargetControllerViewDirectoryName, "Details.cshtml");

            bool _DetailsExists = false;
            if (File.Exists(ViewFilename))
            {
                _DetailsExists = true;
            }

            File.WriteAllText(ViewFilename, _DetailsCSHtml.ToString());

            AddToTextBox1("Writing Details.cshtml " + _DetailsCSHtml.ToString().Length + " bytes ");

            if (!_DetailsExists)
            {
                GetTargetProject().ProjectItems.AddFromFile(ViewFilename);
            }

            DeleteCSHtml _DeleteCSHtml = new DeleteCSHtml(_ProjNameSpaceName,_SingularRow, SelectedEntitySet);

            ViewFilename = Path.Combine(TargetControllerViewDirectoryName, "Delete.cshtml");

            bool _DeleteExists = false;
            if (File.Exists(ViewFilename))
            {
                _DeleteExists = true;
            }

            File.WriteAllText(ViewFilename, _DeleteCSHtml.ToString());

            AddToTextBox1("Writing Delete.cshtml " + _DeleteCSHtml.ToString().Length + " bytes");

            if (!_DeleteExists)
            {
                GetTargetProject().ProjectItems.AddFromFile(ViewFilename);
            }

            
            // -----------------
            CreateOrEditcshtml _CreateOrEditcshtml = new CreateOrEditcshtml(_ProjNameSpaceName,_GridChoices, _SingularRow, ContainsNavigationProperty, SelectedEntitySet);

            // The partial view is written as _CreateOrEdit.cshtml next to the other views of this
            // entity set.
            ViewFilename = Path.Combine(TargetControllerViewDirectoryName, "_CreateOrEdit.cshtml");

            bool _CreateOrEditExists = false;
            if (File.Exists(ViewFilename))
            {
                _CreateOrEditExists = true;
            }

            File.WriteAllText(ViewFilename, _CreateOrEditcshtml.ToString());

            AddToTextBox1("Writing: _CreateOrEdit.cshtml " + _CreateOrEditcshtml.ToString().Length + " bytes");

            if (!_CreateOrEditExists)
            {
                GetTargetProject().ProjectItems.AddFromFile(ViewFilename);
            }

            // Add Model
            ModelsCS _ModelsCS = new ModelsCS(_ProjNameSpaceName,_GridChoices, _Searchables, _Sortables,_SingularRow,SelectedEntitySet);
            // The Models folder and its Base subfolder are only created on disk here.
            string _ModelTargetDirectory = Path.Combine(ProjectDirectory, "Models");

            if (!Directory.Exists(_ModelTargetDirectory))
            {
                Directory.CreateDirectory(_ModelTargetDirectory);
            }

            // add to target
            string _ModelFileName = Path.Combine(_ModelTargetDirectory, _PluralRow + "Models.cs");

            bool _ModelExists = false;
            if (File.Exists(_ModelFileName))
            {
                _ModelExists = true;
            }
            // The models file is named after the plural, for example OrdersModels.cs.
            File.WriteAllText(_ModelFileName, _ModelsCS.ToString());

            AddToTextBox1("Writing Models.cs " + _ModelsCS.ToString().Length + " bytes");

            if (!_ModelExists)
            {
                GetTargetProject().ProjectItems.AddFromFile(_ModelFileName);
            }
            

            string _ModelBaseTargetDirectory = Path.Combine(_ModelTargetDirectory, "Base");

            if (Directory.Exists(_ModelBaseTargetDirectory))
            {
                
            }
            else
            {
                Directory.CreateDirectory(_ModelBaseTargetDirectory);
            }

            // add to target
            string _BasicIndexPageFileName = Path.Combine(_ModelTargetDirectory, "Base", "BasicIndexPage.cs");

            bool _BasicIndexPageExists = false;
            if (File.Exists(_BasicIndexPageFileName))
            {
                _BasicIndexPageExists = true;
            }
            // BasicIndexPage takes no entity input, so every run writes the same file into
            // Models/Base.
            BasicIndexPage _BasicIndexPage = new BasicIndexPage();


            File.WriteAllText(_BasicIndexPageFileName,_BasicIndexPage.ToString());

            if (_BasicIndexPageExists)
            {
                
            }
            else
            {
                GetTargetProject().ProjectItems.AddFromFile(_BasicIndexPageFileName);
            }



            // Optional:  Add Link in the /Views/Home/Index.cshtml file

            bool _IsChecked = chkAddLinkToViewIndex.Checked;

            // The home page path is Views/Home/Index.cshtml under the project.
            string HomeIndex = Path.Combine(TargetViewDirectoryName, "Home", "Index.cshtml");

            if (_IsChecked && File.Exists(HomeIndex))
            {
                string HomeIndexContents = File.ReadAllText(HomeIndex);
                // The link text uses the model combo's text, which is the entity set name. For
                // 'Orders' it is <br />@Html.ActionLink("Orders", "Index", "Orders").
                string Link = "<br />@Html.ActionLink(\"" + _ModelName + "\", \"Index\", \"" + _ModelName + "\")";
                // The exact link string is searched for first, so a second run for the same entity
                // appends nothing. A link formatted differently is not recognized.
                if (HomeIndexContents.Contains(Link))
                {

                }
                else
                {
                    // Appends a line break and then the link at the end of the file, after any
                    // existing markup.
                    StreamWriter SW = File.AppendText(HomeIndex);
                    SW.WriteLine();
                    SW.WriteLine(Link);
                    SW.Close();
                }
            }

            // Settings are saved only after all files are written, so an exception earlier in the
            // run leaves the saved file as it was.
            XMLSettings.Save(GetSolutionFolder());

            AddToTextBox1("Done !  Close this window and reload any files you have open.");
        }

        /// <summary>
        /// Returns the first saved entry whose project, container and entity type equal the three
        /// combo texts, or null if none does. Both the grid loader and the generator rely on this
        /// lookup.
        /// </summary>
        MVCGeneratorXMLXML.MVCGeneratorXMLEntityTypes GetCurrentSettingsEntityType()
        {
            MVCGeneratorXMLEntityTypes _CurrentEntityType = null;
            foreach (MVCGeneratorXMLEntityTypes _Entitytype in XMLSettings.MVCGeneratorXMLEntityTypess)
            {
                if (_Entitytype.Project == cboProject.Text)
                {
                    if (_Entitytype.EntityContainer == cboEntityClass.Text)
                    {
                        if (_Entitytype.EntityType == cboModelClass.Text)
                        {
                            _CurrentEntityType = _Entitytype;

                            break;
                        }
                    }
                }
            }

            return _CurrentEntityType;

        }

        /// <summary>
        /// Creates the folder and registers it with the project only when it does not exist on
        /// disk; an existing folder is left untouched.
        /// </summary>
        void CreateViewDirectoryInProjectIfNecessary(string TargetViewDirectoryName)
        {
            bool _Exists = Directory.Exists(TargetViewDirectoryName);

            if (_Exists)
            {

            }
            else
            {
                AddToTextBox1("Adding Directory: " + TargetViewDirectoryName);
                Directory.CreateDirectory(TargetViewDirectoryName);

                GetTargetProject().ProjectItems.AddFromDirectory(TargetViewDirectoryName);
            }
        }

        /// <summary>
        /// The entity set chosen in the third combo. It is set by
        /// cboModelClass_SelectedIndexChanged and read by LoadOptionsGrid and button1_Click.
        /// </summary>
        EDMXParserV1.EntitySet SelectedEntitySet = null;

        /// <summary>
        /// Refills the entity-set combo from the first model in the current project whose container
        /// name matches, records that model as SelectedEDMX, then selects the first set, which
        /// loads the grid. If no container matches, the combo stays empty and SelectedEDMX keeps
        /// its previous value.
        /// </summary>
        private void cboEntityClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboModelClass.Items.Clear();

            foreach (Edmx _Edmx in this.EdmxSet[cboProject.Text].ToArray())
            {
                if (_Edmx.Runtime.ConceptualModels.Schema.EntityContainer.Name == cboEntityClass.Text)
                {
                    SelectedEDMX = _Edmx;
                    foreach (EDMXParserV1.EntitySet _EntitySet in _Edmx.Runtime.ConceptualModels.Schema.EntityContainer.EntitySets)
                    {
                        cboModelClass.Items.Add(_EntitySet.Name);
                    }
                    break;
                }
            }

            if (cboModelClass.Items.Count > 0)
            {
                cboModelClass.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the grid with one row per property of the selected entity type. Each row gets
        /// defaults first, and saved values then override them. The primary key row is then forced
        /// out of the views, and finally any property joined by a referential constraint gets its
        /// lookup choices. button1_Click later reads these cells by the same GridChoiceCells
        /// indexes.
        /// </summary>
        void LoadOptionsGrid()
        {
            // clear out the grid and prepare a new one

            // Estimates
            string _KeyFieldName = SelectedEntitySet.EntityTypeLink.Keys[0];

            grd.Rows.Clear();
            grd.DataSource = null;

            // May be null on a first run for this entity, in which case every row keeps its
            // defaults.
            MVCGeneratorXMLXML.MVCGeneratorXMLEntityTypes _CurrentSettingsEntityType = GetCurrentSettingsEntityType();

            foreach (EDMXParserV1.Property _Property in SelectedEntitySet.EntityTypeLink.Properties)
            {
                MVCGeneratorXMLXML.Column _CurrentSettingsColumn = GetCurrentSettingsColumnFromProperty(_CurrentSettingsEntityType, _Property);
                int _rowIndex = grd.Rows.Add();

                grd.Rows[_rowIndex].Cells[GridChoiceCells.FieldNameColumnIndex].Value = _Property.Name;
                grd.Rows[_rowIndex].Cells[GridChoiceCells.TypeColumnIndex].Value = _Property.Type;

                // The master view defaults to shown; a saved value other than TRUE or FALSE leaves
                // that default.
                grd.Rows[_rowIndex].Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value = true;

                if (_CurrentSettingsColumn==null)
                {
                }
                else
                {
                    switch (_CurrentSettingsColumn.ShowInMasterView.ToUpper())
                    {
                        case "TRUE":
                            grd.Rows[_rowIndex].Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value = true;
                            break;

                        case "FALSE":
                            grd.Rows[_rowIndex].Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value = false;
                            break;
                    }
                }

                // Each detail cell gets its own item list of No, View and Edit, defaulting to
                // Edit. A saved value outside those three keeps Edit.
                DataGridViewComboBoxCell _DataGridViewComboBoxCell = grd.Rows[_rowIndex].Cells[GridChoiceCells.ShowInDetailViewColumnIndex] as DataGridViewComboBoxCell;
                _DataGridViewComboBoxCell.Items.Add("No");
                _DataGridViewComboBoxCell.Items.Add("View");
                _DataGridViewComboBoxCell.Items.Add("Edit");
                _DataGridViewComboBoxCell.Value = "Edit";

                if (_CurrentSettingsColumn == null)
                {
                }
                else
                {
                    switch (_CurrentSettingsColumn.ShowInDetailView.ToUpper())
                    {
                        case "EDIT":
                            _DataGridViewComboBoxCell.Value = "Edit";
                            break;

                        case "NO":
                            _DataGridViewComboBoxCell.Value = "No";
                            break;
                            
                            case "VIEW":
                            _DataGridViewComboBoxCell.Value = "View";
                            break;
                            
                    }
                }

                if (_CurrentSettingsColumn==null)
                {
                }
                else
                {
                    // Searchable is only set from saved settings; otherwise the cell stays null.
                    switch (_CurrentSettingsColumn.IsSearchable.ToUpper())
                    {
                        case "TRUE":
                            grd.Rows[_rowIndex].Cells[GridChoiceCells.IsSearchableColumnIndex].Value = true;
                            break;

                        case "FALSE":
                            grd.Rows[_rowIndex].Cells[GridChoiceCells.IsSearchableColumnIndex].Value = false;
                            break;
                    }
                }

                

                

                // Set when a navigation property supplies lookup choices for this row; otherwise
                // the lookup cells are hidden after the loop.
                bool AtLeastOneRowFound = false;

                // Identify the primary key and hide it
                if (_KeyFieldName == _Property.Name)
                {
                    // The key row is forced out of the master view and offered only No or View for
                    // the detail view. This overrides any saved value, because it runs after the
                    // saved settings were applied.
                    grd.Rows[_rowIndex].Cells[GridChoiceCells.ShowInMasterViewColumnIndex].Value = false;
                    _DataGridViewComboBoxCell.Value = "No";
                    _DataGridViewComboBoxCell.Items.Remove("Edit");
                }

                // Looks for the first navigation property whose association has a referential
                // constraint naming this property on either the dependent or the principal side.
                // Only the first PropertyRef of each side is compared.
                foreach (EDMXParserV1.NavigationProperty _NavigationProperty in SelectedEntitySet.EntityTypeLink.NavigationProperties)
                {
                    // The primary key is never a lookup column.
                    if (_KeyFieldName == _Property.Name)
                    {
                    }
                    else if (_NavigationProperty.Association.ReferentialConstraint == null)
                    {
                    }
                    else if (_NavigationProperty.Association.ReferentialConstraint.Dependent.PropertyRefs[0].Name == _Property.Name
                        ||
                        _NavigationProperty.Association.ReferentialConstraint.Principal.PropertyRefs[0].Name == _Property.Name
                        )
                    {

                        // we know this is our key

                        // In EDMX Form, linked tables can come from either end of the association.

                        // Using the term Principal to imply the Primary Table.


                        string PrincipalRole = _NavigationProperty.Association.ReferentialConstraint.Principal.Role;

                        // Get the EntityType
                        AssociationEnd PrincipalAssociationEnd = null;
                        // Finds the association end that plays the principal role; its entity type
                        // supplies the candidates for the display column.
                        foreach (AssociationEnd ae in _NavigationProperty.Association.AssociationEnds)
                        {
                            if (ae.Role == PrincipalRole)
                            {
                                PrincipalAssociationEnd = ae;
                                break;
                            }
                        }


                        // Add a name to the Principle choices
                        DataGridViewComboBoxCell LinkedTable = grd.Rows[_rowIndex].Cells[GridChoiceCells.LinkedTableColumnIndex] as DataGridViewComboBoxCell;
                        // The empty item lets the user turn the lookup off. The second item is the
                        // navigation property name, which becomes GridChoice.PrimaryTable in
                        // button1_Click.
                        LinkedTable.Items.Add("");

                        LinkedTable.Items.Add(_NavigationProperty.Name);

                        // A saved blank choice means no lookup, and it stays blank.
                        bool SavedBlank = _CurrentSettingsEntityType != null && _CurrentSettingsColumn != null && _CurrentSettingsColumn.ComboBoxColumn == "";
                        // Requiring a saved entity type excludes the blank column that
                        // GetCurrentSettingsColumnFromProperty makes when nothing is saved, so
                        // that column never counts as a saved blank and a first run selects the
                        // navigation property.
                        LinkedTable.Value = SavedBlank ? "" : _NavigationProperty.Name;

                        // The Key column shows the principal side's first key property, for
                        // example CategoryId for a link to Category.
                        grd.Rows[_rowIndex].Cells[GridChoiceCells.KeyColumnIndex].Value = _NavigationProperty.Association.ReferentialConstraint.Principal.PropertyRefs[0].Name;


                        AtLeastOneRowFound = true;

                        // pick the displayer
                        DataGridViewComboBoxCell Display = grd.Rows[_rowIndex].Cells[GridChoiceCells.DisplayColumnIndex] as DataGridViewComboBoxCell;

                        // The display choice prefers a match for the saved DisplayField, then a
                        // guess, then the first property. The guess is the last property whose
                        // lower-cased name contains 'name' or 'desc'; for example, Id,
                        // CategoryName and Description give Description.
                        string nameGuess = "";
                        string Suggested = "";
                        foreach (EDMXParserV1.Property _ChildProperty in PrincipalAssociationEnd.EntityType.Properties)
                        {
                            Display.Items.Add(_ChildProperty.Name);

                            if (_ChildProperty.Name.ToLower().Contains("name"))
                            {

                                nameGuess = _ChildProperty.Name;

                            }
                            if (_ChildProperty.Name.ToLower().Contains("desc"))
                            {

                                nameGuess = _ChildProperty.Name;

                            }
                            // The saved display field is matched case-insensitively, and the
                            // principal's own spelling of the name is kept.
                            if (_CurrentSettingsColumn != null && _CurrentSettingsColumn.DisplayField != null && _ChildProperty.Name.ToLower() == _CurrentSettingsColumn.DisplayField.ToLower())
                            {
                                Suggested = _ChildProperty.Name;
                            }
                        }
                        // With no principal properties, the display cell stays empty.
                        if (Display.Items.Count > 0)
                        {
                            if (Suggested == "")
                            {
                                if (nameGuess.Length == 0)
                                {
                                    Display.Value = Display.Items[0].ToString();
                                }
                                else
                                {
                                    Display.Value = nameGuess;
                                }
                            }
                            else
                            {
                                Display.Value = Suggested;
                            }
                        }

                        // we've found it, so break
                        break;
                    }
                    else
                    {

                    }
                }
                // End loop through Associations

                if (!AtLeastOneRowFound)
                {
                    // When this property has no lookup, the linked-table and display cells show no
                    // drop-down and keep null values, which button1_Click reads as empty strings.
                    DataGridViewComboBoxCell LinkedTable = grd.Rows[_rowIndex].Cells[GridChoiceCells.LinkedTableColumnIndex] as DataGridViewComboBoxCell;
                    LinkedTable.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

                    LinkedTable = grd.Rows[_rowIndex].Cells[GridChoiceCells.DisplayColumnIndex] as DataGridViewComboBoxCell;
                    LinkedTable.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                }
            }
        }

        /// <summary>
        /// Finds the saved column for a property by both name and type. With no saved entity type,
        /// it returns a new blank column that is not added to any settings. With a saved entity
        /// type but no match, it returns null.
        /// </summary>
        private static MVCGeneratorXMLXML.Column GetCurrentSettingsColumnFromProperty(MVCGeneratorXMLEntityTypes CurrentEntityType, EDMXParserV1.Property p)
        {
            MVCGeneratorXMLXML.Column _CurrentSettingsColumn=null;

            if (CurrentEntityType == null)
            {
                _CurrentSettingsColumn = new MVCGeneratorXMLXML.Column();
            }
            else
            {
            foreach (MVCGeneratorXMLXML.Column _Column in CurrentEntityType.Columns)
            {
                if (_Column.FieldName == p.Name)
                {
                    if (_Column.DataType == p.Type)
                    {
                        _CurrentSettingsColumn = _Column;
                        break;
                    }
                }
                else
                {
                }

            }
            }
            return _CurrentSettingsColumn;
        }

        /// <summary>
        /// Refills the container combo with one container name per model in the chosen project and
        /// selects the first, which cascades into the entity-set combo and the grid.
        /// </summary>
        private void cboProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // populate the Entity Container list
            string _ProjName = cboProject.Text;

            cboEntityClass.Items.Clear();

            foreach (Edmx _Edmx in this.EdmxSet[_ProjName].ToArray())
            {
                cboEntityClass.Items.Add(_Edmx.Runtime.ConceptualModels.Schema.EntityContainer.Name);
            }

            if (cboEntityClass.Items.Count > 0)
            {
                cboEntityClass.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reads the ReferentialConstraint children of an association XML node into Relationship
        /// records in Relationships. Principal gives the primary table and key, and Dependent gives
        /// the pointing table and its foreign key. When a side lists several PropertyRef elements,
        /// the last one is kept.
        /// </summary>
        void ProcessAssociation(string FileName, XmlNode Node)
        {
            // For our purposes we are expecting a Principal and a Dependent
            // The Principal is the Primary Table, the Dependent is the table that points to it

            // Effectively:  PrimaryKey is the Key of the Primary table
            //               DependentKey is the foreign key of the Dependent Key

            foreach (XmlNode n in Node.ChildNodes)
            {
                
                if (n.Name == "ReferentialConstraint")
                {
                    Relationship _R = new Relationship();

                    // FileName is the model path with .edmx replaced by .Designer.cs; for example,
                    // Model.edmx becomes Model.Designer.cs.
                    _R.FileName = FileName.Replace(".edmx", ".Designer.cs");

                    foreach (XmlNode O in n.ChildNodes)
                    {
                        if (O.Name == "Principal")
                        {

                           
                            string r = O.Attributes.GetNamedItem("Role").Value;

                            _R.PrimaryTable = r;
                            // now find the PropertyRef Name, which is the primary key for the table
                            foreach (XmlNode Node2 in O.ChildNodes)
                            {
                                if (Node2.Name == "PropertyRef")
                                {
                                    string pk = Node2.Attributes.GetNamedItem("Name").Value;

                                    _R.PrimaryKey = pk;
                                }
                            }
                        }

                        if (O.Name == "Dependent")
                        {
                            string r = O.Attributes.GetNamedItem("Role").Value;

                            _R.DependentTable = r;         

                            foreach (XmlNode Node2 in O.ChildNodes)
                            {
                                if (Node2.Name == "PropertyRef")
                                {
                                    string pk = Node2.Attributes.GetNamedItem("Name").Value;

                                    _R.DependentKey = pk;
                                }
                            }
                        }
                                              
                    }
                    
                    

                    // Relationships are compared by a slash-joined key of all five fields, for
                    // example CategoryId/Product/Model.Designer.cs/Id/Category, so a constraint
                    // read twice is stored once.
                    string newKey = _R.DependentKey + "/" + _R.DependentTable + "/" + _R.FileName + "/" + _R.PrimaryKey + "/" + _R.PrimaryTable;

                    bool Found = false;

                    foreach (Relationship _Relationship in Relationships)
                    {
                        string existingKey = _Relationship.DependentKey + "/" + _Relationship.DependentTable + "/" + _Relationship.FileName + "/" + _Relationship.PrimaryKey + "/" + _Relationship.PrimaryTable;

                        if (existingKey == newKey)
                        {
                            Found = true;
                            break;
                        }
                    }

                    if (!Found)
                    {
                        Relationships.Add(_R);
                    }
                }
            }
        }

        /// <summary>
        /// Relationships collected by ProcessAssociation, without duplicates.
        /// </summary>
        List<Relationship> Relationships = new List<Relationship>();

        /// <summary>
        /// Commits each edit as soon as a cell turns dirty, so a check box click or a combo pick
        /// lands in the cell's Value right away rather than when focus leaves the cell.
        /// button1_Click reads only Value.
        /// </summary>
        private void grd_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (grd.IsCurrentCellDirty)
            {
                grd.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            if (grd.CurrentCell.GetType().ToString() == "System.Windows.Forms.DataGridViewComboBoxCell")
            {
                if (grd.CurrentCell.ColumnIndex == GridChoiceCells.ShowInMasterViewColumnIndex)
                {

                }
            }
        }

        /// <summary>
        /// Looks for Views/Shared/_Layout.cshtml in each project, at exactly that nesting of
        /// project items, and reads it through its FullPath property. It then logs each missing
        /// script or style reference and offers to insert them.
        /// </summary>
        private void cmdCheckForValidation_Click(object sender, EventArgs e)
        {
#region solution._layout.cshtml validation

            foreach (Project proj in applicationObject.Solution.Projects)
            {
                foreach (ProjectItem item in proj.ProjectItems)
                {
                    if (item.Name == "Views")
                    {
                        foreach (ProjectItem item2 in item.ProjectItems)
                        {
                            if (item2.Name == "Shared")
                            {
                                foreach (ProjectItem item3 in item2.ProjectItems)
                                {
                                    if (item3.Name == "_Layout.cshtml")
                                    {
                                        foreach (EnvDTE.Property prop in item3.Properties)
                                        {
                                            if (prop.Name == "FullPath")
                                            {
                                                string txt = File.ReadAllText(prop.Value.ToString());

                                                bool HasMinValidateJS = false;
                                                bool HasJQueryUnobtrusiveAjaxMinJS = false;
                                                bool HasJQueryValidateUnobtrusiveMinJS = false;
                                                bool HasJQueryUI = false;
                                                bool HasJQueryUICSS = false;

                                                // Detection is by substring, so any file name
                                                // containing 'jquery-ui' counts as jQuery UI
                                                // whatever its version, though the insert below
                                                // names one specific file.
                                                HasMinValidateJS = txt.Contains("jquery.validate.min.js");
                                                HasJQueryUnobtrusiveAjaxMinJS = txt.Contains("jquery.unobtrusive-ajax.min.js");
                                                HasJQueryValidateUnobtrusiveMinJS = txt.Contains("jquery.validate.unobtrusive.min.js");
                                                HasJQueryUI = txt.Contains("jquery-ui");
                                                HasJQueryUICSS = txt.Contains("jquery.ui.all.css");



                                                bool HasHeadTag = txt.Contains("</head>");

                                                // Set when any of the five references is missing;
                                                // the prompt also needs a </head> tag to insert
                                                // before.
                                                bool bPrompt = false;

                                                if (!HasJQueryUnobtrusiveAjaxMinJS)
                                                {
                                                    AddToTextBox1("Missing: jquery.unobtrusive-ajax.min.js");
                                                    bPrompt = true;
                                                }

                                                if (!HasMinValidateJS)
                                                {
                                                    bPrompt = true;
                                                    AddToTextBox1("Missing: jquery.validate.min.js");
                                                }
                                                if (!HasJQueryValidateUnobtrusiveMinJS)
                                                {
                                                    bPrompt = true;
                                                    AddToTextBox1("Missing: jquery.validate.unobtrusive.min.js");
                                                }
                                                if (!HasJQueryUI)
                                                {
                                                    bPrompt = true;
                                                    AddToTextBox1("Missing: jquery-ui-1.8.11.min.js");
                                                }
                                                if (!HasJQueryUICSS)
                                                {
                                                    bPrompt = true;
                                                    AddToTextBox1("Missing: jquery.ui.all.css");
                                                }

                                                if (bPrompt && HasHeadTag)
                                                {
                                                    // Insertion happens only after the user answers Yes;
                                                    // answering No leaves the file unchanged.
                                                    DialogResult result = MessageBox.Show("Missing jquery references, add them?", "Add jquery references", MessageBoxButtons.YesNo);

                                                    if (result == System.Windows.Forms.DialogResult.Yes)
                                                    {
                                                        // All tags are inserted at the same index, so each
                                                        // new tag lands before the ones inserted earlier.
                                                        // The final order in the head is therefore the
                                                        // reverse of this code order. Without a
                                                        // "</head>" tag nothing is offered.
                                                        int end_tag = txt.IndexOf("</head>");

                                                        if (!HasJQueryUnobtrusiveAjaxMinJS)
                                                        {
                                                            txt=txt.Insert(end_tag,"    <script src=\"@Url.Content(\"~/Scripts/jquery.unobtrusive-ajax.min.js\")\" type=\"text/javascript\"></script>\r\n");
                                                            AddToTextBox1("Added: jquery.unobtrusive-ajax.min.js");
                                                        }
                                                        if (!HasJQueryValidateUnobtrusiveMinJS)
                                                        {
                                                            txt=txt.Insert(end_tag,"    <script src=\"@Url.Content(\"~/Scripts/jquery.validate.unobtrusive.min.js\")\" type=\"text/javascript\"></script>\r\n");
                                                            AddToTextBox1("Added: jquery.validate.unobtrusive.min.js");
                                                        }
                                                        if (!HasMinValidateJS)
                                                        {
                                                            txt=txt.Insert(end_tag,"    <script src=\"@Url.Content(\"~/Scripts/jquery.validate.min.js\")\" type=\"text/javascript\"></script>\r\n");
                                                            AddToTextBox1("Added: jquery.validate.min.js");
                                                        }
                                                        if (!HasJQueryUI)
                                                        {
                                                            txt=txt.Insert(end_tag,"    <script src=\"@Url.Content(\"~/Scripts/jquery-ui-1.8.11.min.js\")\" type=\"text/javascript\"></script>\r\n");
                                                            AddToTextBox1("Added: jquery-ui-1.8.11.min.js");
                                                        }
                                                        if (!HasJQueryUICSS)
                                                        {
                                                            txt=txt.Insert(end_tag,"    <link href=\"@Url.Content(\"~/Content/themes/base/jquery.ui.all.css\")\" rel=\"stylesheet\" type=\"text/css\"></link>\r\n");
                                                            AddToTextBox1("Added: jquery.ui.all.css");
                                                        }
                                                        // The edited layout is written back to the same path
                                                        // it was read from.
                                                        File.WriteAllText(prop.Value.ToString(),txt);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
#endregion
        }

        /// <summary>
        /// Picks the entity set with the chosen name from SelectedEDMX and reloads the grid. If no
        /// name matches, SelectedEntitySet keeps its previous value.
        /// </summary>
        private void cboModelClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (EntitySet es in SelectedEDMX.Runtime.ConceptualModels.Schema.EntityContainer.EntitySets)
            {
                if (es.Name == cboModelClass.Text)
                {
                    SelectedEntitySet = es;
                    break;
                }
            }
            LoadOptionsGrid();
        }

        /// <summary>
        /// Prepends the line, so the log reads newest first; for example, after 'A' then 'B' the
        /// box shows B above A.
        /// </summary>
        void AddToTextBox1(string s)
        {
            textBox1.Text = s + "\r\n" + textBox1.Text;
        }

       

        /// <summary>
        /// Derives the solution folder by removing the solution file name from its full path. For
        /// example, C:\src\App\App.sln is split on backslash and the platform separator, and the
        /// last part App.sln is replaced with an empty string, leaving C:\src\App\ with its
        /// trailing separator.
        /// </summary>
        string GetSolutionFolder()
        {
            string SolutionFilename = this.applicationObject.Solution.FullName;

            string[] AryOfString = SolutionFilename.Split(new char[] { '\\', Path.DirectorySeparatorChar });

            if (AryOfString.Length>0)
            {
                return SolutionFilename.Replace(AryOfString[AryOfString.Length-1],"");
            }
            else
            {
                return "";
            }
            
        }
        
        
    }
}

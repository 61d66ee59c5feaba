/*
 * Maps a generator settings XML file to objects and back. CreateNewMVCGeneratorXML reads the root
 * element and passes each MVCGeneratorXMLEntityTypes child to CreateNewMVCGeneratorXMLEntityTypes,
 * which in turn passes each Column child to CreateNewColumn. Each level copies the attributes it
 * recognises into string properties and builds its child list in document order. Save walks the
 * same tree and writes one element per object with the same attribute names, so a saved file can
 * be read back by these readers. Attributes and elements the readers do not recognise are dropped
 * and do not survive a load followed by a save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace MVCGeneratorXMLXML
{
    public partial class Column
    {
        /// <summary>
        /// Every Column field is a string, including flags such as ShowInMasterView and
        /// IsSearchable, so values are kept exactly as written in the XML and are never parsed
        /// here.
        /// </summary>
        String FieldName_;
        String DataType_;
        String ShowInMasterView_;
        String ShowInDetailView_;
        String IsSearchable_;
        String ComboBoxColumn_;
        String Key_;
        String DisplayField_;

        public String FieldName { get { return FieldName_; } set { FieldName_ = value; } }
        public String DataType { get { return DataType_; } set { DataType_ = value; } }
        public String ShowInMasterView { get { return ShowInMasterView_; } set { ShowInMasterView_ = value; } }
        public String ShowInDetailView { get { return ShowInDetailView_; } set { ShowInDetailView_ = value; } }
        public String IsSearchable { get { return IsSearchable_; } set { IsSearchable_ = value; } }
        public String ComboBoxColumn { get { return ComboBoxColumn_; } set { ComboBoxColumn_ = value; } }
        public String Key { get { return Key_; } set { Key_ = value; } }
        public String DisplayField { get { return DisplayField_; } set { DisplayField_ = value; } }

        /// <summary>
        /// Every field starts as an empty string, so a column read from an element that lacks an
        /// attribute still holds the empty string, and Save writes that attribute as empty.
        /// </summary>
        public Column()
        {
            FieldName = "";
            DataType = "";
            ShowInMasterView = "";
            ShowInDetailView = "";
            IsSearchable = "";
            ComboBoxColumn = "";
            Key = "";
            DisplayField = "";

        }

        /// <summary>
        /// Copies the attributes of a Column element by exact, case-sensitive name; attribute order
        /// does not matter because each case writes only its own property.
        /// </summary>
        public static Column CreateNewColumn(XmlNode Node)
        {
            Column C = new Column();

            foreach (XmlAttribute attr in Node.Attributes)
            {
                switch (attr.Name)
                {
                    case "FieldName":
                        C.FieldName = attr.Value;
                        break;
                    case "DataType":
                        C.DataType = attr.Value;
                        break;
                    case "ShowInMasterView":
                        C.ShowInMasterView = attr.Value;
                        break;
                    case "ShowInDetailView":
                        C.ShowInDetailView = attr.Value;
                        break;
                    case "IsSearchable":
                        C.IsSearchable = attr.Value;
                        break;
                    case "ComboBoxColumn":
                        C.ComboBoxColumn = attr.Value;
                        break;
                    case "Key":
                        C.Key = attr.Value;
                        break;
                    case "DisplayField":
                        C.DisplayField = attr.Value;
                        break;
                    default:
                        break;
                }
            }


            // No child element name is recognised, so anything nested inside a Column is skipped.
            foreach (XmlNode ChildNode in Node.ChildNodes)
            {
                switch (ChildNode.Name)
                {
                    default:
                        break;
                }
            }

            return C;
        }

    }
    public partial class MVCGeneratorXML
    {
        // Add the Link to the Generatred MVC files
        String AddLinkToViewIndex_;
        /// <summary>
        /// Holds one entry for each MVCGeneratorXMLEntityTypes child element, in the order they
        /// appear.
        /// </summary>
        List<MVCGeneratorXMLEntityTypes> MVCGeneratorXMLEntityTypess_;

        /// <summary>
        /// Creating the list here lets the reader and Save add to it or loop over it directly.
        /// AddLinkToViewIndex stays null until it is set.
        /// </summary>
        public MVCGeneratorXML()
        {
            MVCGeneratorXMLEntityTypess = new List<MVCGeneratorXMLEntityTypes>();
        }
        public String AddLinkToViewIndex { get { return AddLinkToViewIndex_; } set { AddLinkToViewIndex_ = value; } }
        public List<MVCGeneratorXMLEntityTypes> MVCGeneratorXMLEntityTypess { get { return MVCGeneratorXMLEntityTypess_; } set { MVCGeneratorXMLEntityTypess_ = value; } }

        /// <summary>
        /// Expects the MVCGeneratorXML element itself rather than the XmlDocument, because it reads
        /// that node's own attributes and direct children. Deeper nodes are left to the entity-type
        /// reader.
        /// </summary>
        public static MVCGeneratorXML CreateNewMVCGeneratorXML(XmlNode Node)
        {
            MVCGeneratorXML C = new MVCGeneratorXML();

            foreach (XmlAttribute attr in Node.Attributes)
            {
                switch (attr.Name)
                {
                    case "AddLinkToViewIndex":
                        C.AddLinkToViewIndex = attr.Value;
                        break;
                    default:
                        break;
                }
            }


            // Comments and whitespace nodes have names such as "#comment", so they fall to the
            // default case and are ignored.
            foreach (XmlNode ChildNode in Node.ChildNodes)
            {
                switch (ChildNode.Name)
                {
                    case "MVCGeneratorXMLEntityTypes":
                        MVCGeneratorXMLEntityTypes MVCGeneratorXMLEntityTypesV = MVCGeneratorXMLEntityTypes.CreateNewMVCGeneratorXMLEntityTypes(ChildNode);
                        C.MVCGeneratorXMLEntityTypess.Add(MVCGeneratorXMLEntityTypesV);
                        break;
                    default:
                        break;
                }
            }

            return C;
        }
        
        
        /// <summary>
        /// Filename is used as a folder path: the file MVCGenerator.XML is written inside it,
        /// replacing any existing file with that name.
        /// </summary>
        public void Save(string Filename)
        {
            XmlDocument xDoc = new XmlDocument();

            //Create the XML Declaration, and append it to XML document
            XmlNode rootNode;
            // The declaration is appended before the root element so that it comes first in the
            // output.
            rootNode = xDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xDoc.AppendChild(rootNode);


            // The root element gets its attributes and children first and is attached to the
            // document only at the end.
            XmlNode UserNode = xDoc.CreateElement("MVCGeneratorXML");

            XmlAttribute AddLinkToViewIndexName = xDoc.CreateAttribute("AddLinkToViewIndex");
            AddLinkToViewIndexName.Value = AddLinkToViewIndex;
            UserNode.Attributes.Append(AddLinkToViewIndexName);

            // Each entity type becomes one element whose Project, EntityContainer and EntityType
            // attributes match what CreateNewMVCGeneratorXMLEntityTypes reads.
            foreach (MVCGeneratorXMLEntityTypes C in MVCGeneratorXMLEntityTypess)
            {
                XmlNode WorkingNode = xDoc.CreateElement("MVCGeneratorXMLEntityTypes");

                XmlAttribute Project = xDoc.CreateAttribute("Project");
                Project.Value = C.Project;
                WorkingNode.Attributes.Append(Project);

                XmlAttribute EntityContainer = xDoc.CreateAttribute("EntityContainer");
                EntityContainer.Value = C.EntityContainer;
                WorkingNode.Attributes.Append(EntityContainer);

                XmlAttribute EntityType = xDoc.CreateAttribute("EntityType");
                EntityType.Value = C.EntityType;
                WorkingNode.Attributes.Append(EntityType);

                // Appending the element before its columns is fine, because columns added to
                // WorkingNode afterwards still end up inside it in the document.
                UserNode.AppendChild(WorkingNode);

                // Every column attribute is written, even when empty, under the names
                // CreateNewColumn matches, so reloading restores all eight values.
                foreach (Column ColumnWork in C.Columns)
                {
                    XmlNode WorkingChildNode = xDoc.CreateElement("Column");

                    XmlAttribute FieldName = xDoc.CreateAttribute("FieldName");
                    FieldName.Value = ColumnWork.FieldName;
                    WorkingChildNode.Attributes.Append(FieldName);


                    XmlAttribute DataTypeName = xDoc.CreateAttribute("DataType");
                    DataTypeName.Value = ColumnWork.DataType;
                    WorkingChildNode.Attributes.Append(DataTypeName);


                    XmlAttribute ShowInMasterViewName = xDoc.CreateAttribute("ShowInMasterView");
                    ShowInMasterViewName.Value = ColumnWork.ShowInMasterView;
                    WorkingChildNode.Attributes.Append(ShowInMasterViewName);


                    XmlAttribute ShowInDetailViewName = xDoc.CreateAttribute("ShowInDetailView");
                    ShowInDetailViewName.Value = ColumnWork.ShowInDetailView;
                    WorkingChildNode.Attributes.Append(ShowInDetailViewName);

                    XmlAttribute IsSearchableName = xDoc.CreateAttribute("IsSearchable");
                    IsSearchableName.Value = ColumnWork.IsSearchable;
                    WorkingChildNode.Attributes.Append(IsSearchableName);

                    XmlAttribute ComboBoxColumnName = xDoc.CreateAttribute("ComboBoxColumn");
                    ComboBoxColumnName.Value = ColumnWork.ComboBoxColumn;
                    WorkingChildNode.Attributes.Append(ComboBoxColumnName);

                    XmlAttribute KeyName = xDoc.CreateAttribute("Key");
                    KeyName.Value = ColumnWork.Key;
                    WorkingChildNode.Attributes.Append(KeyName);

                    XmlAttribute DisplayFieldName = xDoc.CreateAttribute("DisplayField");
                    DisplayFieldName.Value = ColumnWork.DisplayField;
                    WorkingChildNode.Attributes.Append(DisplayFieldName);

                    WorkingNode.AppendChild(WorkingChildNode);

                }
            }


            xDoc.AppendChild(UserNode);

            // The name is joined with a literal backslash, so a folder "Out" gives
            // "Out\MVCGenerator.XML".
            xDoc.Save(Filename + "\\MVCGenerator.XML");

        }

    }
    public partial class MVCGeneratorXMLEntityTypes
    {
        /// <summary>
        /// Project, EntityContainer and EntityType start as null and stay null if the element lacks
        /// that attribute; only Columns is created in the constructor.
        /// </summary>
        String Project_;
        String EntityContainer_;
        String EntityType_;


        List<Column> Columns_;

        public MVCGeneratorXMLEntityTypes()
        {
            Columns = new List<Column>();

        }

        public String Project { get { return Project_; } set { Project_ = value; } }
        public String EntityContainer { get { return EntityContainer_; } set { EntityContainer_ = value; } }
        public String EntityType { get { return EntityType_; } set { EntityType_ = value; } }
        public List<Column> Columns { get { return Columns_; } set { Columns_ = value; } }

        /// <summary>
        /// Reads one MVCGeneratorXMLEntityTypes element: its three attributes by exact name, then
        /// each direct Column child through CreateNewColumn, kept in document order.
        /// </summary>
        public static MVCGeneratorXMLEntityTypes CreateNewMVCGeneratorXMLEntityTypes(XmlNode Node)
        {
            MVCGeneratorXMLEntityTypes C = new MVCGeneratorXMLEntityTypes();


            foreach (XmlAttribute attr in Node.Attributes)
            {
                switch (attr.Name)
                {
                    case "Project":
                        C.Project = attr.Value;
                        break;
                    case "EntityContainer":
                        C.EntityContainer = attr.Value;
                        break;
                    case "EntityType":
                        C.EntityType = attr.Value;
                        break;
                    default:
                        break;
                }
            }



            // Column elements are not merged, so two columns with the same FieldName both end up
            // in the list.
            foreach (XmlNode ChildNode in Node.ChildNodes)
            {
                switch (ChildNode.Name)
                {
                    case "Column":
                        Column ColumnV = Column.CreateNewColumn(ChildNode);
                        C.Columns.Add(ColumnV);
                        break;
                    default:
                        break;
                }
            }


            return C;
        }
    }




}

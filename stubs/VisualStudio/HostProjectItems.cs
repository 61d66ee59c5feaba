// Stands in for Visual Studio: plain classes implementing the EnvDTE interfaces that the add-in
// calls, working on a real solution folder on disk. Members the add-in never calls throw.
using System;
using System.Collections.Generic;
using System.IO;
using EnvDTE;

namespace VisualStudio
{
    public class HostProjectItems : EnvDTE.ProjectItems
    {
        readonly List<ProjectItem> list = new List<ProjectItem>();
        
        /// <summary>The files and folders in the folder; a folder item holds its own items.</summary>
        public HostProjectItems(string folder)
        {
            // Lists every entry on disk in the folder, including files and folders the project
            // does not include. Visual Studio lists only the project's own items.
            foreach (string path in Directory.GetFileSystemEntries(folder))
            {
                Add(path);
            }
        }
        
        HostProjectItem Add(string path)
        {
            HostProjectItem item = new HostProjectItem(Path.GetFullPath(path));
            list.Add(item);
            return item;
        }
        public object Parent { get { throw new NotImplementedException(); } }
        public int Count { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public string Kind { get { throw new NotImplementedException(); } }
        public EnvDTE.Project ContainingProject { get { throw new NotImplementedException(); } }
        public EnvDTE.ProjectItem Item(object index) { throw new NotImplementedException(); }
        public System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        /// <summary>
        /// Only appends an item to this in-memory list and changes no project file, unlike Visual
        /// Studio, which adds the file to the project. AddFromDirectory below works the same way.
        /// </summary>
        public EnvDTE.ProjectItem AddFromFile(string FileName) { return Add(FileName); }
        public EnvDTE.ProjectItem AddFromTemplate(string FileName, string Name) { throw new NotImplementedException(); }
        public EnvDTE.ProjectItem AddFromDirectory(string Directory) { return Add(Directory); }
        public EnvDTE.ProjectItem AddFolder(string Name, string Kind) { throw new NotImplementedException(); }
        public EnvDTE.ProjectItem AddFromFileCopy(string FilePath) { throw new NotImplementedException(); }
    }

    public class HostProjectItem : EnvDTE.ProjectItem
    {
        readonly string fullPath;
        readonly HostProperties properties = new HostProperties();
        readonly HostProjectItems projectItems;
        
        public HostProjectItem(string fullPath)
        {
            this.fullPath = fullPath;
            // Only FullPath and LocalPath exist here, so asking for any other name, such as
            // FileName, throws ArgumentException. Visual Studio offers many more item properties.
            properties.Add("FullPath", fullPath);
            properties.Add("LocalPath", fullPath);
            if (Directory.Exists(fullPath))
            {
                projectItems = new HostProjectItems(fullPath);
            }
        }
        public bool IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string get_FileNames(short index) { throw new NotImplementedException(); }
        public short FileCount { get { throw new NotImplementedException(); } }
        public string Name { get { return Path.GetFileName(fullPath); } set { throw new NotImplementedException(); } }
        public EnvDTE.ProjectItems Collection { get { throw new NotImplementedException(); } }
        public EnvDTE.Properties Properties { get { return properties; } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public string Kind { get { throw new NotImplementedException(); } }
        public EnvDTE.ProjectItems ProjectItems { get { return projectItems; } }
        public bool get_IsOpen(string ViewKind) { throw new NotImplementedException(); }
        public object Object { get { throw new NotImplementedException(); } }
        public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        public object ExtenderNames { get { throw new NotImplementedException(); } }
        public string ExtenderCATID { get { throw new NotImplementedException(); } }
        public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.ConfigurationManager ConfigurationManager { get { throw new NotImplementedException(); } }
        public EnvDTE.FileCodeModel FileCodeModel { get { throw new NotImplementedException(); } }
        public EnvDTE.Document Document { get { throw new NotImplementedException(); } }
        public EnvDTE.Project SubProject { get { throw new NotImplementedException(); } }
        public EnvDTE.Project ContainingProject { get { throw new NotImplementedException(); } }
        public bool SaveAs(string NewFileName) { throw new NotImplementedException(); }
        public EnvDTE.Window Open(string ViewKind) { throw new NotImplementedException(); }
        public void Remove() { throw new NotImplementedException(); }
        public void ExpandView() { throw new NotImplementedException(); }
        public void Save(string FileName) { throw new NotImplementedException(); }
        public void Delete() { throw new NotImplementedException(); }
    }

    public class HostProperties : EnvDTE.Properties
    {
        readonly List<Property> list = new List<Property>();
        
        public void Add(string name, object value)
        {
            list.Add(new HostProperty(name, value));
        }
        public object Application { get { throw new NotImplementedException(); } }
        public object Parent { get { throw new NotImplementedException(); } }
        public int Count { get { return list.Count; } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        /// <summary>A 1-based index or a property name, as in Visual Studio.</summary>
        public EnvDTE.Property Item(object index)
        {
            if (index is int)
            {
                return list[(int)index - 1];
            }
            foreach (Property p in list)
            {
                if (p.Name == (string)index)
                {
                    return p;
                }
            }
            throw new ArgumentException("No property " + index);
        }
        public System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class HostProperty : EnvDTE.Property
    {
        readonly string name;
        readonly object value;
        
        public HostProperty(string name, object value)
        {
            this.name = name;
            this.value = value;
        }
        public object Value { get { return value; } set { throw new NotImplementedException(); } }
        public void let_Value(object lppvReturn) { throw new NotImplementedException(); }
        public object get_IndexedValue(object Index1, object Index2, object Index3, object Index4) { throw new NotImplementedException(); }
        public void set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object value) { throw new NotImplementedException(); }
        public short NumIndices { get { throw new NotImplementedException(); } }
        public object Application { get { throw new NotImplementedException(); } }
        public EnvDTE.Properties Parent { get { throw new NotImplementedException(); } }
        public string Name { get { return name; } }
        public EnvDTE.Properties Collection { get { throw new NotImplementedException(); } }
        public object Object { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
    }
}

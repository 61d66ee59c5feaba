// Stands in for Visual Studio: plain classes implementing the EnvDTE interfaces that the add-in
// calls, working on a real solution folder on disk. Members the add-in never calls throw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using EnvDTE;

namespace VisualStudio
{
    public class HostSolution : EnvDTE.Solution
    {
        readonly string fullName;
        public readonly HostProjects HostProjects = new HostProjects();
        
        /// <summary>Reads the .sln's Project("{...}") = "Name", "path.csproj", ... lines.</summary>
        public HostSolution(string solutionPath)
        {
            fullName = Path.GetFullPath(solutionPath);
            string folder = Path.GetDirectoryName(fullName);
            // Only Project lines that name a .csproj become projects, whereas Visual Studio's
            // Projects also includes other kinds, such as solution folders.
            foreach (Match m in Regex.Matches(File.ReadAllText(fullName), "^Project\\(\"[^\"]*\"\\)\\s*=\\s*\"([^\"]*)\"\\s*,\\s*\"([^\"]*\\.csproj)\"", RegexOptions.Multiline))
            {
                string csproj = Path.Combine(folder, m.Groups[2].Value.Replace('\\', Path.DirectorySeparatorChar));
                HostProjects.List.Add(new HostProject(m.Groups[1].Value, csproj));
            }
        }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE Parent { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Count throws in this stub, unlike EnvDTE's Solution.Count, which gives the number of
        /// projects.
        /// </summary>
        public int Count { get { throw new NotImplementedException(); } }
        public string FileName { get { throw new NotImplementedException(); } }
        public EnvDTE.Properties Properties { get { throw new NotImplementedException(); } }
        public bool IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string get_TemplatePath(string ProjectType) { throw new NotImplementedException(); }
        public string FullName { get { return fullName; } }
        public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.Globals Globals { get { throw new NotImplementedException(); } }
        public EnvDTE.AddIns AddIns { get { throw new NotImplementedException(); } }
        public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        public object ExtenderNames { get { throw new NotImplementedException(); } }
        public string ExtenderCATID { get { throw new NotImplementedException(); } }
        public bool IsOpen { get { throw new NotImplementedException(); } }
        public EnvDTE.SolutionBuild SolutionBuild { get { throw new NotImplementedException(); } }
        public EnvDTE.Projects Projects { get { return HostProjects; } }
        public EnvDTE.Project Item(object index) { throw new NotImplementedException(); }
        /// <summary>
        /// Enumerating the solution throws here, unlike EnvDTE, where it yields the projects; only
        /// Projects can be enumerated.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() { throw new NotImplementedException(); }
        public void SaveAs(string FileName) { throw new NotImplementedException(); }
        public EnvDTE.Project AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { throw new NotImplementedException(); }
        public EnvDTE.Project AddFromFile(string FileName, bool Exclusive) { throw new NotImplementedException(); }
        public void Open(string FileName) { throw new NotImplementedException(); }
        public void Close(bool SaveFirst) { throw new NotImplementedException(); }
        public void Remove(EnvDTE.Project proj) { throw new NotImplementedException(); }
        public void Create(string Destination, string Name) { throw new NotImplementedException(); }
        public EnvDTE.ProjectItem FindProjectItem(string FileName) { throw new NotImplementedException(); }
        public string ProjectItemsTemplatePath(string ProjectKind) { throw new NotImplementedException(); }
    }

    public class HostProjects : EnvDTE.Projects
    {
        public readonly List<Project> List = new List<Project>();
        public EnvDTE.DTE Parent { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Count and Item throw here, while Visual Studio gives the project count and looks
        /// projects up by index or name.
        /// </summary>
        public int Count { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public EnvDTE.Properties Properties { get { throw new NotImplementedException(); } }
        public string Kind { get { throw new NotImplementedException(); } }
        public EnvDTE.Project Item(object index) { throw new NotImplementedException(); }
        public System.Collections.IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class HostProject : EnvDTE.Project
    {
        readonly string name;
        readonly HostProjectItems projectItems;
        readonly HostProperties properties;
        
        /// <summary>
        /// FullPath is the project folder with a trailing separator; RootNamespace comes from the
        /// .csproj, else the project name.
        /// </summary>
        public HostProject(string name, string csprojPath)
        {
            this.name = name;
            string folder = Path.GetDirectoryName(csprojPath);
            Match m = Regex.Match(File.ReadAllText(csprojPath), "<RootNamespace>([^<]*)</RootNamespace>");
            properties = new HostProperties();
            properties.Add("FullPath", folder + Path.DirectorySeparatorChar);
            properties.Add("RootNamespace", m.Success ? m.Groups[1].Value : name);
            projectItems = new HostProjectItems(folder);
        }
        public string Name { get { return name; } set { throw new NotImplementedException(); } }
        public string FileName { get { throw new NotImplementedException(); } }
        public bool IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.Projects Collection { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public string Kind { get { throw new NotImplementedException(); } }
        public EnvDTE.ProjectItems ProjectItems { get { return projectItems; } }
        public EnvDTE.Properties Properties { get { return properties; } }
        public string UniqueName { get { throw new NotImplementedException(); } }
        public object Object { get { throw new NotImplementedException(); } }
        public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        public object ExtenderNames { get { throw new NotImplementedException(); } }
        public string ExtenderCATID { get { throw new NotImplementedException(); } }
        public string FullName { get { throw new NotImplementedException(); } }
        public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.ConfigurationManager ConfigurationManager { get { throw new NotImplementedException(); } }
        public EnvDTE.Globals Globals { get { throw new NotImplementedException(); } }
        public EnvDTE.ProjectItem ParentProjectItem { get { throw new NotImplementedException(); } }
        public EnvDTE.CodeModel CodeModel { get { throw new NotImplementedException(); } }
        public void SaveAs(string NewFileName) { throw new NotImplementedException(); }
        public void Save(string FileName) { throw new NotImplementedException(); }
        public void Delete() { throw new NotImplementedException(); }
    }
}

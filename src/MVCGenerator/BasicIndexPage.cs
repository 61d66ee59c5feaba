/*
 * Builds the C# source text of a generated BasicIndexPage class, with sorting and paging
 * properties and a computed TotalPages, and returns that text through ToString. The constructor
 * writes every line into one SpaceStackStringBuilder. Each AddSpace is paired with a later
 * RemoveSpace, so every nested block closes at the indentation it opened with.
 */
using System;
using EnvDTE;
using EnvDTE80;
using System.Xml; // used for reading the .edmx
using EDMXParserV1;

namespace MVCGenerator
{
    /// <summary>
    /// This is the class that saves away the "Basic" Index page information when using the options with paging, sorting, selection, checkboxes, and search. 
    /// In other words all of the options.
    /// </summary>
    public class BasicIndexPage
    {
        /// <summary>
        /// Filled once in the constructor with the complete generated class text.
        /// </summary>
        SpaceStackStringBuilder sb = new SpaceStackStringBuilder();
        
        public BasicIndexPage()
        {
            sb.AppendLine("using System;");
            sb.AppendLine();
            sb.AppendLine("public class BasicIndexPage");
            sb.AppendLine("{");
            sb.AddSpace();

            sb.AppendLine();
            sb.AppendLine("public String SortColumn { get; set; }");
            sb.AppendLine("public String SortDirection { get; set; }");

            sb.AppendLine();
            sb.AppendLine("public int CurrentPage { get; set; }");
            sb.AppendLine("public int RecordCount { get; set; }");
            sb.AppendLine("public int RecordsPerPage { get; set; }");
            sb.AppendLine("public String PagingAction { get; set; }");
            
            sb.AppendLine();
            sb.AppendLine("public int TotalPages");
            sb.AppendLine("{");
            sb.AddSpace();
            sb.AppendLine("get {");
            sb.AddSpace();
            sb.AppendLine("int CurrentTotalPages = 0;");
            sb.AppendLine();
            sb.AppendLine("// doing integer division ");
            // The generated TotalPages needs a nonzero RecordsPerPage when it is read, because
            // both this division and the following remainder use it.
            sb.AppendLine("int CurrentPages = RecordCount / RecordsPerPage;");
            sb.AppendLine();
            sb.AppendLine("int RemainingRecords = RecordCount % RecordsPerPage;");
            sb.AppendLine();
            // Worked cases: 25 records at 10 per page give 2 pages with remainder 5, so 3 pages.
            // 20 records give 2 pages with remainder 0, so 2 pages. 0 records skip the inner
            // branch and yield 0 pages.
            sb.AppendLine("if (RemainingRecords == 0)");
            sb.AppendLine("{");
            sb.AddSpace();
            sb.AppendLine("if (CurrentPages > 0)");
            sb.AppendLine("{");
            sb.AddSpace();
            sb.AppendLine("// perfectly divisible pages, Normally we would go back one, but the result of this function is one based.");
            sb.AppendLine("CurrentTotalPages = CurrentPages;");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine("else");
            sb.AppendLine("{");
            sb.AddSpace();
            sb.AppendLine("// One based");
            sb.AppendLine("CurrentTotalPages = CurrentPages + 1;");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.AppendLine("return CurrentTotalPages; ");
            sb.RemoveSpace();
            sb.AppendLine("}");
            sb.RemoveSpace();
            sb.AppendLine("}");
            

            // Undoes the AddSpace made after the class's opening brace, so the closing brace lines
            // up with the class declaration.
            sb.RemoveSpace();
            sb.AppendLine("}");
        }
        public override string ToString()
        {
            return sb.ToString();
        }
    }
}

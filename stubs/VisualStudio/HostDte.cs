// Stands in for Visual Studio: plain classes implementing the EnvDTE interfaces that the add-in
// calls, working on a real solution folder on disk. Members the add-in never calls throw.
using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;

namespace VisualStudio
{
    public class HostDte : EnvDTE80.DTE2
    {
        public readonly HostSolution HostSolution;
        public readonly HostCommands HostCommands = new HostCommands();
        public readonly HostDebugger HostDebugger = new HostDebugger();
        
        public HostDte(string solutionPath)
        {
            HostSolution = new HostSolution(solutionPath);
        }
        public string Name { get { throw new NotImplementedException(); } }
        public string FileName { get { throw new NotImplementedException(); } }
        public string Version { get { throw new NotImplementedException(); } }
        public object CommandBars { get { throw new NotImplementedException(); } }
        public EnvDTE.Windows Windows { get { throw new NotImplementedException(); } }
        public EnvDTE.Events Events { get { throw new NotImplementedException(); } }
        public EnvDTE.AddIns AddIns { get { throw new NotImplementedException(); } }
        public EnvDTE.Window MainWindow { get { throw new NotImplementedException(); } }
        public EnvDTE.Window ActiveWindow { get { throw new NotImplementedException(); } }
        public EnvDTE.vsDisplay DisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.Solution Solution { get { return HostSolution; } }
        public EnvDTE.Commands Commands { get { return HostCommands; } }
        public EnvDTE.Properties get_Properties(string Category, string Page) { throw new NotImplementedException(); }
        public EnvDTE.SelectedItems SelectedItems { get { throw new NotImplementedException(); } }
        public string CommandLineArguments { get { throw new NotImplementedException(); } }
        public bool get_IsOpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public int LocaleID { get { throw new NotImplementedException(); } }
        public EnvDTE.WindowConfigurations WindowConfigurations { get { throw new NotImplementedException(); } }
        public EnvDTE.Documents Documents { get { throw new NotImplementedException(); } }
        public EnvDTE.Document ActiveDocument { get { throw new NotImplementedException(); } }
        public EnvDTE.Globals Globals { get { throw new NotImplementedException(); } }
        public EnvDTE.StatusBar StatusBar { get { throw new NotImplementedException(); } }
        public string FullName { get { throw new NotImplementedException(); } }
        public bool UserControl { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.ObjectExtenders ObjectExtenders { get { throw new NotImplementedException(); } }
        public EnvDTE.Find Find { get { throw new NotImplementedException(); } }
        public EnvDTE.vsIDEMode Mode { get { throw new NotImplementedException(); } }
        public EnvDTE.ItemOperations ItemOperations { get { throw new NotImplementedException(); } }
        public EnvDTE.UndoContext UndoContext { get { throw new NotImplementedException(); } }
        public EnvDTE.Macros Macros { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Always returns just the solution's first project. Visual Studio instead returns the
        /// projects currently selected in Solution Explorer, which can be several or none.
        /// </summary>
        public object ActiveSolutionProjects { get { return new object[] { HostSolution.HostProjects.List[0] }; } }
        public EnvDTE.DTE MacrosIDE { get { throw new NotImplementedException(); } }
        public string RegistryRoot { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE Application { get { throw new NotImplementedException(); } }
        public EnvDTE.ContextAttributes ContextAttributes { get { throw new NotImplementedException(); } }
        public EnvDTE.SourceControl SourceControl { get { throw new NotImplementedException(); } }
        public bool SuppressUI { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.Debugger Debugger { get { return HostDebugger; } }
        public string Edition { get { throw new NotImplementedException(); } }
        public EnvDTE80.ToolWindows ToolWindows { get { throw new NotImplementedException(); } }
        public void Quit() { throw new NotImplementedException(); }
        public object GetObject(string Name) { throw new NotImplementedException(); }
        public EnvDTE.Window OpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
        public void ExecuteCommand(string CommandName, string CommandArgs) { throw new NotImplementedException(); }
        public EnvDTE.wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotImplementedException(); }
        public string SatelliteDllPath(string Path, string Name) { throw new NotImplementedException(); }
        public uint GetThemeColor(EnvDTE80.vsThemeColors Element) { throw new NotImplementedException(); }
    }

    public class HostDebugger : EnvDTE.Debugger
    {
        /// <summary>The host is in design mode unless a caller sets another mode.</summary>
        public dbgDebugMode Mode = dbgDebugMode.dbgDesignMode;
        public EnvDTE.Breakpoints Breakpoints { get { throw new NotImplementedException(); } }
        public EnvDTE.Languages Languages { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Nothing in this stub moves the field into run or break mode, whereas Visual Studio's
        /// CurrentMode follows the debugger's state.
        /// </summary>
        public EnvDTE.dbgDebugMode CurrentMode { get { return Mode; } }
        public EnvDTE.Process CurrentProcess { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.Program CurrentProgram { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.Thread CurrentThread { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.StackFrame CurrentStackFrame { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool HexDisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool HexInputMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.dbgEventReason LastBreakReason { get { throw new NotImplementedException(); } }
        public EnvDTE.Breakpoint BreakpointLastHit { get { throw new NotImplementedException(); } }
        public EnvDTE.Breakpoints AllBreakpointsLastHit { get { throw new NotImplementedException(); } }
        public EnvDTE.Processes DebuggedProcesses { get { throw new NotImplementedException(); } }
        public EnvDTE.Processes LocalProcesses { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE Parent { get { throw new NotImplementedException(); } }
        public EnvDTE.Expression GetExpression(string ExpressionText, bool UseAutoExpandRules, int Timeout) { throw new NotImplementedException(); }
        public void DetachAll() { throw new NotImplementedException(); }
        public void StepInto(bool WaitForBreakOrEnd) { throw new NotImplementedException(); }
        public void StepOver(bool WaitForBreakOrEnd) { throw new NotImplementedException(); }
        public void StepOut(bool WaitForBreakOrEnd) { throw new NotImplementedException(); }
        public void Go(bool WaitForBreakOrEnd) { throw new NotImplementedException(); }
        public void Break(bool WaitForBreakMode) { throw new NotImplementedException(); }
        public void Stop(bool WaitForDesignMode) { throw new NotImplementedException(); }
        public void SetNextStatement() { throw new NotImplementedException(); }
        public void RunToCursor(bool WaitForBreakOrEnd) { throw new NotImplementedException(); }
        public void ExecuteStatement(string Statement, int Timeout, bool TreatAsExpression) { throw new NotImplementedException(); }
        public void TerminateAll() { throw new NotImplementedException(); }
    }

    public class HostCommands : EnvDTE80.Commands2
    {
        /// <summary>The full names of the commands the add-ins registered, in order.</summary>
        public readonly List<string> Names = new List<string>();
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public EnvDTE.DTE Parent { get { throw new NotImplementedException(); } }
        public int Count { get { throw new NotImplementedException(); } }
        public void Add(string Guid, int ID, ref object Control) { throw new NotImplementedException(); }
        public void Raise(string Guid, int ID, ref object CustomIn, ref object CustomOut) { throw new NotImplementedException(); }
        public void CommandInfo(object CommandBarControl, out string Guid, out int ID) { throw new NotImplementedException(); }
        public EnvDTE.Command Item(object index, int ID) { throw new NotImplementedException(); }
        public System.Collections.IEnumerator GetEnumerator() { throw new NotImplementedException(); }
        public EnvDTE.Command AddNamedCommand(EnvDTE.AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, int Bitmap, ref object[] ContextUIGUIDs, int vsCommandDisabledFlagsValue) { throw new NotImplementedException(); }
        public object AddCommandBar(string Name, EnvDTE.vsCommandBarType Type, object CommandBarParent, int Position) { throw new NotImplementedException(); }
        public void RemoveCommandBar(object CommandBar) { throw new NotImplementedException(); }
        /// <summary>
        /// Records only the full name "ProgID.Name" and returns null, where Visual Studio returns
        /// the new Command. The text, tooltip, bitmap, status and style arguments are ignored. A
        /// name registered twice is simply listed twice here, whereas Visual Studio throws.
        /// </summary>
        public EnvDTE.Command AddNamedCommand2(EnvDTE.AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, object Bitmap, ref object[] ContextUIGUIDs, int vsCommandStatusValue, int CommandStyleFlags, EnvDTE80.vsCommandControlType ControlType)
        {
            Names.Add(AddInInstance.ProgID + "." + Name);
            return null;
        }
        public void UpdateCommandUI(bool PerformImmediately) { throw new NotImplementedException(); }
    }

    public class HostAddIn : EnvDTE.AddIn
    {
        readonly string progID;
        
        public HostAddIn(string progID)
        {
            this.progID = progID;
        }
        public string Description { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.AddIns Collection { get { throw new NotImplementedException(); } }
        public string ProgID { get { return progID; } }
        public string Guid { get { throw new NotImplementedException(); } }
        public bool Connected { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public object Object { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public string Name { get { throw new NotImplementedException(); } }
        public string SatelliteDllPath { get { throw new NotImplementedException(); } }
        public void Remove() { throw new NotImplementedException(); }
    }
}

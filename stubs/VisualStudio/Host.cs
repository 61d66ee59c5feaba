// Stands in for Visual Studio: loads the add-in named in MVCGenerator.AddIn, connects it and runs
// the commands it registers, the way Visual Studio does, on the solution given on the command line.
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using EnvDTE;
using Extensibility;

namespace VisualStudio
{
    public static class Host
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: VisualStudio.exe path/to/Solution.sln");
                return 2;
            }
            Run(new HostDte(args[0]));
            return 0;
        }

        /// <summary>
        /// Creates the add-in's class, calls OnConnection for UI setup and for startup, then
        /// queries and executes each command it registered.
        /// </summary>
        public static void Run(HostDte dte)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            XmlDocument addInFile = new XmlDocument();
            addInFile.Load(Path.Combine(folder, "MVCGenerator.AddIn"));
            XmlNamespaceManager ns = new XmlNamespaceManager(addInFile.NameTable);
            ns.AddNamespace("x", "http://schemas.microsoft.com/AutomationExtensibility");
            string assembly = addInFile.SelectSingleNode("//x:Addin/x:Assembly", ns).InnerText;
            string fullClassName = addInFile.SelectSingleNode("//x:Addin/x:FullClassName", ns).InnerText;

            object addIn = Assembly.LoadFrom(Path.Combine(folder, assembly)).CreateInstance(fullClassName);
            HostAddIn addInInstance = new HostAddIn(fullClassName);
            Array custom = new object[0];
            ((IDTExtensibility2)addIn).OnConnection(dte, ext_ConnectMode.ext_cm_UISetup, addInInstance, ref custom);
            ((IDTExtensibility2)addIn).OnConnection(dte, ext_ConnectMode.ext_cm_Startup, addInInstance, ref custom);

            IDTCommandTarget target = (IDTCommandTarget)addIn;
            foreach (string command in dte.HostCommands.Names)
            {
                vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
                object text = null;
                target.QueryStatus(command, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
                if ((status & vsCommandStatus.vsCommandStatusEnabled) != 0)
                {
                    object varIn = null, varOut = null;
                    bool handled = false;
                    target.Exec(command, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
                }
            }
        }
    }
}

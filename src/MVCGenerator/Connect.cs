/*
 * Acts as a Visual Studio add-in that adds one command and opens a generator form when the command
 * runs. OnConnection keeps the DTE2 and AddIn objects in fields, and only on a UI-setup connect
 * does it register the "MVCGenerator" named command. Visual Studio then asks QueryStatus whether
 * the command is available and calls Exec to run it. Both of those methods recognise the command
 * only by its full name "MVCGenerator.Connect.MVCGenerator". Exec passes the stored DTE2 to Form1
 * and shows the form modally.
 */
using System;
using Extensibility;
using EnvDTE;
using EnvDTE80;

namespace MVCGenerator
{
    /// <summary>
    /// The add-in class Visual Studio loads (named in MVCGenerator.AddIn). It registers the
    /// MVCGenerator command and shows Form1 when the command runs.
    /// </summary>
    public class Connect : IDTExtensibility2, IDTCommandTarget
    {
        private DTE2 _applicationObject;
        private AddIn _addInInstance;

        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            _applicationObject = (DTE2)application;
            _addInInstance = (AddIn)addInInst;

            // Other connect modes only store the two objects, so the command is added only when a
            // UI-setup connect runs.
            if (connectMode == ext_ConnectMode.ext_cm_UISetup)
            {
                object[] contextGUIDS = new object[] { };
                Commands2 commands = (Commands2)_applicationObject.Commands;
                // Visual Studio builds the command's full name from the add-in's ProgID plus
                // "MVCGenerator". QueryStatus and Exec compare against that full name, so if this
                // name changes, their strings must change too.
                commands.AddNamedCommand2(_addInInstance, "MVCGenerator", "MVCGenerator", "Generates MVC files from an Entity Model", true, 59, ref contextGUIDS,
                    (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled,
                    (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
            }
        }

        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }

        public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
        {
            // For a request for text, or for any other command, status stays as the caller passed
            // it.
            if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone && commandName == "MVCGenerator.Connect.MVCGenerator")
            {
                status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
            }
        }

        public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            // This is set before the check, so any other command or option reports not handled.
            handled = false;
            if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault && commandName == "MVCGenerator.Connect.MVCGenerator")
            {
                Form1 form = new Form1();
                form.applicationObject = _applicationObject;
                // ShowDialog blocks until the form closes, so handled becomes true only after the
                // user is done.
                form.ShowDialog();
                handled = true;
            }
        }
    }
}

/*
 * Runs the active document's custom tool under a debugger. It starts a second instance of the IDE
 * executable on the current solution and waits for that instance's DTE. It then attaches that
 * instance's debugger to this process and calls RunCustomTool on the document's project item. Any
 * exception is logged and shown in a message box, not rethrown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using EnvDTE80;
using VSLangProj;
using dorbevo.T4Editor.VSPackage;
using Support;
using Kinds;


namespace Controls
{
    internal static class CustomToolRunner
    {
        internal static void OnRunCustomToolClicked(object sender, EventArgs e)
        {
            try
            {
                IVsUIShell shell = (IVsUIShell)Package.GetGlobalService(typeof(SVsUIShell));

                // When IsLicensed returns false, nothing is launched and only an information box
                // is shown.
                if (!LicenseChecker.IsLicensed())
                {
                    MessageBox.Show(StringResolver.ResolveString(102209), StringResolver.ResolveString(22474), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                int hr = shell.SetWaitCursor();

                //get current document
                ProjectItem projectItem = EditorPackage.Dte.ActiveDocument.ProjectItem;

                #region debug it

                // A document with no ProjectItem has no custom tool to run, so the handler stops
                // before starting any process.
                if (projectItem == null)
                {
                    MessageBox.Show(StringResolver.ResolveString(116736), StringResolver.ResolveString(87228), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                EditorPackage.Dte.ExecuteCommand(StringResolver.ResolveString(116801), StringResolver.ResolveString(107));

                string documentPath = EditorPackage.Dte.ActiveDocument.FullName;

                // The command line is lowercased before the search, so it matches only if the
                // resolved switch is itself lowercase. When it matches, the launched instance gets
                // an extra argument after the solution path.
                bool debugSwitch = (((DTE)EditorPackage.Dte).CommandLineArguments.ToLower().Contains(StringResolver.ResolveString(116818)));

                System.Diagnostics.Process process = System.Diagnostics.Process.Start(((DTE)EditorPackage.Dte).FullName, string.Format(StringResolver.ResolveString(116839), ((_Solution)(EditorPackage.Dte.Solution)).FullName)
                    + (debugSwitch ? StringResolver.ResolveString(116848) : StringResolver.ResolveString(107)));

                DTE debuggerIde = null;

                // Polls once a second for at most 60 attempts, so the new instance has about a
                // minute to become reachable before the error box is shown.
                for (int attempt = 0; debuggerIde == null && attempt < 60; attempt++)
                {
                    System.Threading.Thread.Sleep(1000);
                    debuggerIde = dorbevo.DebugHelper.DTEHelper.GetVSIDEFromProcessId(process.Id);
                }

                if (debuggerIde == null)
                {
                    MessageBox.Show(StringResolver.ResolveString(116873), StringResolver.ResolveString(87228), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    int currentProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;

                    // Only the entry whose ProcessID equals this process is attached. The
                    // one-second pause after Attach lets the debugger settle before the tool runs.
                    foreach (EnvDTE.Process localProcess in debuggerIde.Debugger.LocalProcesses)
                    {
                        if (localProcess.ProcessID == currentProcessId)
                        {
                            localProcess.Attach();

                            System.Threading.Thread.Sleep(1000);

                            VSProjectItem vsProjectItem = projectItem.Object as VSProjectItem;

                            // The loop ends at the first match whether or not the item is a
                            // VSProjectItem. A non-VSProjectItem is skipped without a message.
                            if (vsProjectItem == null) break;
                            vsProjectItem.RunCustomTool();
                            break;                           
                        }
                    }
                }

                #endregion
            }
            catch (Exception exception)
            {
                // The log gets the full exception text, while the user sees only its Message.
                AppDataLocation.Log(StringResolver.ResolveString(116938) + Environment.NewLine + exception.ToString(), new object[0]);
                MessageBox.Show(exception.Message, StringResolver.ResolveString(116987), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}

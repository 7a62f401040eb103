/*
 * Runs as a command-line helper that takes a mode word followed by pipe-separated settings. In
 * "install" mode it rebuilds the Visual Studio template cache and then opens a getting-started web
 * page. In "uninstall" mode it deletes the add-in's item-template folders under the IDE install
 * directory, rebuilds the cache, calls a shared disable routine and opens a survey page. Nearly
 * every step sits in its own try block, so one failing step does not stop the rest. Anything that
 * escapes reaches the outer handler, which shows an error box.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;


/// <summary>
/// Has only a static entry point and keeps no state between runs.
/// </summary>
public class InstallHelper
{
    static void Main(string[] args)
    {
        try
        {
            // With no arguments, args[0] throws IndexOutOfRangeException, so the outer handler
            // shows its message box instead of the program quietly doing nothing.
            if (args[0] == "install")
            {
                string parameters = "";
                // The remaining arguments are rejoined with single spaces, so a path split by the
                // shell comes back whole. For example, args "install", "C:\Program", "Files\VS\",
                // "|", "x" join to "C:\Program Files\VS\ | x ", and field 0 trims to "C:\Program
                // Files\VS\".
                for (int z = 1; z < args.Length; z++) parameters = parameters + args[z] + " ";
                // Fewer than five '|'-separated fields throws IndexOutOfRangeException before any
                // process starts, and the outer handler reports it.
                string DevEnv = parameters.Split('|')[0].Trim();
                string StartupParams = parameters.Split('|')[1].Trim();
                string IsStandard = parameters.Split('|')[2].Trim().ToLower();
                string IsExpress = parameters.Split('|')[3].Trim().ToLower();
                string VSEdition = parameters.Split('|')[4].Trim();

                try
                {
                    // DevEnv is concatenated rather than combined, so it must end with a
                    // backslash: "C:\VS\" gives "C:\VS\Common7\IDE\devenv.exe". WaitForExit blocks
                    // until the template rebuild finishes, so the web page opens only afterwards.
                    Process p = Process.Start(Path.Combine(DevEnv + @"Common7\IDE\", "devenv.exe"), "/InstallVSTemplates");
                    p.WaitForExit();
                }
                catch { }

                try
                {
                    // A bare URL is started through the shell, which hands it to whatever program
                    // is associated with it.
                    Process.Start("http://t4-editor.example/GettingStartedVS2010B2.aspx");
                }
                catch (Exception exc)
                {
                    // The type is compared by its full name string, so only a Win32Exception ends
                    // the attempt here. Any other exception type falls back to launching the
                    // browser executable directly.
                    if (exc.GetType().ToString() != "System.ComponentModel.Win32Exception")
                    {
                        try
                        {
                            ProcessStartInfo PSI = new ProcessStartInfo("IExplore.exe", "http://t4-editor.example/GettingStartedVS2010B2.aspx");
                            Process.Start(PSI);
                            PSI = null;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }



            }



            // This is a separate if rather than an else, so args[0] is checked again. Any mode
            // word other than the two handled ones exits silently.
            if (args[0] == "uninstall")
            {
                string parameters = "";
                for (int z = 1; z < args.Length; z++) parameters = parameters + args[z] + " ";
                string DevEnv = parameters.Split('|')[0].Trim();
                string StartupParams = parameters.Split('|')[1].Trim();

                try
                {
                    // The key is opened read-only. A null result means the key is absent, and all
                    // folder deletion is skipped.
                    RegistryKey RK = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\Microsoft\\VisualStudio\\10.0");
                    if (RK != null)
                    {
                        try
                        {
                            // If InstallDir is missing, ToString throws on null, and the enclosing
                            // catch skips every deletion below.
                            string installDir = RK.GetValue("InstallDir").ToString();
                            // Each folder search is wrapped in its own try, so each search fails alone.
                            try
                            {
                                // The pattern has no wildcards, so only folders with exactly this
                                // name are matched, at any depth under the language folder. Each
                                // match is deleted together with its contents. A missing language
                                // folder throws DirectoryNotFoundException.
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\CSharp"), "dorbevo T4 Editor", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\VisualBasic"), "dorbevo T4 Editor", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\Test"), "dorbevo T4 Editor", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\Web"), "dorbevo T4 Editor", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\VisualC"), "dorbevo T4 Editor", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            // The same five language folders are searched again, this time for the
                            // second folder name.
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\CSharp"), "dorbevo modeling tools", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\VisualBasic"), "dorbevo modeling tools", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\Test"), "dorbevo modeling tools", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\Web"), "dorbevo modeling tools", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                            try
                            {
                                foreach (string temps in
     Directory.GetDirectories(Path.Combine(installDir, @"ItemTemplates\VisualC"), "dorbevo modeling tools", SearchOption.AllDirectories))
                                {
                                    Directory.Delete(temps, true);
                                }
                            }
                            catch { }
                        }
                        catch { }
                    }
                }
                catch { }
                try
                {
                    // The cache is rebuilt only after the deletions, so the removed templates drop
                    // out of it. Running it earlier would leave them listed.
                    Process p = Process.Start(Path.Combine(DevEnv + @"Common7\IDE\", "devenv.exe"), "/InstallVSTemplates");
                    p.WaitForExit();
                }
                catch { }
                try
                {
                    // Runs after the rebuild. Any exception it throws is swallowed, so the survey
                    // page still opens.
                    dorbevo.Common.VisualStudioChecks.Disable();
                }
                catch { }
                try
                {
                    // Here the browser executable is launched directly rather than through the
                    // shell.
                    ProcessStartInfo PSI = new ProcessStartInfo("IExplore.exe", "http://t4editor.example/survey.aspx?SKU=T42010");
                    Process.Start(PSI);
                    PSI = null;
                }
                catch (Exception exc)
                {
                    // For any exception other than a Win32Exception, the identical launch is
                    // attempted once more. Its failure is ignored.
                    if (exc.GetType().ToString() != "System.ComponentModel.Win32Exception")
                    {
                        try
                        {
                            ProcessStartInfo PSI = new ProcessStartInfo("IExplore.exe", "http://t4editor.example/survey.aspx?SKU=T42010");
                            Process.Start(PSI);
                            PSI = null;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

            }



        }
        catch (Exception exc)
        {
            // Reached only by exceptions outside the inner try blocks, such as a missing mode word
            // or too few fields. The box is system-modal and shows the full exception text.
            Microsoft.VisualBasic.Interaction.MsgBox("An unexpected error occured unregistering a package in Visual Studio. Please provide support@vendor.example with the following details to get this fixed:" + exc.ToString(), Microsoft.VisualBasic.MsgBoxStyle.Critical | Microsoft.VisualBasic.MsgBoxStyle.SystemModal, "dorbevo T4 Editor");
        }
    }
}

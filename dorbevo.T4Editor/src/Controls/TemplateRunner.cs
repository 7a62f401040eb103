/*
 * Turns the T4 template in the active editor into a standalone executable and starts it under the
 * Visual Studio debugger. RunTemplateAndDebug takes the editor text and preprocesses it through
 * the text-templating engine, then rewrites the generated class. It then chooses a C# or VB
 * compiler and compiles the class together with two generated fragments. The fragments carry the
 * resolved assembly references, the current IDE process id and the item's stored parameters.
 * Earlier containers from this IDE process are killed before the build, and the new executable is
 * started and attached with AttachDebugger; errors go to an Output window pane.
 */
using EnvDTE;
using dorbevo.DebugHelper;
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.CSharp;
using dorbevo.T4Editor.VSPackage;
using EnvDTE80;
using System.IO;
using Microsoft.VisualStudio.Text.Editor;
using System.Text;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Text;
using System.Linq;
using Microsoft.VisualStudio.ComponentModelHost;
using Process = System.Diagnostics.Process;
using Microsoft.VisualStudio.Editor;
using System.Text.RegularExpressions;
using Support;
using Kinds;
using T4Editor;

namespace Controls
{
    internal static class TemplateRunner
    {
        /// <summary>
        /// Regex applied to the preprocessed code; its first match is kept and later copies of the
        /// exact matched text are removed.
        /// </summary>
        internal static string headerPattern = StringResolver.ResolveString(116670);
        /// <summary>
        /// Working folder under the user's local application data. It holds the compiled container
        /// and a copy of the helper assembly it references, and is also the container's working
        /// directory.
        /// </summary>
        internal static string outputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringResolver.ResolveString(116691);

        /// <summary>
        /// Event-handler entry point. Any exception inside the try is reported to the Output pane,
        /// and is silently dropped when that pane is null. The license and file-type checks return
        /// early before anything is compiled.
        /// </summary>
        internal static void RunTemplateAndDebug(object sender, EventArgs e)
        {
            var dte = (DTE2)EditorPackage.Dte;
            var outputWindow = dte.ToolWindows.OutputWindow;
            var outputWindowPane = outputWindow.OutputWindowPanes.Item(StringResolver.ResolveString(102156));
            var shell = (IVsUIShell)Package.GetGlobalService(typeof(SVsUIShell));

            try {
                if (!LicenseChecker.IsLicensed())
                {
                    MessageBox.Show(StringResolver.ResolveString(102209), StringResolver.ResolveString(22474), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                shell.SetWaitCursor();
                if (!Directory.Exists(outputDirectory))
                {
                    Directory.CreateDirectory(outputDirectory);
                }

                // The current IDE process id is appended, so each Visual Studio instance builds
                // its own container. The kill loop before compiling therefore only touches
                // containers started by this IDE process.
                var containerFilename = StringResolver.ResolveString(101230) + Process.GetCurrentProcess().Id.ToString();
                var executableLocation = Path.Combine(outputDirectory, containerFilename + StringResolver.ResolveString(101255));

                var className = StringResolver.ResolveString(7086);
                string language = null;
                var referenceAssemblies = new string[0];
                var referencedAssembliesCode = new List<string>();
                // sourceCode, compiledCodeSnippet and backupId start from the same resolved
                // default. backupId keeps that default unless the language-specific regex matches
                // below.
                var sourceCode = StringResolver.ResolveString(107);
                var compiledCodeSnippet = StringResolver.ResolveString(107);
                var backupId = StringResolver.ResolveString(107);

                var textManager = Package.GetGlobalService(typeof(SVsTextManager)) as IVsTextManager;
                var componentModel = Package.GetGlobalService(typeof(SComponentModel)) as IComponentModel;
                var editorAdaptersFactoryService = componentModel.GetService<IVsEditorAdaptersFactoryService>();

                IWpfTextView currentView = null;
                IVsTextView vCurrentView = null;
                // The first argument asks for a view that must have focus. The WPF view is then
                // obtained from the legacy adapter to read its snapshot and buffer properties.
                textManager.GetActiveView(1, null, out vCurrentView);
                currentView = editorAdaptersFactoryService.GetWpfTextView(vCurrentView);

                var source = currentView.TextSnapshot.GetText();
                // The raw template text is rewritten before preprocessing, so the engine never
                // sees the original matched text.
                source = Regex.Replace(source, StringResolver.ResolveString(24909), StringResolver.ResolveString(5736));

                // A null result means no templating components were found for this snapshot's
                // document, and the else branch shows an error box.
                var host = DocumentUtilities.GetTemplatingComponents(DocumentUtilities.ResolveDocumentForSnapshot(currentView.TextSnapshot));

                if (host != null)
                {
                    // GetProperty throws when the buffer has no ITextDocument, which lands in the
                    // catch and is reported to the Output pane.
                    var inputFile = currentView.TextBuffer.Properties.GetProperty<ITextDocument>(typeof(ITextDocument)).FilePath;

                    if (inputFile.ToLower().EndsWith(StringResolver.ResolveString(24762)))
                    {
                        MessageBox.Show(StringResolver.ResolveString(102330), StringResolver.ResolveString(102447), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    host.InputFile = inputFile;

                    // The engine fills language and referenceAssemblies as out values. Both drive
                    // the rest of the method: language picks the compiler branch and the
                    // references feed CompileAssemblies.
                    sourceCode = host.Engine.PreprocessTemplate(source, host.Host, className, null, out language, out referenceAssemblies);

                    var outputDirectives = Regex.Match(sourceCode, headerPattern);

                    if (outputDirectives.Success)
                    {
                        // The text up to and including the first match is kept unchanged. Only in
                        // the remainder is every copy of that matched value replaced, so
                        // duplicates of the header that repeat the first one are dropped.
                        sourceCode = sourceCode.Substring(0, outputDirectives.Index + outputDirectives.Length) + sourceCode.Substring(outputDirectives.Index + outputDirectives.Length).Replace(outputDirectives.Value, StringResolver.ResolveString(107));
                    }

                    var isCompiledAssemblyContainer = false;
                    var backupIdParameterIsOmitted = false;
                    CodeDomProvider codeProvider = null;

                    // Provider options, passed identically to whichever CodeDomProvider is
                    // constructed.
                    var lOptions = new Dictionary<string, string>();
                    lOptions.Add(StringResolver.ResolveString(102488), StringResolver.ResolveString(102509));

                    // This value selects the C# branch with CSharpCodeProvider; any other language
                    // value falls through to the VB branch.
                    if (language == StringResolver.ResolveString(24687))
                    {
                        var match = Regex.Match(sourceCode, StringResolver.ResolveString(102518));

                        if (match.Success)
                        {
                            string group = match.Groups[1].Value;
                            var backupIdParameter = group;

                            // When the captured group differs from the resolved comparison value,
                            // the omitted flag is set. Otherwise the parameter is replaced by a
                            // fixed value and the source gets one extra rewrite. In both cases the
                            // captured text is then removed from its declaration and folded into
                            // backupId.
                            if (match.Groups[1].Value != StringResolver.ResolveString(102599))
                            {
                                backupIdParameterIsOmitted = true;
                            }
                            else
                            {
                                backupIdParameter = StringResolver.ResolveString(5228);
                                sourceCode = Regex.Replace(sourceCode, StringResolver.ResolveString(102644), StringResolver.ResolveString(102693));
                            }

                            sourceCode = sourceCode.Replace(StringResolver.ResolveString(102742) + group, StringResolver.ResolveString(102747));
                            backupId = StringResolver.ResolveString(102804) + backupIdParameter + StringResolver.ResolveString(102893);
                        }

                        // The marker's presence toggles three optional fragments in the snippet
                        // below; when it is absent each of them becomes the resolved default.
                        isCompiledAssemblyContainer = sourceCode.Contains(StringResolver.ResolveString(104555));
                        codeProvider = new CSharpCodeProvider(lOptions);
                        referencedAssembliesCode = CompileAssemblies(referenceAssemblies, host);

                        var hierarchy = GetHierarchy(host.Hierarchy as IVsHierarchy, StringResolver.ResolveString(24687));

                        // The snippet is concatenated from fixed fragments, with these values
                        // inserted in order: one formatted line per resolved reference, the
                        // current process id, the three container-dependent fragments, the
                        // backup-id variant, the project settings text from GetHierarchy, and a
                        // fragment that depends on a regex test of the source.
                        compiledCodeSnippet = string.Concat(new object[] {
                            StringResolver.ResolveString(104680),
                            isCompiledAssemblyContainer ? StringResolver.ResolveString(104990) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(105091),
                            string.Join(Environment.NewLine, referencedAssembliesCode.Select(reference => string.Format(StringResolver.ResolveString(116552), reference))),
                            StringResolver.ResolveString(105449),
                            Process.GetCurrentProcess().Id,
                            StringResolver.ResolveString(106407),
                            isCompiledAssemblyContainer ? StringResolver.ResolveString(106412) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(106594),
                            isCompiledAssemblyContainer ? StringResolver.ResolveString(106728) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(106761),
                            backupIdParameterIsOmitted ? StringResolver.ResolveString(107064) : StringResolver.ResolveString(106951),
                            StringResolver.ResolveString(107141),
                            hierarchy,
                            StringResolver.ResolveString(107162),
                            Regex.IsMatch(sourceCode, StringResolver.ResolveString(107227)) ? StringResolver.ResolveString(107288) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(107325)
                        });
                    }
                    else
                    {
                        // Mirrors the C# branch step for step, with VB-specific patterns,
                        // fragments and format strings.
                        var match = Regex.Match(sourceCode, StringResolver.ResolveString(108623));

                        if (match.Success)
                        {
                            string group = match.Groups[1].Value;
                            var backupIdParameter = group;

                            if (match.Groups[1].Value != StringResolver.ResolveString(102599))
                            {
                                backupIdParameterIsOmitted = true;
                            }
                            else
                            {
                                backupIdParameter = StringResolver.ResolveString(5228);
                                sourceCode = Regex.Replace(sourceCode, StringResolver.ResolveString(108724), StringResolver.ResolveString(108781));
                            }

                            sourceCode = sourceCode.Replace(StringResolver.ResolveString(108834) + group, StringResolver.ResolveString(108851));
                            backupId = StringResolver.ResolveString(108920) + backupIdParameter + StringResolver.ResolveString(109029);
                        }

                        isCompiledAssemblyContainer = sourceCode.Contains(StringResolver.ResolveString(111131));
                        codeProvider = new VBCodeProvider(lOptions);
                        referencedAssembliesCode = CompileAssemblies(referenceAssemblies, host);

                        var hierarchy = GetHierarchy(host.Hierarchy as IVsHierarchy, StringResolver.ResolveString(951));

                        compiledCodeSnippet = string.Concat(new object[] {
                            StringResolver.ResolveString(111277),
                            isCompiledAssemblyContainer ? StringResolver.ResolveString(111563) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(111668),
                            string.Join(Environment.NewLine, referencedAssembliesCode.Select(reference => string.Format(StringResolver.ResolveString(116613), reference))),
                            StringResolver.ResolveString(111938),
                            Process.GetCurrentProcess().Id,
                            StringResolver.ResolveString(23024),
                            isCompiledAssemblyContainer ? StringResolver.ResolveString(113056) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(113238),
                            isCompiledAssemblyContainer ? StringResolver.ResolveString(113432) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(113477),
                            backupIdParameterIsOmitted ? StringResolver.ResolveString(113776) : StringResolver.ResolveString(113663),
                            StringResolver.ResolveString(107141),
                            hierarchy,
                            StringResolver.ResolveString(107162),
                            Regex.IsMatch(sourceCode, StringResolver.ResolveString(113849)) ? StringResolver.ResolveString(113914) : StringResolver.ResolveString(107),
                            StringResolver.ResolveString(113951)
                        });
                    }

                    // The third argument requests debug information, which the debugger attach
                    // later relies on for stepping through the generated code. The executable is
                    // written to executableLocation, so every run overwrites the same file.
                    var compilerParameters = new CompilerParameters(referencedAssembliesCode.ToArray(), executableLocation, true);
                    compilerParameters.CompilerOptions = StringResolver.ResolveString(115353);
                    compilerParameters.GenerateExecutable = true;
                    compilerParameters.GenerateInMemory = false;
                    // Names the entry-point class, which has to exist in one of the three compiled
                    // sources.
                    compilerParameters.MainClass = StringResolver.ResolveString(115394);

                    // Stopping an active debug session and killing earlier containers both come
                    // before compiling. Otherwise a still-running container could keep the
                    // executable at executableLocation in use while the compiler tries to write
                    // it.
                    if (EditorPackage.Dte.Debugger.CurrentProcess != null)
                    {
                        EditorPackage.Dte.Debugger.Stop(true);
                    }

                    // GetProcessesByName matches the name without path or extension, so only
                    // containers named for this IDE process id are found.
                    var processes = Process.GetProcessesByName(containerFilename);

                    foreach (var process in processes)
                    {
                        process.Kill();
                        process.WaitForExit();
                    }

                    // The helper assembly is always added as a reference by CompileAssemblies. It
                    // is copied beside the executable so the container can load it at run time;
                    // the copy overwrites any older version.
                    File.Copy(typeof(DTEHelper).Assembly.Location, Path.Combine(outputDirectory, Path.GetFileName(typeof(DTEHelper).Assembly.Location)), true);

                    // Order matters to the compiler only through the names it reports. backupId
                    // may still be the resolved default when no backup-id match was found.
                    var codeToCompile = new string[] { backupId, compiledCodeSnippet, sourceCode };
                    var compiledCode = codeProvider.CompileAssemblyFromSource(compilerParameters, codeToCompile);

                    if (compiledCode.Errors.HasErrors == false)
                    {
                        var processStartInfo = new System.Diagnostics.ProcessStartInfo(compiledCode.PathToAssembly);
                        processStartInfo.WorkingDirectory = outputDirectory;

                        Process container = Process.Start(processStartInfo);

                        // Fixed one-second wait so the new process shows up in the debugger's
                        // local process list. If it is not listed yet, AttachDebugger finds
                        // nothing and returns without attaching.
                        System.Threading.Thread.Sleep(1000);

                        AttachDebugger(container.Id);

                        if (outputWindowPane != null)
                        {
                            // Arguments are timestamp, template path and newline.
                            outputWindowPane.OutputString(string.Format(StringResolver.ResolveString(115407), DateTime.Now, inputFile, Environment.NewLine));
                        }
                    }
                    else if (outputWindowPane != null)
                    {
                        // Only errors are written below; warnings are skipped. Each error line has
                        // file, line, column, error number and text, and then the Output window
                        // and this pane are brought to front.
                        outputWindowPane.OutputString(string.Format(StringResolver.ResolveString(115456), DateTime.Now, inputFile, Environment.NewLine));

                        foreach (CompilerError CompErr in compiledCode.Errors)
                        {
                            if (!CompErr.IsWarning)
                                outputWindowPane.OutputString(CompErr.FileName + StringResolver.ResolveString(23001) + CompErr.Line + StringResolver.ResolveString(30184) + CompErr.Column + StringResolver.ResolveString(115505) + CompErr.ErrorNumber + (CompErr.IsWarning ? StringResolver.ResolveString(115523) : StringResolver.ResolveString(115510)) + CompErr.ErrorText + Environment.NewLine);
                        }

                        ((DTE2)EditorPackage.Dte).ToolWindows.OutputWindow.Parent.Activate();

                        outputWindowPane.Activate();
                    }
                }
                else
                {
                    MessageBox.Show(StringResolver.ResolveString(115536), StringResolver.ResolveString(115605), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception exc)
            {
                if (outputWindowPane != null)
                {
                    // Two lines are written: a fixed header, then the exception message.
                    outputWindowPane.OutputString(StringResolver.ResolveString(115658) + Environment.NewLine);
                    outputWindowPane.OutputString(string.Format(StringResolver.ResolveString(115767), exc.Message, Environment.NewLine));

                    ((DTE2)EditorPackage.Dte).ToolWindows.OutputWindow.Parent.Activate();

                    outputWindowPane.Activate();
                }
            }
        }

        /// <summary>
        /// Scans the debugger's local processes for the given id. Within that process it searches
        /// every transport with the resolved ID for an engine with the resolved ID and calls
        /// Attach2 on it. The inner break only ends that engine loop, and the outer break stops
        /// after the first process with a matching id.
        /// </summary>
        private static void AttachDebugger(int processId)
        {
            DTE dte = EditorPackage.Dte;

            foreach (EnvDTE.Process process in dte.Debugger.LocalProcesses)
            {
                if (process.ProcessID == processId)
                {
                    foreach (object transportItem in ((Debugger2)EditorPackage.Dte.Debugger).Transports)
                    {
                        var transport = transportItem as Transport;

                        if (transport.ID == StringResolver.ResolveString(115792))
                        {
                            foreach (object engineItem in transport.Engines)
                            {
                                var engine = engineItem as EnvDTE80.Engine;

                                if (engine.ID == StringResolver.ResolveString(115845))
                                {
                                    ((Process2)process).Attach2(engine);
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Resolves reference names to file paths, without compiling anything. Each name is
        /// resolved through the template host. If the result is not a rooted path, or the call
        /// throws, a retry drops the last four characters when the name ends with the resolved
        /// suffix. A name that still has no rooted path is dropped. Three fixed references and the
        /// helper assembly are appended, and the list is deduplicated by file name.
        /// </summary>
        private static List<string> CompileAssemblies(string[] referenceAssemblies, ITextTemplatingComponents componentHost)
        {
            var compiledAssemblies = new List<string>();

            foreach (string asmLine in referenceAssemblies)
            {
                string fileName = null;
                try
                {
                    // A throw here leaves fileName null, and Path.IsPathRooted(null) is false, so
                    // the retry below runs.
                    fileName = componentHost.Host.ResolveAssemblyReference(asmLine);
                }
                catch { }

                if (!Path.IsPathRooted(fileName))
                {
                    try
                    {
                        var asmName = asmLine;
                        if (asmName.ToLowerInvariant().EndsWith(StringResolver.ResolveString(3751))) asmName = asmName.Substring(0, asmName.Length - 4);

                        fileName = componentHost.Host.ResolveAssemblyReference(asmName);
                        if (!Path.IsPathRooted(fileName)) fileName = null;
                    }
                    catch
                    {
                        fileName = null;
                    }
                }
                if (fileName != null) compiledAssemblies.Add(fileName);
            }

            // These entries and the helper location are appended after the user references.
            // Because the dedup below keeps the first path per file name, a user reference with
            // the same file name wins.
            compiledAssemblies.Add(componentHost.Host.ResolveAssemblyReference(StringResolver.ResolveString(115898)));
            compiledAssemblies.Add(componentHost.Host.ResolveAssemblyReference(StringResolver.ResolveString(116064)));
            compiledAssemblies.Add(componentHost.Host.ResolveAssemblyReference(StringResolver.ResolveString(116230)));
            compiledAssemblies.Add(typeof(DTEHelper).Assembly.Location);

            var referencedAssembliesCode = new List<string>();

            foreach (string asmLoc in compiledAssemblies)
            {
                // Case-insensitive comparison on file name only. For example, C:\a\Foo.dll
                // followed by D:\b\foo.DLL keeps just C:\a\Foo.dll.
                if (!referencedAssembliesCode.Select(a => Path.GetFileName(a).ToLower()).Contains(Path.GetFileName(asmLoc).ToLower()))
                    referencedAssembliesCode.Add(asmLoc);
            }
            return referencedAssembliesCode;
        }

        /// <summary>
        /// Turns the stored parameter list into source text, one formatted name/value entry per
        /// parameter. The format is chosen by the same language value used in RunTemplateAndDebug.
        /// An empty list yields an empty string.
        /// </summary>
        private static string GetHierarchy(IVsHierarchy vsShPrjHr, string LanguageString)
        {
            var sb = new StringBuilder();

            List<ParameterStorage> projectSettings = GetSettings(vsShPrjHr);

            foreach (ParameterStorage par in projectSettings)
            {
                if (LanguageString == StringResolver.ResolveString(24687)) sb.Append(string.Format(StringResolver.ResolveString(116380), par.Name, par.Value));
                else sb.Append(string.Format(StringResolver.ResolveString(116429), par.Name, par.Value));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads an attribute of the active document's project item through IVsBuildPropertyStorage
        /// and XML-deserializes it into a parameter list. Any failure, including a missing active
        /// document or storage, is logged and the list built so far is returned, which is empty
        /// unless deserialization already succeeded.
        /// </summary>
        private static List<ParameterStorage> GetSettings(IVsHierarchy vsShPrjHr)
        {
            List<ParameterStorage> projectSettings = new List<ParameterStorage>();

            try
            {
                var vsPrjBuildPropertyStorage = vsShPrjHr as IVsBuildPropertyStorage;
                string property = null;
                var dte = EditorPackage.Dte;
                var projectItem = dte.ActiveDocument.ProjectItem;
                var projectItemProperties = projectItem.Properties;
                // The item's identifying property string is turned into a hierarchy item id by
                // ParseCanonicalName, and that id is what GetItemAttribute needs.
                var itemID = (String)projectItemProperties.Item(StringResolver.ResolveString(116478)).Value;
                uint id;
                vsShPrjHr.ParseCanonicalName(itemID, out id);

                var hr = vsPrjBuildPropertyStorage.GetItemAttribute(id, StringResolver.ResolveString(97797), out property);
                // An empty or whitespace attribute leaves the empty list in place instead of
                // attempting to deserialize.
                if (!string.IsNullOrWhiteSpace(property))
                    projectSettings = new System.Xml.Serialization.XmlSerializer(
                    typeof(List<ParameterStorage>)).Deserialize(new System.IO.StringReader(property)) as List<ParameterStorage>;
            }
            catch (Exception _ex)
            {
                // Only the exception message is logged; the caller continues with whatever list is
                // returned.
                AppDataLocation.Log(StringResolver.ResolveString(116491), new object[] { _ex.Message });
            }

            return projectSettings;
        }
    }
}

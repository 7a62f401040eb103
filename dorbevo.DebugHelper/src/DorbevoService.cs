/*
 * This class is a COM-visible text templating host that passes most host calls and service
 * requests on to the Visual Studio text templating components it is given, and streams generated
 * output into a scratch editor window. InitializeForActiveDocument has to run first. It points the
 * components at the active document's file and project, reads the extension from the template
 * directive, creates or reuses a temporary file with that extension, and opens that file in the
 * text editor. It then clears the file and gives focus back to the original window. After that,
 * OnNewGenerationOutput appends each chunk of output to that editor's buffer on the UI thread.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Editor;

namespace dorbevo.DebugHelper
{
    [ComVisible(true), Guid("83E8FED7-59D0-4094-A9E6-92CF4D4FA7B1")]
    [ProgId("dorbevo.T4DebugHelper.DorbevoService")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DorbevoService : IDorbevoService
    {
        /// <summary>
        /// Components whose Host receives the forwarded calls; InitializeForActiveDocument also
        /// sets their InputFile and Hierarchy.
        /// </summary>
        private Microsoft.VisualStudio.TextTemplating.VSHost.ITextTemplatingComponents ttc;
        /// <summary>
        /// The host, if it implements IServiceProvider; otherwise this is null,
        /// InitializeForActiveDocument does nothing and GetService cannot resolve anything.
        /// </summary>
        private IServiceProvider ttcHostServiceProvider;

        /// <summary>
        /// The scratch editor view that receives generated output; it stays null until
        /// InitializeForActiveDocument gets as far as opening the temporary file.
        /// </summary>
        private Microsoft.VisualStudio.Text.Editor.IWpfTextView textView;

        public DorbevoService(Microsoft.VisualStudio.TextTemplating.VSHost.ITextTemplatingComponents ttc,
                               Microsoft.VisualStudio.TextTemplating.ITextTemplatingEngineHost ttcHost)
        {
            this.textView = null;

            this.ttc = ttc;
            this.ttcHostServiceProvider = ttcHost as IServiceProvider;
        }

        public void InitializeForActiveDocument(EnvDTE.DTE dte)
        {
            try
            {
                // Without the DTE, the components and a service provider, the setup is skipped
                // entirely, so later output has nowhere to go.
                if ((dte != null) && (ttc != null) && (ttcHostServiceProvider != null))
                {
                    IVsSolution solution = ttcHostServiceProvider.GetService(typeof(SVsSolution)) as IVsSolution;
                    if (solution != null)
                    {
                        IVsHierarchy hierarchy = null;
                        // Looks up the project hierarchy by the unique name of the project that
                        // contains the active document, and gives it to the components together
                        // with the document's first file name.
                        solution.GetProjectOfUniqueName(dte.ActiveDocument.ProjectItem.ContainingProject.UniqueName, out hierarchy);

                        ttc.InputFile = dte.ActiveDocument.ProjectItem.FileNames[0];
                        ttc.Hierarchy = hierarchy;
                    }

                    // Reads the whole text of the active document, from its start point to its end
                    // point, so the template directive can be searched for.
                    String content = ((TextDocument)dte.ActiveDocument.Object("TextDocument")).StartPoint.CreateEditPoint().GetText(((TextDocument)dte.ActiveDocument.Object("TextDocument")).EndPoint);
                    // If no extension is found, the extension stays ".", so a template Foo.tt
                    // gives a temporary file named "dorbevo_t4_scriptshell_Foo.".
                    string originalExtension = ".";
                    string templateExtension = ".";

                    // Finds the first template directive with an extension attribute, ignoring
                    // case; for example, <#@ template extension=".Designer.cs" #> yields
                    // ".Designer.cs". Because "." does not match newlines here, the directive must
                    // sit on one line to be found.
                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(content, @"<#\s?\@(?:.+?)?template(?:.+?)?extension\s?\=\s?""(?<extension>.+?)""(?:.+?)?\#\>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

                    if ((match.Success) && (!String.IsNullOrWhiteSpace(match.Groups["extension"].Value)))
                    {
                        originalExtension = match.Groups["extension"].Value;
                        templateExtension = originalExtension.ToLower();

                        int position = templateExtension.LastIndexOf('.');

                        if (position >= 0)
                        {
                            templateExtension = templateExtension.Substring(position);
                        }

                        if (!templateExtension.StartsWith("."))
                        {
                            templateExtension = "." + templateExtension;
                        }
                    }

                    // An extension written without a dot, such as "txt", becomes ".txt".
                    if (!originalExtension.StartsWith("."))
                    {
                        originalExtension = "." + originalExtension;;
                    }

                    // The name depends only on the template's base name and the extension, so
                    // Foo.tt with ".Designer.cs" always reuses
                    // "dorbevo_t4_scriptshell_Foo.Designer.cs" in the temp folder.
                    string temporaryFullFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dorbevo_t4_scriptshell_" + System.IO.Path.GetFileNameWithoutExtension(ttc.InputFile) + originalExtension);

                    // The file is created empty only when it is missing; leftover text from an
                    // earlier run is removed from the buffer further down.
                    if (!System.IO.File.Exists(temporaryFullFilePath))
                    {
                        System.IO.File.WriteAllText(temporaryFullFilePath, "");
                    }

                    // Opening the file moves focus, so the current document and window are saved
                    // here and activated again at the end.
                    EnvDTE.Document originActiveDocument = dte.ActiveDocument;
                    EnvDTE.Window originActiveWindow = dte.ActiveWindow;

                    // Opens the file with the plain text editor in code view, whatever its
                    // extension is.
                    IVsWindowFrame frame = VsShellUtilities.OpenDocumentWithSpecificEditor(ttcHostServiceProvider, temporaryFullFilePath, Microsoft.VisualStudio.VSConstants.VsEditorFactoryGuid.TextEditor_guid, Microsoft.VisualStudio.VSConstants.LOGVIEWID.Code_guid);
                    var textViewCOM = VsShellUtilities.GetTextView(frame);

                    IComponentModel componentModel = (IComponentModel)ttcHostServiceProvider.GetService(typeof(SComponentModel));
                    // Turns the COM text view into the WPF view whose buffer OnNewGenerationOutput
                    // writes to.
                    this.textView = componentModel.GetService<IVsEditorAdaptersFactoryService>().GetWpfTextView(textViewCOM);

                    // Clears the whole buffer on the UI thread, because edits to the buffer have
                    // to run there.
                    Microsoft.VisualStudio.Shell.ThreadHelper.Generic.Invoke(() =>
                    {
                        this.textView.TextBuffer.Delete(new Microsoft.VisualStudio.Text.Span(0, this.textView.TextSnapshot.Length));
                    });

                    originActiveWindow.Activate();
                    originActiveDocument.Activate();
                }
            }
            catch
            {
                // fails silently...
            }
        }

        #region ITextTemplatingEngineHost implementation

        /// <summary>
        /// Like most members below, this passes the call straight to the components' host.
        /// </summary>
        public object GetHostOption(string optionName)
        {
            return this.ttc.Host.GetHostOption(optionName);
        }

        public bool LoadIncludeText(string requestFileName, out string content, out string location)
        {
            return this.ttc.Host.LoadIncludeText(requestFileName, out content, out location);
        }

        public void LogErrors(System.CodeDom.Compiler.CompilerErrorCollection errors)
        {
            this.ttc.Host.LogErrors(errors);
        }

        /// <summary>
        /// Unlike the other host members, this returns null instead of asking the components' host.
        /// </summary>
        public AppDomain ProvideTemplatingAppDomain(string content)
        {
            return null;
        }

        public string ResolveAssemblyReference(string assemblyReference)
        {
            return this.ttc.Host.ResolveAssemblyReference(assemblyReference);
        }

        public Type ResolveDirectiveProcessor(string processorName)
        {
            return this.ttc.Host.ResolveDirectiveProcessor(processorName);
        }

        public string ResolveParameterValue(string directiveId, string processorName, string parameterName)
        {
            return this.ttc.Host.ResolveParameterValue(directiveId, processorName, parameterName);
        }

        public string ResolvePath(string path)
        {
            return this.ttc.Host.ResolvePath(path);
        }

        public void SetFileExtension(string extension)
        {
            this.ttc.Host.SetFileExtension(extension);
        }

        public void SetOutputEncoding(System.Text.Encoding encoding, bool fromOutputDirective)
        {
            this.ttc.Host.SetOutputEncoding(encoding, fromOutputDirective);
        }

        public string[] StandardAssemblyReferences
        {
            // Copies the host's list into a new array each time it is read.
            get { return this.ttc.Host.StandardAssemblyReferences.ToArray(); }
        }

        public string[] StandardImports
        {
            get { return this.ttc.Host.StandardImports.ToArray(); }
        }

        public string TemplateFile
        {
            get { return this.ttc.Host.TemplateFile; }
        }

        #endregion ITextTemplatingEngineHost implementation

        #region IServiceProvider implementation

        public object GetService(Type serviceType)
        {
            return this.ttcHostServiceProvider.GetService(serviceType);
        }

        #endregion IServiceProvider implementation

        #region ITextTemplatingSessionCallback implementation

        public void OnNewGenerationOutput(string text)
        {
            // Output that arrives before a successful InitializeForActiveDocument is dropped.
            if (this.textView != null)
            {
                Microsoft.VisualStudio.Shell.ThreadHelper.Generic.Invoke(() =>
                    {
                        // Each chunk is inserted at the end of the current snapshot, so chunks
                        // appear in the order they arrive.
                        this.textView.TextBuffer.Insert(this.textView.TextBuffer.CurrentSnapshot.Length, text);
                    });
            }
        }

        #endregion ITextTemplatingSessionCallback implementation

        #region ITextTemplatingSessionHost implementation
        public Microsoft.VisualStudio.TextTemplating.ITextTemplatingSession CreateSession()
        {
            // The session members need the components' host to implement
            // ITextTemplatingSessionHost; otherwise the cast gives null and the call throws.
            return (this.ttc.Host as Microsoft.VisualStudio.TextTemplating.ITextTemplatingSessionHost).CreateSession();
        }

        public Microsoft.VisualStudio.TextTemplating.ITextTemplatingSession Session
        {
            get
            {
                return (this.ttc.Host as Microsoft.VisualStudio.TextTemplating.ITextTemplatingSessionHost).Session;
            }
            set
            {
                (this.ttc.Host as Microsoft.VisualStudio.TextTemplating.ITextTemplatingSessionHost).Session = value;
            }
        }
        #endregion
    }
}

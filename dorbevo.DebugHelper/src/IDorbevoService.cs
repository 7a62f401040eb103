/*
 * A COM-visible dual interface whose members match the text templating engine host, session host
 * and service provider contracts, so that LormeVexTemplatingEngineHost can forward its host calls
 * to a service obtained from Visual Studio.
 */
using Microsoft.VisualStudio.TextTemplating;
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Text;

namespace dorbevo.DebugHelper {
    /// <summary> 
    /// Interface for the text templating service
    /// </summary> 
    [ComVisible(true), Guid("B61AA93C-4E07-4186-B3D2-90956ABC4998"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDorbevoService  {

        object GetHostOption(string optionName);

        bool LoadIncludeText(string requestFileName, out string content, out string location);

        void LogErrors(CompilerErrorCollection errors);

        /// <summary>
        /// LormeVexTemplatingEngineHost creates its own AppDomain and does not forward this member.
        /// </summary>
        AppDomain ProvideTemplatingAppDomain(string content);

        string ResolveAssemblyReference(string assemblyReference);

        Type ResolveDirectiveProcessor(string processorName);

        string ResolveParameterValue(string directiveId, string processorName, string parameterName);

        string ResolvePath(string path);

        void SetFileExtension(string extension);

        void SetOutputEncoding(System.Text.Encoding encoding, bool fromOutputDirective);

        /// <summary>
        /// The interface exposes arrays, and the host hands them out as IList&lt;string&gt;.
        /// </summary>
        string[] StandardAssemblyReferences { get; }

        string[] StandardImports { get; }

        string TemplateFile { get; }
        #region IServiceProvider Members


        object GetService(Type serviceType);

        void OnNewGenerationOutput(string text);
        #endregion
        
        /// <summary>
        /// DTEHelper calls this right after it gets the service, before it hands the service back.
        /// </summary>
        void InitializeForActiveDocument(EnvDTE.DTE dte);

        #region ITextTemplatingSessionHost Members

        ITextTemplatingSession CreateSession();

        ITextTemplatingSession Session { get; set; }
        #endregion
    }

}

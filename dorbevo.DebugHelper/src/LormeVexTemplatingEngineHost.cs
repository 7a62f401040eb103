/*
 * Implements the text templating engine host by forwarding almost every member to the
 * IDorbevoService passed to the constructor. Deriving from MarshalByRefObject lets code in another
 * AppDomain call back into the host through a proxy rather than a copy. ProvideTemplatingAppDomain
 * is the only member handled locally. It unloads the domain it created on the previous call and
 * creates a new domain with a GUID name, so this host keeps at most one domain of its own alive.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualStudio.TextTemplating;

namespace dorbevo.DebugHelper {
    public class LormeVexTemplatingEngineHost : MarshalByRefObject, ITextTemplatingEngineHost, IServiceProvider, ITextTemplatingSessionHost {
        /// <summary>
        /// Every member except ProvideTemplatingAppDomain dereferences this service, so it must not
        /// be null.
        /// </summary>
        public LormeVexTemplatingEngineHost(IDorbevoService ttcHost) {
            _ttcHost = ttcHost;
        }

        #region ITextTemplatingEngineHost Members
        public object GetHostOption(string optionName) {
            return _ttcHost.GetHostOption(optionName);
        }
        public bool LoadIncludeText(string requestFileName, out string content, out string location) {
            return _ttcHost.LoadIncludeText(requestFileName, out content, out location);
        }

        public void LogErrors(CompilerErrorCollection errors) {
            _ttcHost.LogErrors(errors);
        }

        public AppDomain ProvideTemplatingAppDomain(string content) {
            // Unloading here makes any domain returned by an earlier call unusable once the next
            // call arrives.
            if (_domain != null) {
                AppDomain.Unload(_domain);
            }

            // A new GUID each time gives every created domain a distinct name.
            string domainName = Guid.NewGuid().ToString();
            _domain = AppDomain.CreateDomain(domainName);
            return _domain;
        }

        public string ResolveAssemblyReference(string assemblyReference) {
            return _ttcHost.ResolveAssemblyReference(assemblyReference);
        }

        public Type ResolveDirectiveProcessor(string processorName) {
            return _ttcHost.ResolveDirectiveProcessor(processorName);
        }

        public string ResolveParameterValue(string directiveId, string processorName, string parameterName) {
            return _ttcHost.ResolveParameterValue(directiveId, processorName, parameterName);
        }

        public string ResolvePath(string path) {
            return _ttcHost.ResolvePath(path);
        }

        public void SetFileExtension(string extension) {
            _ttcHost.SetFileExtension(extension);
        }

        public void SetOutputEncoding(System.Text.Encoding encoding, bool fromOutputDirective) {
            _ttcHost.SetOutputEncoding(encoding, fromOutputDirective);
        }

        /// <summary>
        /// The service returns arrays, which are fixed-size, so Add or Remove on this list throws
        /// NotSupportedException.
        /// </summary>
        public IList<string> StandardAssemblyReferences {
            get { return _ttcHost.StandardAssemblyReferences; }
        }

        public IList<string> StandardImports {
            get { return _ttcHost.StandardImports; }
        }

        public string TemplateFile {
            get { return _ttcHost.TemplateFile; }
        }

        #endregion



        #region IServiceProvider Members



        public object GetService(Type serviceType) {
            return _ttcHost.GetService(serviceType);
        }
        #endregion

        #region ITextTemplatingSessionHost Members
        public ITextTemplatingSession CreateSession() {
            return _ttcHost.CreateSession();
        }

        /// <summary>
        /// The session is stored in the service, not in this host, so every host that wraps the
        /// same service sees the same session.
        /// </summary>
        public ITextTemplatingSession Session {
            get {
                return _ttcHost.Session;
            }
            set {
                _ttcHost.Session = value;
            }
        }
        #endregion

        private IDorbevoService _ttcHost;
        private AppDomain _domain;
    }
}

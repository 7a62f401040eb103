using Microsoft.VisualStudio.TextTemplating;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace dorbevo.T4Editor
{
    /// <summary>
    /// Directive processor that accepts the dorbevo directives but adds no imports, references or
    /// generated code to the template.
    /// </summary>
    public class QualeNoDirectiveProcessor : DirectiveProcessor
    {
        public const string DirectiveProcessorName = "QualeNo";
        /// <summary>
        /// Matched case-insensitively; only the plain "dorbevo" name also runs the host set-up
        /// step.
        /// </summary>
        public static readonly string[] SupportedDirectives = new string[]{ "dorbevo Editor", "dorbevo Editor 2012", "dorbevo Editor 2013", "dorbevo" };

        private ITextTemplatingEngineHost host;

        /// <summary>
        /// Attempts to call a non-public template processor initialization method in the host.
        /// </summary>
        private void InitTemplateProcessor()
        {
            var hostType = host.GetType();
            // Looked up by name on the host's runtime type; when the host has no such non-public
            // method, tt is null and nothing is invoked.
            var tt = hostType.GetMethod("InitTemplateProcessor", BindingFlags.NonPublic | BindingFlags.Instance); 
            tt?.Invoke(host, new object[0]);
        }

        public override void FinishProcessingRun()
        {
        }

        public override string GetClassCodeForProcessingRun()
        {
            return "";
        }

        public override string[] GetImportsForProcessingRun()
        {
            return new string[0];
        }

        public override string GetPostInitializationCodeForProcessingRun()
        {
            return "";
        }

        public override string GetPreInitializationCodeForProcessingRun()
        {
            return "";
        }

        public override string[] GetReferencesForProcessingRun()
        {
            return new string[0];
        }

        public override bool IsDirectiveSupported(string directiveName)
        {
            foreach (var d in SupportedDirectives)
            {
                if (string.Compare(d, directiveName, true) == 0)
                {
                    // Lower-casing lets "Dorbevo" or "DORBEVO" trigger the set-up too. This runs
                    // on every support check after Initialize, so it may run more than once per
                    // template; a check before Initialize answers without it.
                    if (host != null && directiveName.ToLower() == "dorbevo")
                    {
                        InitTemplateProcessor();
                    }
                    return true;
                }
            }
            return false;
        }

        public override void Initialize(ITextTemplatingEngineHost host)
        {
            base.Initialize(host);

            // Stored for InitTemplateProcessor. The IDE's engine initialises a processor before
            // asking IsDirectiveSupported, Mono.TextTemplating asks first; only a check after
            // Initialize runs the host set-up step.
            this.host = host;
        }

        public override void ProcessDirective(string directiveName, IDictionary<string, string> arguments)
        {
        }

    }
}

using System.Collections.Generic;
using Microsoft.VisualStudio.Shell.Interop;
using QuaneniaSoftware.Text;

namespace T4Editor
{
    internal static partial class DocumentUtilities
    {
        private static readonly string[] BuildMacroNames = { "SolutionDir", "SolutionName", "ProjectDir", "ProjectName", "TargetDir", "TargetPath", "OutDir", "ConfigurationName", "DevEnvDir" };

        /// <summary>
        /// Keeps the project's build macros (name to value) in the document's properties, so
        /// include paths can name them; a file outside a project gets none.
        /// </summary>
        private static void StoreBuildMacros(ICodeDocument codeDocument)
        {
            var buildMacros = new Dictionary<string, string>();
            IVsBuildMacroInfo macroInfo = GetBuildMacroInfo(codeDocument);
            if (macroInfo != null)
            {
                foreach (string name in BuildMacroNames)
                    AddBuildMacro(name, macroInfo, buildMacros);
            }
            codeDocument.Properties[typeof(Dictionary<string, string>)] = buildMacros;
        }
    }
}


using Support;

namespace QuaneniaSoftware.Text.Languages.C
{
    /// <summary>
    /// Provides basic example text for the C language.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class CExampleTextProvider : IExampleTextProvider
    {
        /// <summary>
        /// Gets the example text.
        /// </summary>
        public string ExampleText
        {
            get { return StringResolver.ResolveString(40436); }
        }
    }
}

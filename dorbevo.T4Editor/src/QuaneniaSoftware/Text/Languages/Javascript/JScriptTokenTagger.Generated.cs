using System;
using System.CodeDom.Compiler;
using System.Windows.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.Languages.Javascript
{
    /// <summary>
    /// Provides services for tagging code snippets that use JScript.
    /// </summary>
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class JScriptTokenTagger : TokenTagger
    {
        private IJScriptClassificationTypeProvider classificationTypeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="JScriptTokenTagger"/> class.
        /// </summary>
        /// <param name="document">The <see cref="ICodeDocument"/> the tagger is hosted within.</param>
        /// <param name="classificationTypeProvider">The <see cref="IJScriptClassificationTypeProvider"/>.</param>
        public JScriptTokenTagger(ICodeDocument document, IJScriptClassificationTypeProvider classificationTypeProvider) : base(document)
        {
            if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");
            this.classificationTypeProvider = classificationTypeProvider;
        }

        /// <summary>
        /// Gets the <see cref="IJScriptClassificationTypeProvider"/> used by the tagger.
        /// </summary>
        public IJScriptClassificationTypeProvider ClassificationTypeProvider
        {
            get
            {
                return this.classificationTypeProvider;
            }
        }
    }
}

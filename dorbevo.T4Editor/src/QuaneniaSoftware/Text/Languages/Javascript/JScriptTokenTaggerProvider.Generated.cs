using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.Javascript
{
    /// <summary>
    /// Provides services for tagging code snippets that use JScript.
    /// </summary>
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class JScriptTokenTaggerProvider : TaggerProviderBase<JScriptTokenTagger>, ICodeDocumentTaggerProvider
    {
        private IJScriptClassificationTypeProvider classificationTypeProvider;

        /// <summary>
        /// Encapsulates a class used to create instances of <see cref="JScriptTokenTagger"/>.
        /// </summary>
        public class TaggerFactory
        {
            private ICodeDocument document;
            private JScriptTokenTaggerProvider provider;

            internal TaggerFactory(JScriptTokenTaggerProvider provider, ICodeDocument document)
            {
                this.provider = provider;
                this.document = document;
            }

            /// <summary>
            /// Creates an instance on <see cref="JScriptTokenTagger"/>.
            /// </summary>
            /// <returns>An instance on <see cref="JScriptTokenTagger"/>.</returns>
            public JScriptTokenTagger CreateTagger()
            {
                return new JScriptTokenTagger(this.document, this.provider.classificationTypeProvider);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JScriptTokenTaggerProvider"/> class.
        /// </summary>
        /// <param name="classificationTypeProvider">The source for semantic classification types.</param>
        public JScriptTokenTaggerProvider(IJScriptClassificationTypeProvider classificationTypeProvider)
        {
            if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");
            this.classificationTypeProvider = classificationTypeProvider;
        }

        /// <summary>
        /// Returns a tagger for the specified code document.
        /// </summary>
        /// <typeparam name="T">The type of tags to be tagged by the tagger.</typeparam>
        /// <param name="document">The code document to tag.</param>
        /// <returns>
        /// A reference to the tagger.
        /// </returns>
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
        {
            if (typeof(ITagger<T>).IsAssignableFrom(typeof(JScriptTokenTagger)))
            {
                TaggerFactory taggerFactory = new TaggerFactory(this, document);
                return (ITagger<T>)(object)document.Properties.GetOrCreateSingleton<JScriptTokenTagger>(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<JScriptTokenTagger>(taggerFactory.CreateTagger));
            }
            return null;
        }
    }
}

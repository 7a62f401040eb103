using System;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.CSharp {
    
    /// <summary>
    /// Provides <see cref="CSharpTokenTagger"/> instances for C Sharp <see cref="ICodeDocument"/> instances.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class CSharpTokenTaggerProvider : TaggerProviderBase<CSharpTokenTagger>, ICodeDocumentTaggerProvider {
        #region Fields...
        
        #region private ICSharpClassificationTypeProvider classificationTypeProvider;

        private ICSharpClassificationTypeProvider classificationTypeProvider;
        #endregion
        #endregion

        #region Constructors and Destructor...

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpTokenTaggerProvider"/> class.
        /// </summary>
        /// <param name="classificationTypeProvider">The <see cref="ICSharpClassificationTypeProvider"/> to use.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
        public CSharpTokenTaggerProvider(ICSharpClassificationTypeProvider classificationTypeProvider) {
            if (classificationTypeProvider == null)
                throw new ArgumentNullException("classificationTypeProvider");

            this.classificationTypeProvider = classificationTypeProvider;
        }
        #endregion
        
        #region Methods
        #region GetTagger

        /// <summary>
        /// Gets a <see cref="ITagger{T}"/> for the specified <see cref="ICodeDocument"/>.
        /// </summary>
        /// <param name="document">The <see cref="ICodeDocument"/> for which to get a <see cref="ITagger{T}"/>.</param>
        /// <typeparam name="T">The type of tags maintained by the tagger.</typeparam>
        /// <returns>An <see cref="ITagger{TTag}"/> instance for the requested type of tags.</returns>
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
            if ((typeof(ITagger<T>).IsAssignableFrom(typeof(CSharpTokenTagger)))) {
                TaggerFactory factory = new TaggerFactory(this, document);
                return (ITagger<T>)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<CSharpTokenTagger>(factory.CreateTagger));
            }

            return null;
        }
        #endregion
        #endregion
        
        /// <summary>
        /// Provides a factory to create a <see cref="CSharpTokenTagger"/> instance.
        /// </summary>
        public class TaggerFactory {
            #region Fields
            private ICodeDocument document;
            private CSharpTokenTaggerProvider provider;
            #endregion
            
            #region Constructors and Destructor
            
            /// <summary>
            /// Initializes a new instance of the <see cref="TaggerFactory"/> class.
            /// </summary>
            /// <param name="provider">The <see cref="CSharpTokenTaggerProvider"/>.</param>
            /// <param name="document">The <see cref="ICodeDocument"/>.</param>
            internal TaggerFactory(CSharpTokenTaggerProvider provider, ICodeDocument document) {
                this.provider = provider;
                this.document = document;
            }
            #endregion
            
            #region CreateTagger
            
            /// <summary>
            /// Creates a <see cref="CSharpTokenTagger"/>.
            /// </summary>
            /// <returns>A <see cref="CSharpTokenTagger"/>.</returns>
            public CSharpTokenTagger CreateTagger() {
                return new CSharpTokenTagger(this.document, this.provider.classificationTypeProvider);
            }
            #endregion
    }
}
}

using System;
using System.ComponentModel.Composition;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Python
{
    /// <summary>
    /// Provides an implementation of <see cref="ICodeDocumentTaggerProvider"/> that provides the <see cref="PythonTokenTagger"/>.
    /// </summary>
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class PythonTokenTaggerProvider : TaggerProviderBase<PythonTokenTagger>, ICodeDocumentTaggerProvider
    {
        
		private IPythonClassificationTypeProvider classificationTypeProvider;
        
		/// <summary>
		/// Initializes a new instance of the PythonTokenTaggerProvider class.
		/// </summary>
		/// <param name="classificationTypeProvider">An instance of <see cref="IPythonClassificationTypeProvider"/> that provides classification types.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="classificationTypeProvider"/> reference (Nothing in Visual Basic) is null.</exception>
        public PythonTokenTaggerProvider(IPythonClassificationTypeProvider classificationTypeProvider) : base()  
        {  
            if (classificationTypeProvider == null) 
                throw new ArgumentNullException("classificationTypeProvider");  

            // Store property values
            this.classificationTypeProvider = classificationTypeProvider;  
        }

        /// <summary>
        /// Returns a tagger for the specified document.
        /// </summary>
        /// <typeparam name="T">The type of <see cref="ITag">ITags</see> to return.</typeparam>
        /// <param name="document">The document for which to retrieve an <see cref="ITagger{T}"/>.</param>
        /// <returns>An <see cref="ITagger{T}"/> object if one is available, or <c>null</c> if the requested <typeparamref name="T"/> is not supported.</returns>
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
        {
            // Return the token tagger
            if (typeof(ITagger<T>).IsAssignableFrom(typeof(PythonTokenTagger)))
            {
                TaggerFactory factory = new TaggerFactory(this, document);
                return (ITagger<T>)document.Properties.GetOrCreateSingleton<PythonTokenTagger>(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<PythonTokenTagger>(factory.CreateTagger));
            }

            // None available
            return null;
        }
        
		/// <summary>
		/// Provides instances of <see cref="PythonTokenTagger"/>.
		/// </summary>
        public class TaggerFactory
        {
            private ICodeDocument document;
            private PythonTokenTaggerProvider provider;
           
		    internal TaggerFactory(PythonTokenTaggerProvider provider, ICodeDocument document)
            {
                this.provider = provider;
                this.document = document;
            }
            
		    /// <summary>
		    /// Returns a tagger for the new <see cref="PythonTokenTagger"/>.
		    /// </summary>
		    /// <returns>The new tagger object.</returns>
		    public PythonTokenTagger CreateTagger()
		    {
                return new PythonTokenTagger(this.document, this.provider.classificationTypeProvider);
            }
        }
    }
}

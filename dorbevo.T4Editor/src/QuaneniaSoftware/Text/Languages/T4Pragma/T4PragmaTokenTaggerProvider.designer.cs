#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.Reflection;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

#endregion // Using Directives

namespace QuaneniaSoftware.Text.Languages.T4Pragma {
  [GeneratedCode("LanguageDesigner", "11.2.554.0")]
	public class T4PragmaTokenTaggerProvider : TaggerProviderBase<T4PragmaTokenTagger>, ICodeDocumentTaggerProvider {
    // Private members
    private IT4PragmaClassificationTypeProvider classificationTypeProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="T4PragmaTokenTaggerProvider"/> class.
    /// </summary>
    /// <param name="classificationTypeProvider">A <see cref="IT4PragmaClassificationTypeProvider"/> that provides classification types.</param>
    public T4PragmaTokenTaggerProvider(IT4PragmaClassificationTypeProvider classificationTypeProvider) {
	    if (classificationTypeProvider == null)
		    throw new ArgumentNullException("classificationTypeProvider");
      this.classificationTypeProvider = classificationTypeProvider;
    }

    /// <summary>
    /// Gets the tagger that can be used to scan a <see cref="ICodeDocument"/> for specific <see cref="ITag"/> objects.
    /// </summary>
    /// <typeparam name="T">The type of <see cref="ITag"/> instances that will be returned by the <see cref="ITagger"/>.</typeparam>
    /// <param name="document">The <see cref="ICodeDocument"/> to return a tagger for.</param>
    /// <returns>
    /// An <see cref="ITagger&lt;T&gt;"/> if the <paramref name="document"/> is able to be tagged; otherwise, <c>null</c>.
    /// </returns>
    public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
      // Check for token tagger
      if (typeof(ITagger<T>).IsAssignableFrom(typeof(T4PragmaTokenTagger)))
        return (ITagger<T>)document.Properties.GetOrCreateSingleton<T4PragmaTokenTagger>(
          typeof(ITagger<ITokenTag>),
          new PropertyDictionary.Creator<T4PragmaTokenTagger>(new TaggerFactory(this, document).CreateTagger)
        );

      // Return null to indicate the TaggerType was not recognized
      return null;
    }

    /// <summary>
    /// Creates an instance of an implementation of the <see cref="ITagger"/> interface.
    /// </summary>
    public class TaggerFactory {

      private ICodeDocument document;
      private T4PragmaTokenTaggerProvider owner;

      /// <summary>
      /// Initializes a new instance of the <see cref="T4PragmaTokenTaggerProvider.TaggerFactory"/> class.
      /// </summary>
      internal TaggerFactory(T4PragmaTokenTaggerProvider provider, ICodeDocument document) {
        this.owner = provider;
        this.document = document;
      }

      /// <summary>
      /// Creates an instance of the <see cref="T4PragmaTokenTagger"/> class.
      /// </summary>
      /// <returns>A <see cref="T4PragmaTokenTagger"/>.</returns>
      public T4PragmaTokenTagger CreateTagger() {
        return new T4PragmaTokenTagger(this.document, this.owner.classificationTypeProvider);
      }
    }
  }
}

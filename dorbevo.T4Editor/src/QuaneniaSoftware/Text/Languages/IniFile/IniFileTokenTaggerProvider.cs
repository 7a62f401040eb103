using System;
using System.Reflection;
using QuaneniaSoftware.Text.Languages.IniFile;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using Support;
namespace QuaneniaSoftware.Text.Languages.IniFile
{
  /// <summary>
  /// Represents a provider that provides an <see cref="T:IniFileTokenTagger" />.
  /// </summary>
  public class IniFileTokenTaggerProvider : TaggerProviderBase<IniFileTokenTagger>, ICodeDocumentTaggerProvider
  {
    private IIniFileClassificationTypeProvider classificationTypeProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:IniFileTokenTaggerProvider" /> class.
    /// </summary>
    /// <param name="classificationTypeProvider">The <see cref="T:IniFileClassificationTypeProvider" />.</param>
    public IniFileTokenTaggerProvider(IIniFileClassificationTypeProvider classificationTypeProvider)
    {
      // Checked up front so every tagger built later by CreateTagger gets a non-null provider
      // rather than failing on first use.
      if (classificationTypeProvider == null)
        throw new ArgumentNullException(StringResolver.ResolveString(26282));
      this.classificationTypeProvider = classificationTypeProvider;
    }

    /// <summary>
    /// Provides an <see cref="T:ITagger{T}" /> that tags the specified document.
    /// </summary>
    /// <typeparam name="T">The type of tags to provide.</typeparam>
    /// <param name="document">The <see cref="T:ICodeDocument" /> to return a tagger for.</param>
    /// <returns>A <see cref="T:ITagger{T}" /> that tags the specified document.</returns>
    public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
    {
      // Yields a tagger only when IniFileTokenTagger can serve as ITagger<T>, and only for a
      // non-null document; otherwise null.
      if (typeof (ITagger<T>).IsAssignableFrom(typeof (IniFileTokenTagger)) && document != null)
      {
        IniFileTokenTaggerProvider.TaggerFactory taggerFactory = new IniFileTokenTaggerProvider.TaggerFactory(this, document);
        // The tagger is a singleton stored in the document's properties under the fixed key
        // ITagger<ITokenTag>, whatever T is. Repeated calls for one document share one tagger, and
        // the factory runs only when none is stored yet.
        return (ITagger<T>) (object) document.Properties.GetOrCreateSingleton<IniFileTokenTagger>(typeof (ITagger<ITokenTag>), new PropertyDictionary.Creator<IniFileTokenTagger>(taggerFactory.CreateTagger));
      }
      return (ITagger<T>) null;
    }

    /// <summary>
    /// Represents a tagger factory.
    /// </summary>
    public class TaggerFactory
    {
      private ICodeDocument document;
      private IniFileTokenTaggerProvider provider;

      internal TaggerFactory(IniFileTokenTaggerProvider provider, ICodeDocument document)
      {
        this.provider = provider;
        this.document = document;
      }

      /// <summary>
      /// Creates a <see cref="T:IniFileTokenTagger" />.
      /// </summary>
      /// <returns>The <see cref="T:IniFileTokenTagger" />.</returns>
      public IniFileTokenTagger CreateTagger()
      {
        // Every tagger built by this factory shares the provider's single classification type
        // provider.
        return new IniFileTokenTagger(this.document, this.provider.classificationTypeProvider);
      }
    }
  }
}

using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using Support;
namespace QuaneniaSoftware.Text.Languages.IniFile
{
  /// <summary>
  /// Represents a <c>IniFile</c> document tagger that tags classified tokens.
  /// </summary>
  public class IniFileTokenTagger : TokenTagger
  {
    private IIniFileClassificationTypeProvider classificationTypeProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:IniFileTokenTagger" /> class.
    /// </summary>
    /// <param name="document">The <see cref="T:ICodeDocument" /> that is being tagged.</param>
    /// <param name="classificationTypeProvider">The <see cref="T:IIniFileClassificationTypeProvider" />.</param>
    public IniFileTokenTagger(ICodeDocument document, IIniFileClassificationTypeProvider classificationTypeProvider)
      : base(document)
    {
      // Rejecting null here means ClassificationTypeProvider never returns null for a constructed
      // tagger.
      if (classificationTypeProvider == null)
        throw new ArgumentNullException(StringResolver.ResolveString(26282));
      this.classificationTypeProvider = classificationTypeProvider;
    }

    /// <summary>
    /// Gets the <see cref="T:IniFileClassificationTypeProvider" />.
    /// </summary>
    /// <value>The <see cref="T:IniFileClassificationTypeProvider" />.</value>
    public IIniFileClassificationTypeProvider ClassificationTypeProvider
    {
      get
      {
        // Returns the same instance passed to the constructor; the tagger keeps no copy of its
        // own.
        return this.classificationTypeProvider;
      }
    }
  }
}

namespace QuaneniaSoftware.Text.Languages.IniFile {
  /// <summary>
  /// Handles the loading and unloading of an IniFile language definition.
  /// </summary>
  public class IniFileSyntaxLanguage : QuaneniaSoftware.Text.Implementation.SyntaxLanguage {
    /// <summary>
    /// Initializes a new instance of the <see cref="IniFileSyntaxLanguage"/> class.
    /// </summary>
    public IniFileSyntaxLanguage()
      : base("IniFile") {
      // All classification types are registered before the lexer and tagger take them, and both
      // services share this one provider.
      IniFileClassificationTypeProvider classificationTypeProvider = new IniFileClassificationTypeProvider();
      classificationTypeProvider.RegisterAll();

      // The lexer is what the editor uses to split text into tokens for this language.
      base.RegisterService<QuaneniaSoftware.Text.Lexing.ILexer>(new IniFileLexer(classificationTypeProvider));
      base.RegisterService<IniFileTokenTaggerProvider>(new IniFileTokenTaggerProvider(classificationTypeProvider));
      base.RegisterService<IExampleTextProvider>(new IniFileExampleTextProvider());
    }
  }
}

namespace QuaneniaSoftware.Text.Languages.Msil {
    using Support;

    using System.Windows;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Lexing;

    /// <summary>
    /// Represents an implementation of the <see cref="ISyntaxLanguage"/> interface for the MSIL language.
    /// </summary>
    public class MsilSyntaxLanguage : SyntaxLanguage {

        /// <summary>
        /// Initializes a new instance of the <see cref="MsilSyntaxLanguage"/> class.
        /// </summary>
        public MsilSyntaxLanguage() : base(StringResolver.ResolveString(879)) {

            // Create the registered classification types
            MsilClassificationTypeProvider cls = new MsilClassificationTypeProvider();
            // Registration must run before the lexer and tagger are created, so that both share
            // the already-registered types through cls.
            cls.RegisterAll();

            // Configure services

            // Lexical analysis service
            this.RegisterService<ILexer>(new MsilLexer(cls));

            // Token tagger service
            this.RegisterService(new MsilTokenTaggerProvider(cls));

            // Example text service
            this.RegisterService<IExampleTextProvider>(new MsilExampleTextProvider());
        }
    }
}

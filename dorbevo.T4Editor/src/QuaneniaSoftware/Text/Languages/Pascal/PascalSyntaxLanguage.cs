/*
 * Sets up the Pascal language by building one classification type provider and registering all its
 * types. That same provider goes to both the lexer and the token tagger provider, alongside an
 * example text service.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal
{
    using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Lexing;

    public class PascalSyntaxLanguage : SyntaxLanguage
    {
        public PascalSyntaxLanguage() : base(Support.StringResolver.ResolveString(888))
        {
            PascalClassificationTypeProvider classificationTypeProvider = new PascalClassificationTypeProvider();
            // Registration runs before the lexer and tagger are built, so all six types already
            // exist in the registry. The returned list is not used.
            classificationTypeProvider.RegisterAll();

            this.RegisterService<ILexer>(new PascalLexer(classificationTypeProvider));
            this.RegisterService<PascalTokenTaggerProvider>(new PascalTokenTaggerProvider(classificationTypeProvider));
            this.RegisterService<IExampleTextProvider>(new PascalExampleTextProvider());
        }
    }
}

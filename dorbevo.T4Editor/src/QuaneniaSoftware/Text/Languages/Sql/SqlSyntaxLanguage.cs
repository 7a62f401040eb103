/*
 * Defines the language named "SQL" and registers its classification types up front, followed by
 * its lexer, token tagger and example text as services.
 */
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Languages.Sql {
    public class SqlSyntaxLanguage : SyntaxLanguage {
        public SqlSyntaxLanguage() : base("SQL") {
            SqlClassificationTypeProvider classificationTypeProvider = new SqlClassificationTypeProvider();
            classificationTypeProvider.RegisterAll();

            // The lexer and the tagger share one provider, so both use the same stored type
            // instances.
            this.RegisterService<ILexer>(new SqlLexer(classificationTypeProvider));
            this.RegisterService(new SqlTokenTaggerProvider(classificationTypeProvider));

            this.RegisterService<IExampleTextProvider>(new SqlExampleTextProvider());
        }
    }
}

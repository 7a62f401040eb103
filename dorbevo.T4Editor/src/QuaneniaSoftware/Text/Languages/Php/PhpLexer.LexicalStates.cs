namespace QuaneniaSoftware.Text.Languages.Php
{
    using QuaneniaSoftware.Text.Lexing.Implementation;

    public partial class PhpLexer
    {
        /// <summary>
        /// Builds the PHP states: code, double- and single-quoted strings (the first with variables),
        /// and // or # and /* */ comments. Keywords and names match without regard to case.
        /// </summary>
        public PhpLexer(IPhpClassificationTypeProvider classificationTypeProvider)
        {
            // Checked before any state is built, so a null provider never leaves a partly
            // configured lexer.
            if (classificationTypeProvider == null)
                throw new System.ArgumentNullException("classificationTypeProvider");

            DynamicLexicalState code = this.DefaultLexicalState;
            code.Id = PhpLexicalStateId.Default;
            code.DefaultCaseSensitivity = CaseSensitivity.Insensitive;
            DynamicLexicalState primaryString = AddState(code, PhpLexicalStateId.PrimaryString, "PrimaryString", PhpTokenId.PrimaryStringText, classificationTypeProvider.PhpString,
                "\"", PhpTokenId.PrimaryStringStartDelimiter, "\"", PhpTokenId.PrimaryStringEndDelimiter);
            DynamicLexicalState alternateString = AddState(code, PhpLexicalStateId.AlternateString, "AlternateString", PhpTokenId.AlternateStringText, classificationTypeProvider.PhpString,
                "'", PhpTokenId.AlternateStringStartDelimiter, "'", PhpTokenId.AlternateStringEndDelimiter);
            // The end pattern takes the line break, so the comment state closes at the end of the
            // line.
            DynamicLexicalState lineComment = AddState(code, PhpLexicalStateId.SingleLineComment, "SingleLineComment", PhpTokenId.SingleLineCommentText, classificationTypeProvider.PhpComment,
                "//|#", PhpTokenId.SingleLineCommentStartDelimiter, @"\r?\n", PhpTokenId.SingleLineCommentEndDelimiter);
            DynamicLexicalState blockComment = AddState(code, PhpLexicalStateId.MultiLineComment, "MultiLineComment", PhpTokenId.MultiLineCommentText, classificationTypeProvider.PhpComment,
                @"/\*", PhpTokenId.MultiLineCommentStartDelimiter, @"\*/", PhpTokenId.MultiLineCommentEndDelimiter);

            // Spaces and tabs only. Line breaks get their own LineTerminator token.
            AddGroup(code, PhpTokenId.Whitespace, null, @"[ \t]+");
            AddGroup(code, PhpTokenId.LineTerminator, null, @"\r?\n");
            AddGroup(code, PhpTokenId.OpenParenthesis, null, @"\(");
            AddGroup(code, PhpTokenId.CloseParenthesis, null, @"\)");
            AddGroup(code, PhpTokenId.OpenCurlyBrace, null, @"\{");
            AddGroup(code, PhpTokenId.CloseCurlyBrace, null, @"\}");
            AddGroup(code, PhpTokenId.OpenSquareBrace, null, @"\[");
            AddGroup(code, PhpTokenId.CloseSquareBrace, null, @"\]");
            // The trailing \b stops prefixes from matching, so "format" is not read as "for". For
            // "include_once", "include" fails \b at the "_", and the regex backtracks to the
            // longer alternative.
            AddGroup(code, PhpTokenId.ReservedWord, classificationTypeProvider.PhpKeyword, @"(?:abstract|and|as|break|case|catch|class|clone|const|continue|declare|default|do|echo|else|elseif|empty|enddeclare|endfor|endforeach|endif|endswitch|endwhile|extends|final|for|foreach|function|global|if|implements|include|include_once|instanceof|interface|isset|list|namespace|new|or|print|private|protected|public|require|require_once|return|static|switch|throw|try|unset|use|var|while|xor)\b");
            AddGroup(code, PhpTokenId.PrimitiveType, classificationTypeProvider.PhpKeyword, @"(?:array|bool|boolean|float|int|integer|object|string)\b");
            AddGroup(code, PhpTokenId.Null, classificationTypeProvider.PhpKeyword, @"null\b");
            AddGroup(code, PhpTokenId.Boolean, classificationTypeProvider.PhpKeyword, @"(?:true|false)\b");
            AddGroup(code, PhpTokenId.Constant, classificationTypeProvider.PhpConstant, @"(?:__(?:CLASS|DIR|FILE|FUNCTION|LINE|METHOD|NAMESPACE)__|PHP_EOL|PHP_VERSION|E_ALL|E_ERROR)\b");
            // \$+ also accepts variable variables such as "$$name".
            AddGroup(code, PhpTokenId.Variable, classificationTypeProvider.PhpVariable, @"\$+[A-Za-z_]\w*");
            // The lookahead consumes nothing, so in "foo (" the "(" still becomes OpenParenthesis.
            AddGroup(code, PhpTokenId.Function, classificationTypeProvider.PhpFunction, @"[A-Za-z_]\w*(?=\s*\()");
            AddGroup(code, PhpTokenId.Identifier, classificationTypeProvider.Identifier, @"[A-Za-z_]\w*");
            AddGroup(code, PhpTokenId.HexNumber, classificationTypeProvider.PhpNumber, @"0x[0-9a-f]+");
            // At least one digit must follow the dot. "1.5e3" and ".5" match, while "1." lexes as
            // IntegerNumber "1" followed by Operator ".".
            AddGroup(code, PhpTokenId.RealNumber, classificationTypeProvider.PhpNumber, @"[0-9]*\.[0-9]+(?:e[+-]?[0-9]+)?");
            AddGroup(code, PhpTokenId.IntegerNumber, classificationTypeProvider.PhpNumber, @"[0-9]+");
            // Alternatives are tried left to right, so "===" is one token. "==" and "!=" are not
            // listed and lex as two single-character operators.
            AddGroup(code, PhpTokenId.Operator, classificationTypeProvider.PhpOperator, @"===|!==|<=>|->|=>|::|\+\+|--|&&|\|\||[-+*/%.=<>!&|^~?:;,@]");

            // A backslash together with the next character is one token, so \" does not end the
            // string.
            AddGroup(primaryString, PhpTokenId.PrimaryStringEscapedDelimiter, classificationTypeProvider.PhpString, @"\\.");
            AddGroup(primaryString, PhpTokenId.PrimaryStringVariable, classificationTypeProvider.PhpVariable, @"\$[A-Za-z_]\w*");
            AddGroup(primaryString, PhpTokenId.PrimaryStringLineTerminator, null, @"\r?\n");
            // Excludes every character that starts another group or the end delimiter.
            AddGroup(primaryString, PhpTokenId.PrimaryStringText, classificationTypeProvider.PhpString, @"[^""\\$\r\n]+");
            AddGroup(alternateString, PhpTokenId.AlternateStringEscapedDelimiter, classificationTypeProvider.PhpString, @"\\.");
            AddGroup(alternateString, PhpTokenId.AlternateStringLineTerminator, null, @"\r?\n");
            // "$" is not excluded, so single-quoted strings have no variable tokens.
            AddGroup(alternateString, PhpTokenId.AlternateStringText, classificationTypeProvider.PhpString, @"[^'\\\r\n]+");
            AddGroup(lineComment, PhpTokenId.SingleLineCommentText, classificationTypeProvider.PhpComment, @"[^\r\n]+");
            AddGroup(blockComment, PhpTokenId.MultiLineCommentLineTerminator, null, @"\r?\n");
            AddGroup(blockComment, PhpTokenId.MultiLineCommentText, classificationTypeProvider.PhpComment, @"[^*\r\n]+|\*");
        }

        private DynamicLexicalState AddState(DynamicLexicalState parent, int id, string key, int textTokenId, IClassificationType classificationType, string start, int startTokenId, string end, int endTokenId)
        {
            // Text not matched by any group gets this token id and classification.
            var state = new DynamicLexicalState(id, key) { DefaultTokenId = textTokenId, DefaultClassificationType = classificationType };
            this.LexicalStates.Add(state);
            parent.ChildLexicalStates.Add(state);
            // Both delimiters share the state's classification type, so quotes and comment markers
            // are coloured like their contents.
            state.LexicalScopes.Add(new DynamicLexicalScope
            {
                StartLexicalPatternGroup = CreateGroup(startTokenId, classificationType, start),
                EndLexicalPatternGroup = CreateGroup(endTokenId, classificationType, end)
            });
            return state;
        }

        private static DynamicLexicalPatternGroup CreateGroup(int tokenId, IClassificationType classificationType, string pattern)
        {
            var group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, classificationType) { TokenId = tokenId, TokenKey = new PhpTokenId().GetKey(tokenId) };
            group.Patterns.Add(new DynamicLexicalPattern(pattern));
            return group;
        }

        private static void AddGroup(DynamicLexicalState state, int tokenId, IClassificationType classificationType, string pattern)
        {
            state.LexicalPatternGroups.Add(CreateGroup(tokenId, classificationType, pattern));
        }
    }
}

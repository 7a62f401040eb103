/*
 * Extends the LL parser's parse data with a list of preprocessor directives, so .NET parse results
 * carry them along with the rest of the data.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation
{
    public class DotNetParseData : LLParseData, IDotNetParseData
    {
        private IList<PreprocessorDirective> _preprocessorDirectives;

        public IList<PreprocessorDirective> PreprocessorDirectives
        {
            get
            {
                // The list is created on first read, so the getter never returns null and callers
                // add to this one list directly.
                return _preprocessorDirectives ?? (_preprocessorDirectives = new List<PreprocessorDirective>());
            }
        }
    }
}

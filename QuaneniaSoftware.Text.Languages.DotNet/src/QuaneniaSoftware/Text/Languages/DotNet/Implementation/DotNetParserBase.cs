using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation
{
	/// <summary>
	/// Represents the base functionality for a .NET parser.
	/// </summary>
	public abstract class DotNetParserBase : LLParserBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DotNetParserBase"/> class.
		/// </summary>
		/// <param name="grammar">The <see cref="Grammar"/> this implementation of the LL(k) parser uses.</param>
		protected DotNetParserBase(Grammar grammar) : base(grammar) {
		}

		/// <summary>
		/// Creates a new parse data instance.
		/// </summary>
		/// <param name="request">An <see cref="IParseRequest"/> containing information about the parse.</param>
		/// <param name="state">An <see cref="IParserState"/> of the parser.</param>
		/// <returns>
		/// An instance of the <see cref="QuaneniaSoftware.Text.Parsing.IParseData"/> class.
		/// </returns>
		protected override IParseData CreateParseData(IParseRequest request, IParserState state) {
			// Always creates DotNetParseData, so derived parsers can rely on the IDotNetParseData
			// branch during initialization.
			DotNetParseData result = new DotNetParseData();
			// The virtual call lets derived parsers such as CSharpParser add their own data, for
			// example preprocessor directives.
			this.InitializeParseData(result, state);
			return result;		
		}
	}
}

namespace QuaneniaSoftware.Text.Languages.DotNet {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using System.Collections.Generic;

	/// <summary>
	/// Represents .NET Language-specific parser-produced data.
	/// </summary>
	public interface IDotNetParseData : ILLParseData {
		/// <summary>
		/// Gets the <see cref="IList&lt;PreprocessorDirective&gt;"/>.
		/// </summary>
		IList<PreprocessorDirective> PreprocessorDirectives { get; }
	}
}

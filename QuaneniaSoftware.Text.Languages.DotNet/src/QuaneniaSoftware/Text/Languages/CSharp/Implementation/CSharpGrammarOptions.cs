using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Represents C# grammar options.
	/// </summary>
	public class CSharpGrammarOptions : DotNetGrammarOptionsBase, ICSharpGrammarOptions
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpGrammarOptions"/> class.
		/// </summary>
		public CSharpGrammarOptions() : base() {
		}
	}
}

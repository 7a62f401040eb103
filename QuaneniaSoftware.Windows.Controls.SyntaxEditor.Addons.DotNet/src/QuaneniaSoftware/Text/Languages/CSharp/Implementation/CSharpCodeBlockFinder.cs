using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Represents a C# code block finder.
	/// </summary>
	public class CSharpCodeBlockFinder : DotNetCodeBlockFinderBase {
	} // Class
} // Namespace

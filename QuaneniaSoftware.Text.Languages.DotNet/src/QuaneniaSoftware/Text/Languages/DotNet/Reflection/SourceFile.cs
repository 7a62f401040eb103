using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a source file.
	/// </summary>
	public interface ISourceFile : IKeyedObject {
		
		/// <summary>
		/// Gets the type definitions.
		/// </summary>
		ITypeDefinitionCollection TypeDefinitions { get; }

	}

	/// <summary>
	/// Represents a collection of source files.
	/// </summary>
	public interface ISourceFileCollection : IKeyedObservableCollection<ISourceFile> {
		
		/// <summary>
		/// Adds the type definitions in the specified CompilationUnit to the collection, under the specified key.
		/// </summary>
		/// <param name="sourceFileKey">The key of the ISourceFile being added.</param>
		/// <param name="compilationUnit">The CompilationUnit for which to add type definitions.</param>
		ISourceFile Add(string sourceFileKey, CompilationUnit compilationUnit);

		/// <summary>
		/// Queues a text so that it is asynchronously parsed and added to the collection via the SynchronizingAnalyzer.
		/// </summary>
		/// <param name="language">The language.</param>
		/// <param name="sourceFileKey">The key of the ISourceFile that the source text should be added to.</param>
		/// <param name="text">The text to parse and add.</param>
		void QueueCode(ISyntaxLanguage language, string sourceFileKey, string text);

		/// <summary>
		/// Queues a file at the specified path to be parsed so that it is asynchronously parsed and added to the collection via the SynchronizingAnalyzer.
		/// </summary>
		/// <param name="language">The language.</param>
		/// <param name="path">The path of the file to parse and add.</param>
		void QueueFile(ISyntaxLanguage language, string path);

	}

}

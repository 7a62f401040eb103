namespace QuaneniaSoftware.Text.Languages.DotNet {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
	using QuaneniaSoftware.Text.Parsing;

	/// <summary>
	/// Represents an object that provides a context for .NET language resolution operations. 
	/// </summary>
	public interface IDotNetContext {

		/// <summary>
		/// Gets the zero-based index of an argument that a supplied location indicates [Language=This, Maps='ArgumentIndex']
		/// Visual Basic invocable text location. Returns Nothing if the supplied location does not indicate [Language=This]
		/// Visual Basic an invocable text location.
		/// </summary>
		/// <returns>A zero-based index of an argument that a supplied location indicates [Language=This, Maps='ArgumentIndex']
		/// Visual Basic invocable text location. Returns Nothing if the supplied location does not indicate [Language=This]
		/// Visual Basic an invocable text location.</returns>
		int? ArgumentIndex { get; }

		/// <summary>
		/// Gets the snapshot offset of the argument list that a supplied location indicates [Language=This, Maps='ArgumentIndex']
		/// Visual Basic invocable text location. Returns Nothing if the supplied location does not indicate [Language=This]
		/// Visual Basic an invocable text location.
		/// </summary>
		/// <returns>A snapshot offset of an argument that a supplied location indicates [Language=This, Maps='ArgumentIndex']
		/// Visual Basic invocable text location. Returns Nothing if the supplied location does not indicate [Language=This]
		/// Visual Basic an invocable text location.</returns>
		TextSnapshotOffset? ArgumentListSnapshotOffset { get; }

		/// <summary>
		/// Gets the snapshot offset of an argument that a supplied location indicates [Language=This] Visual Basic invocable
		/// text location. Returns Nothing if the supplied location does not indicate [Language=This] Visual Basic an
		/// invocable text location.
		/// </summary>
		/// <returns>A snapshot offset of an argument that a supplied location indicates [Language=This] Visual Basic invocable
		/// text location. Returns Nothing if the supplied location does not indicate [Language=This] Visual Basic an
		/// invocable text location.</returns>
		TextSnapshotOffset? ArgumentSnapshotOffset { get; }

		/// <summary>
		/// Gets the <see cref="IAstNode"/> containing the context.
		/// </summary>
		/// <value>A <see cref="IAstNode"/> containing the context; or, <b>null</b> if one does not exist.</value>
		IAstNode ContainingAstNode { get; }

		/// <summary>
		/// Gets the <see cref="TypeDeclaration"/> containing the context.
		/// </summary>
		/// <value>A <see cref="TypeDeclaration"/> containing the context; or, <b>null</b> if one does not exist.</value>
		TypeDeclaration ContainingAstTypeDeclaration { get; }

		/// <summary>
		/// The range of a variable initialization that a supplied location indicates [Language=This] Visual Basic
		/// variable or field declaration. The first item indicates the offset at the start of the initialization text
		/// and the second item indicates the length in characters of the initialization. Returns Nothing if the
		/// supplied location does not indicate [Language=This] Visual Basic a variable or field declaration.
		/// </summary>
		/// <value>A range of a variable initialization that a supplied location indicates [Language=This] Visual Basic
		/// variable or field declaration. The first item indicates the offset at the start of the initialization text
		/// and the second item indicates the length in characters of the initialization. Returns Nothing if the
		/// supplied location does not indicate [Language=This] Visual Basic a variable or field declaration.</value>
		TextSnapshotRange? InitializationSnapshotRange { get; }

		/// <summary>
		/// Gets the <see cref="DotNetContextKind"/> used to classify contexts as being within code segments or items of
		/// interest.
		/// </summary>
		/// <value>The <see cref="DotNetContextKind"/> used to classify contexts as being within code segments or items of
		/// interest.</value>
		DotNetContextKind Kind { get; }

		/// <summary>
		/// Gets the location used to provide contextual information about a code segment or item of interest.
		/// </summary>
		IDotNetContextLocation Location { get; }

		/// <summary>
		/// Gets the <see cref="IProjectAssembly"/> to which the context originates.
		/// </summary>
		/// <value>The <see cref="IProjectAssembly"/> to which the context originates.</value>
		IProjectAssembly ProjectAssembly { get; }

		/// <summary>
		/// Resolves a set of overload candidates based on the .NET context.
		/// </summary>
		/// <returns>A set of overload candidates based on the .NET context.</returns>
		IResolverResultSet Resolve();

		/// <summary>
		/// Gets the <see cref="TextSnapshotOffset"/> at the current position.
		/// </summary>
		/// <value>The <see cref="TextSnapshotOffset"/> at the current position.</value>
		TextSnapshotOffset SnapshotOffset { get; }

		/// <summary>
		/// Gets the largest contiguous expression immediately preceding the <see cref="SnapshotOffset"/>.
		/// </summary>
		/// <value>A <see cref="Expression"/>; or, <b>null</b> if an expression does not immediately precede the offset.</value>
		/// <remarks>For example, when accessing the MSBuildOptions member of "CompilerServices.MSBuildOptions.Create",
		/// the target expression is "CompilerServices.MSBuildOption".</remarks>
		Expression TargetExpression { get; }

		/// <summary>
		/// Gets the range of a memeber access operator that a supplied location indicates [Language=This] Visual Basic
		/// member invocation. The first item indicates the offset of the member access operator and the second item
		/// indicates the length in characters of the member access operator. Returns Nothing if the supplied location
		/// does not indicate [Language=This] Visual Basic a member invocation.
		/// </summary>
		/// <returns>For example, when accessing the MSBuildOptions member of "CompilerServices.MSBuildOptions.Create",
		/// the target expression is "CompilerServices.MSBuildOption".</returns>
		TextSnapshotOffset? TargetSnapshotOffset { get; }

	}

}

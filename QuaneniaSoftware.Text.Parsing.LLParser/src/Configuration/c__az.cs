using QuaneniaSoftware.Text.Parsing.LLParser;

namespace Configuration {
	/// <summary>
	/// Defines the degree to which tree construction can occur in a parser.
	/// </summary>
	internal enum ConstructionMode {

		/// <summary>
		/// Automatic.
		/// </summary>
		Automatic,

		/// <summary>
		/// Manual.
		/// </summary>
		Manual,

		/// <summary>
		/// Disabled.
		/// </summary>
		Disabled,

		None = Disabled,

		AbstractSyntaxTree = Automatic,
	}

	/// <summary>
	/// Defines the options available to an <see cref="ILLParser"/> instance.
	/// </summary>
	internal interface IParserSettings {

		/// <summary>
		/// Gets whether the parser should support debug mode.
		/// </summary>
		bool IsDebuggingEnabled { get; }

		/// <summary>
		/// Gets whether the parser should report parse errors.
		/// </summary>
		bool IsErrorReportingEnabled { get; }

		/// <summary>
		/// Gets the degree to which tree construction will occur.
		/// </summary>
		ConstructionMode TreeConstructionMode { get; }
	}
}

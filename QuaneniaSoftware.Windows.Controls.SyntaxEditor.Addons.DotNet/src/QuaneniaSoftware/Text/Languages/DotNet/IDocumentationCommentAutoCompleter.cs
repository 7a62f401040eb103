namespace QuaneniaSoftware.Text.Languages.DotNet {

	/// <summary>
	/// Represents an interface that handles auto-completion actions for documentation comments.
	/// </summary>
	public interface IDocumentationCommentAutoCompleter {
		/// <summary>
		/// Gets whether end tag completion actions are enabled.
		/// </summary>
		/// <value>
		/// <c>True</c> if end tag completion actions are enabled; otherwise, <c>false</c>.
		/// </value>
		bool IsEndTagCompletionEnabled {
			// Checked before a documentation comment end tag is inserted automatically.
			get;
		}

		/// <summary>
		/// Gets whether new line generation actions are enabled.
		/// </summary>
		/// <value>
		/// <c>True</c> if new line generation actions are enabled; otherwise, <c>false</c>.
		/// </value>
		bool IsNewLineGenerationEnabled {
			// Checked before a new documentation comment line is generated automatically.
			get;
		}

		/// <summary>
		/// Gets whether stub generation actions are enabled.
		/// </summary>
		/// <value>
		/// <c>True</c> if stub generation actions are enabled; otherwise, <c>false</c>.
		/// </value>
		bool IsStubGenerationEnabled {
			// Checked before a whole documentation comment stub is generated automatically.
			get;
		}
	}
}

using System;
using System.Linq;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>
	/// Represents the code snippet provider for the VB language.
	/// </summary>
	public class VBCodeSnippetProvider : CodeSnippetProvider {

		/// <summary>
		/// Initializes a new instance of the <see cref="VBCodeSnippetProvider"/> class.
		/// </summary>
		public VBCodeSnippetProvider() : base("Code Snippets") {
		}

		/// <summary>
		/// Returns a <see cref="TextSnapshotRange"/> that represents the possible snapshot range for a shortcut given a snapshot offset.
		/// </summary>
		/// <param name="snapshotOffset">The <see cref="TextSnapshotOffset"/> from which to start searching.</param>
		/// <returns>A <see cref="TextSnapshotRange"/> that represents the possible snapshot range for a shortcut given a snapshot offset.</returns>
		protected override TextSnapshotRange GetPossibleShortcutSnapshotRange(TextSnapshotOffset snapshotOffset) {

			// Get the base possible shortcut snapshot range
			var result = base.GetPossibleShortcutSnapshotRange(snapshotOffset);
			// A zero-length range has no shortcut text to check, so it is returned as is.
			if (result.IsZeroLength) return result;

			// Trimming means a range holding only whitespace skips the token check and is returned
			// unchanged.
			var text = result.Text.Trim();
			if (!string.IsNullOrEmpty(text)) {
				// Don't allow triggering code snippets from the end of certain tokens
				var reader = result.Snapshot.GetReader(result.EndOffset - 1);
				if (reader != null) {
					var token = reader.Token;
					if (token != null) {
						switch (token.Id) {
							case 11017:
							case 11018:
							case 11019:
							case 11020:
							case 11021:
							case 11022:
							case 11023:
							case 11024:
							case 11026:
							case 11027:
							case 11028:
							case 11029:
								// Returning Deleted instead of the range means there is no
								// shortcut here, so no snippet fires when the range ends inside
								// one of these token ids.
								return TextSnapshotRange.Deleted;
						}
					}
				}
			}

			return result;
		}

	}
}

using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The members the template editor uses: a document parsed inside a generated header and
	/// footer, and the notice of new parse data.
	/// </summary>
	public partial interface ICodeDocument {
		string HeaderText { get; set; }
		string FooterText { get; set; }
		int HeaderTextLines { get; }
		int HeaderTextColumns { get; }
		int FooterTextLines { get; }
		ITextChange CreateTextChange(TextChangeTypes type);
		event EventHandler<ParseDataPropertyChangedEventArgs> ParseDataChanged;
	}

	public static partial class SyntaxLanguageExtensions {
		public static void UnregisterParser(this ISyntaxLanguage language) { language.UnregisterService<Parsing.IParser>(); }
	}

	public static class CodeDocumentExtensions {
		/// <summary>
		/// Gets the whole text of the snapshot with its line ends made the line terminator given.
		/// </summary>
		public static string GetText(this ITextSnapshot snapshot, LineTerminator lineTerminator) {
			return snapshot.GetSubstring(snapshot.SnapshotRange.TextRange, lineTerminator);
		}

		/// <summary>
		/// Replaces the text of a length at an offset.
		/// </summary>
		public static void ReplaceText(this ITextChange change, int offset, int length, string text) {
			change.ReplaceText(new TextRange(offset, offset + length), text);
		}
	}
}

namespace QuaneniaSoftware.Text.Parsing {

	public static class CodeDocumentServiceExtensions {
		/// <summary>
		/// Gets the services of the document's language of a type.
		/// </summary>
		public static IList<T> GetServices<T>(this ICodeDocument document) {
			return new List<T>(document.Language.GetServices<T>());
		}
	}
}

namespace QuaneniaSoftware.Text.Implementation {

	public partial class CodeDocument {
		private string headerText = string.Empty;

		public event EventHandler<ParseDataPropertyChangedEventArgs> ParseDataChanged;

		/// <summary>
		/// Gets or sets the text put before the document's own text when it is parsed; its line
		/// and last-line column counts shift positions of the own text.
		/// </summary>
		public string HeaderText {
			get { return headerText; }
			set { headerText = value ?? string.Empty; }
		}

		public string FooterText { get; set; }

		public int HeaderTextLines {
			get {
				int lines = 0;
				foreach (char c in headerText)
					if (c == '\n')
						lines++;
				return lines;
			}
		}

		public int HeaderTextColumns {
			get { return headerText.Length - (headerText.LastIndexOf('\n') + 1); }
		}

		public int FooterTextLines {
			get {
				int lines = 0;
				foreach (char c in this.FooterText ?? string.Empty)
					if (c == '\n')
						lines++;
				return lines;
			}
		}

		public ITextChange CreateTextChange(TextChangeTypes type) {
			return this.CreateTextChange(type, null);
		}
	}

	public partial class TextSnapshot {
		/// <summary>
		/// Gets or sets the version of the editor buffer snapshot this text was taken from.
		/// </summary>
		public int? AccordingVSSnapShotVersion { get; set; }

		/// <summary>
		/// Gets or sets the template blocks of this text: label, text, start offset and length.
		/// </summary>
		public List<Tuple<string, string, int, int>> T4Regions { get; set; }
	}
}

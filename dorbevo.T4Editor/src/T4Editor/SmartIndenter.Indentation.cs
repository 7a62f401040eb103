using System;
using System.Linq;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Support;

namespace T4Editor
{
	internal sealed partial class SmartIndenter
	{
		/// <summary>
		/// A line gets the indentation of the nearest non-blank line above it, one level more when
		/// that line opens a brace and one level less when the line itself starts by closing one.
		/// The first line gets none.
		/// </summary>
		public int? GetDesiredIndentation(ITextSnapshotLine line)
		{
			int indentation;
			short tabSize;
			bool indentWithTabs;
			GetTabParams(out indentation, out tabSize, out indentWithTabs);

			ITextSnapshotLine previous = null;
			for (int number = line.LineNumber - 1; number >= 0; number--)
			{
				ITextSnapshotLine candidate = line.Snapshot.GetLineFromLineNumber(number);
				if (candidate.GetText().Trim().Length > 0)
				{
					previous = candidate;
					break;
				}
			}
			if (previous == null)
				return 0;

			string previousText = previous.GetText();
			int result = 0;
			foreach (char c in previousText.TakeWhile(char.IsWhiteSpace))
				result = c == '\t' ? (result / tabSize + 1) * tabSize : result + 1;
			if (previousText.TrimEnd().EndsWith("{"))
				result += indentation;
			if (line.GetText().TrimStart().StartsWith("}"))
				result -= indentation;
			return Math.Max(0, result);
		}

		/// <summary>
		/// Reads the indent size, the tab size and whether tabs are kept from the view's options.
		/// </summary>
		private void GetTabParams(out int indentation, out short tabSize, out bool indentWithTabs)
		{
			indentation = _textView.Options.GetOptionValue(DefaultOptions.IndentSizeOptionId);
			tabSize = (short)Math.Max(1, _textView.Options.GetOptionValue(DefaultOptions.TabSizeOptionId));
			indentWithTabs = !_textView.Options.GetOptionValue(DefaultOptions.ConvertTabsToSpacesOptionId);
		}

		internal void ReindentCaretLine()
		{
			int line = _textView.Caret.Position.BufferPosition.GetContainingLine().LineNumber;
			ReindentLines(line, line);
		}

		private void OnTextViewClosed(object sender, EventArgs e)
		{
			_textView.Closed -= this.OnTextViewClosed;
			_textView.TextBuffer.ContentTypeChanged -= this.OnTextBufferContentTypeChanged;
			_textView.Properties.RemoveProperty(typeof(SmartIndenter));
		}
	}
}

namespace Controls
{
	using System.Linq;
	using Support;
	using T4Editor;

	internal static partial class GalleryActions
	{
		/// <summary>
		/// A template directive is selected when its host-specific flag is true.
		/// </summary>
		private static bool IsSelectedLabel(LabelList labels)
		{
			bool value;
			return labels.Any(e => e.Key == StringResolver.ResolveString(25158) && bool.TryParse(e.Value.Text, out value) && value);
		}
	}
}

/*
 * Connects a T4 text view in Visual Studio to indentation, file drop and template gallery
 * features. SmartIndenter rewrites the leading whitespace of a range of lines, and it treats a
 * content type change away from the editor's type like a closed view. DropHandlerProvider gives
 * each matching view one DropHandler. That handler reads a single dropped file or URL and, by its
 * extension, inserts a script tag, a directive built from a completion entry, or text picked in
 * the gallery window. GalleryActions holds the shared helpers: modal dialogs owned by the Visual
 * Studio shell, relative paths, template creation and proxy settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Interop;

using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Editor.DragDrop;
using Microsoft.VisualStudio.Utilities;

using TemplateGallery = dorbevo.TemplateGallery.Client.WPF;

using dorbevo.T4Editor.VSPackage;

using Controls;
using Support;
using T4Editor;

namespace T4Editor
{
	internal sealed partial class SmartIndenter : IDisposable, ISmartIndent
	{
		#region Fields

		/// <summary>
		/// The view whose snapshot supplies the lines and whose buffer receives the edits; it is
		/// set once, in the constructor.
		/// </summary>
		ITextView _textView;

		#endregion

		#region Constructor

		internal SmartIndenter(ITextView textView)
		{
			_textView = textView;
			// Both handlers run OnTextViewClosed. A buffer that stops being a dorbevoT4 document
			// is handled as if its view had closed.
			textView.Closed += this.OnTextViewClosed;
			textView.TextBuffer.ContentTypeChanged += this.OnTextBufferContentTypeChanged;
		}

		void OnTextBufferContentTypeChanged(object sender, ContentTypeChangedEventArgs e)
		{
			// A null AfterContentType is ignored, and so is a change that keeps the dorbevoT4
			// type.
			if (e.AfterContentType != null && e.AfterContentType.TypeName != "dorbevoT4")
				OnTextViewClosed(this, EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// Re-indents lines start through end inclusive, both zero-based line numbers. A line for
		/// which GetDesiredIndentation returns null is left as it is.
		/// </summary>
		internal void ReindentLines(int start, int end)
		{
			try
			{
				int indentation = 0;
				short tabSize = 0;
				bool indentWithTabs = false;
				// The tab settings are read once, before the loop, so every line in the range uses
				// the same tab size and tab choice.
				GetTabParams(out indentation, out tabSize, out indentWithTabs);

				for (int i = start; i <= end; i++)
				{
					// The line is looked up again on each pass because each Replace below changes
					// the buffer.
					ITextSnapshotLine line = _textView.TextSnapshot.GetLineFromLineNumber(i);
					int? indentSpaces = GetDesiredIndentation(line);

					if (indentSpaces.HasValue)
					{
						string indent = new String(' ', indentSpaces.Value);

						if (indentWithTabs)
						{
							// With tabs on, the width is split into whole tabs plus leftover
							// spaces. For example, 10 columns with a tab size of 4 gives 2 tabs
							// and 2 spaces.
							indent = new String('\t', indentSpaces.Value / tabSize) +
								new String(' ', indentSpaces.Value % tabSize);
						}

						// Only the existing leading whitespace is replaced, measured as the text
						// length minus the length after TrimStart, so the rest of the line is
						// kept.
						_textView.TextBuffer.Replace(new Span(line.Start.Position, line.GetText().Length - line.GetText().TrimStart().Length), indent);
					}
				}
			}
			catch (Exception x)
			{
				// An exception ends the loop and is only logged, so lines already re-indented keep
				// their changes.
				AppDataLocation.Log("IndentLines Failed", x.Message);
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}

namespace Controls
{
	/// <summary>
	/// Ordered before the default file drop handler so that dropped files in dorbevoT4 buffers
	/// reach this handler first.
	/// </summary>
	[Export(typeof(IDropHandlerProvider))]
	[Name("dorbevoT4DropHandlerProvider")]
	[Order(Before = "DefaultFileDropHandler")]
	[ContentType("dorbevoT4")]
	[DropFormat("CF_VSSTGPROJECTITEMS")]
	[DropFormat(FileDropFormat)]
	internal class DropHandlerProvider : IDropHandlerProvider
	{
		internal const string VsProjectItemsFormat = "CF_VSSTGPROJECTITEMS";
		internal const string FileDropFormat = "FileDrop";

		public IDropHandler GetAssociatedDropHandler(IWpfTextView wpfTextView)
		{
			if (wpfTextView != null && wpfTextView.TextBuffer != null &&
				wpfTextView.TextBuffer.ContentType != null &&
				wpfTextView.TextBuffer.ContentType.TypeName == "dorbevoT4")
			{
				// The handler is stored as a singleton in the view's properties, so repeated calls
				// for one view return the same DropHandler.
				return wpfTextView.Properties.GetOrCreateSingletonProperty<DropHandler>(() => new DropHandler(wpfTextView));
			}

			// Views of any other content type, or with no buffer, get no handler from this
			// provider.
			return null;
		}
	}

	internal class DropHandler : IDropHandler
	{
		#region Fields

		private IWpfTextView _wpfTextView;

		#endregion

		#region Constructor

		public DropHandler(IWpfTextView wpfTextView)
		{
			_wpfTextView = wpfTextView;
		}

		#endregion

		#region IDropHandler Members

		/// <summary>
		/// Every path through this method returns None. Each insertion goes through the edit
		/// buffer, at the start of the text element under the drop point.
		/// </summary>
		public DragDropPointerEffects HandleDataDropped(DragDropInfo dragDropInfo)
		{
			try
			{
				var NewURL = GetUrl(dragDropInfo);

				if (!string.IsNullOrWhiteSpace(NewURL))
				{
					ITextDocument document;
					// The file path of the document is needed to build relative paths; without a
					// text document the drop inserts nothing.
					_wpfTextView.TextDataModel.DocumentBuffer.Properties.TryGetProperty(typeof(ITextDocument), out document);
					if (document != null)
					{
						// The extension is lowercased before it is compared, so the match does not
						// depend on case.
						var extension = Path.GetExtension(NewURL).ToLower();
						if (extension == StringResolver.ResolveString(24752) ||
							extension == StringResolver.ResolveString(24757) ||
							extension == StringResolver.ResolveString(24762))
						{
							// The script tag refers to the dropped file relative to the folder of
							// the template being edited.
							var scriptPath = GalleryActions.GetRelativePath(Path.GetDirectoryName(document.FilePath), NewURL);
							_wpfTextView.TextViewModel.EditBuffer.Insert(_wpfTextView.GetTextElementSpan(dragDropInfo.VirtualBufferPosition.Position).Span.Start, "<script src='" + scriptPath + "'></script>");
						}
						else
						{
							string tagCompletion = " ";

							if (extension == StringResolver.ResolveString(24813) ||
								extension == StringResolver.ResolveString(24822) ||
								extension == StringResolver.ResolveString(24831) ||
								extension == StringResolver.ResolveString(24844) ||
								extension == StringResolver.ResolveString(24857) ||
								extension == StringResolver.ResolveString(24866))
							{
								var winDropActions = new dorbevo.T4Editor.VSPackage.WindowDropActions();

								// Any result other than true, including a closed dialog, cancels
								// the drop with no insertion.
								var dialogResult = GalleryActions.ShowOwnedDialog(winDropActions);
								if (dialogResult != true)
									return DragDropPointerEffects.None;

								if (winDropActions.ChosenOption == dorbevo.T4Editor.VSPackage.WindowDropActions.Choice.Directive)
								{
									var scriptPath = GalleryActions.GetRelativePath(Path.GetDirectoryName(document.FilePath), NewURL);

									// The completion entry matching the extension supplies a
									// template whose [_file_] placeholder is replaced with the
									// relative path.
									if (extension == StringResolver.ResolveString(24813)) tagCompletion = T4CompletionEntry.Entries[StringResolver.ResolveString(18826)].CompletionText.Replace("[_file_]", scriptPath);
									else if (extension == StringResolver.ResolveString(24822)) tagCompletion = T4CompletionEntry.Entries[StringResolver.ResolveString(19289)].CompletionText.Replace("[_file_]", scriptPath);
									else if (extension == StringResolver.ResolveString(24831)) tagCompletion = T4CompletionEntry.Entries[StringResolver.ResolveString(19728)].CompletionText.Replace("[_file_]", scriptPath);
									else if (extension == StringResolver.ResolveString(24844)) tagCompletion = T4CompletionEntry.Entries[StringResolver.ResolveString(20762)].CompletionText.Replace("[_file_]", scriptPath);
									else if (extension == StringResolver.ResolveString(24857)) tagCompletion = T4CompletionEntry.Entries[StringResolver.ResolveString(20207)].CompletionText.Replace("[_file_]", scriptPath);
									else if (extension == StringResolver.ResolveString(24866)) tagCompletion = T4CompletionEntry.Entries[StringResolver.ResolveString(21201)].CompletionText.Replace("[_file_]", scriptPath);

									// A trailing space is added after the directive before it is
									// inserted.
									tagCompletion = string.Format("{0} ", tagCompletion);

									_wpfTextView.TextViewModel.EditBuffer.Insert(_wpfTextView.GetTextElementSpan(dragDropInfo.VirtualBufferPosition.Position).Span.Start, tagCompletion);
									return DragDropPointerEffects.None;
								}
							}

							// Reached for extensions outside both lists, and for the second list
							// when the Directive option is not chosen. The gallery opens read-only
							// and filtered by the extension, and its text is inserted only if the
							// window returns true.
							var push = GalleryActions.ShowMainWindow(out tagCompletion, extension, true);
							if (push == true)
							{
								// Text that matches the resolved pattern is removed from the
								// gallery text before it is inserted.
								tagCompletion = Regex.Replace(tagCompletion, StringResolver.ResolveString(24909), "");
								_wpfTextView.TextViewModel.EditBuffer.Insert(_wpfTextView.GetTextElementSpan(dragDropInfo.VirtualBufferPosition.Position).Span.Start, tagCompletion);
							}
						}
					}
				}
			}
			catch (Exception x)
			{
				AppDataLocation.Log("Drop Event Failed", x.Message);
			}

			return DragDropPointerEffects.None;
		}

		public void HandleDragCanceled()
		{
		}

		public DragDropPointerEffects HandleDragStarted(DragDropInfo dragDropInfo)
		{
			// Copy is reported for the whole drag, both here and in HandleDraggingOver;
			// IsDropEnabled decides whether a drop is accepted at all.
			return DragDropPointerEffects.Copy;
		}

		public DragDropPointerEffects HandleDraggingOver(DragDropInfo dragDropInfo)
		{
			return DragDropPointerEffects.Copy;
		}

		public bool IsDropEnabled(DragDropInfo dragDropInfo)
		{
			var url = GetUrl(dragDropInfo);
			return !String.IsNullOrWhiteSpace(url);
		}

		#endregion

		/// <summary>
		/// Returns a path when the file drop format holds exactly one file, or the text when a
		/// Unicode URL is offered. It returns null otherwise, also after an exception, which it
		/// logs.
		/// </summary>
		private static string GetUrl(DragDropInfo dragDropInfo)
		{
			try
			{
				var data = new DataObject(dragDropInfo.Data);
				if (dragDropInfo.Data.GetDataPresent(StringResolver.ResolveString(24983)))
				{
					var files = data.GetFileDropList();
					// A drop of several files gives null, so IsDropEnabled rejects it.
					if (files != null &&
						files.Count == 1)
						return files[0];
				}
				else if (dragDropInfo.Data.GetDataPresent("UniformResourceLocatorW"))
					return data.GetText();
			}
			catch (Exception x)
			{
				AppDataLocation.Log("Get Dropped Item File Properties Failed", x.Message);
			}

			return null;
		}
	}

	internal static partial class GalleryActions
	{
		#region Additions for T4 Editor in VS

		/// <summary>
		/// Builds the new-template dialog from the directives parsed out of the file at path. The
		/// dialog result is not used.
		/// </summary>
		internal static void CreateTemplate(string active, string path, string store)
		{
			var title = StringResolver.ResolveString(25082);
			var languageName = T4Patterns.GetLanguageName(active);
			var extension = T4Patterns.GetExtension(active);

			var categories = new Dictionary<string, List<LabelList>>();
			T4Patterns.ParseDirectives(path, active, categories);

			var anySelected = false;
			List<LabelList> scripts;
			// With no entry for this category, the extension falls back to the default value.
			// Otherwise anySelected tells whether any of its labels is selected.
			if (!categories.TryGetValue(StringResolver.ResolveString(5305), out scripts))
				extension = StringResolver.ResolveString(107);
			else
				anySelected = scripts.Any(IsSelectedLabel);

			// True when some custom completion entry's key also appears among the parsed
			// categories.
			var customAvail =
				T4CompletionEntry.Entries.Any(e =>
					e.Value.IsCustom &&
					categories.ContainsKey(e.Key));

			// An empty or blank store uses the default value; otherwise its file extension is
			// used.
			var targetExtension = String.IsNullOrWhiteSpace(store) ?
				StringResolver.ResolveString(107) :
				Path.GetExtension(store);

			var winNewTemplate = new TemplateGallery.winNewTemplate(
				StringResolver.ResolveString(107),
				Path.GetFileName(path),
				StringResolver.ResolveString(25091),
				active,
				extension,
				targetExtension,
				languageName,
				title,
				scripts == null,
				anySelected,
				customAvail);

			winNewTemplate.Document.Properties[StringResolver.ResolveString(56)] = new QuaneniaSoftware.Text.Implementation.CodeDocument();
			SyntaxLanguages.AssignLanguage(winNewTemplate.Document, active, false, true);
			ShowOwnedDialog(winNewTemplate);

			return;
		}

		/// <summary>
		/// content always receives the gallery document text, even when the dialog was cancelled.
		/// Callers check the returned value before using it.
		/// </summary>
		internal static bool? ShowMainWindow(out string content, string store = null, bool readOnly = false)
		{
			var winMain = new TemplateGallery.MainWindow();
			if (!String.IsNullOrWhiteSpace(store)) winMain.Root.TemplateFilter = store;

			winMain.Root.ReadOnly = readOnly;

			winMain.Root.Document.Properties[StringResolver.ResolveString(56)] = new QuaneniaSoftware.Text.Implementation.CodeDocument();
			// The syntax language is assigned again on every text change, using the new snapshot
			// text.
			winMain.Root.Document.TextChanged += (sender, e) =>
				SyntaxLanguages.AssignLanguage(
					winMain.Root.Document,
					e.NewSnapshot.Text,
					false,
					true);

			var wpfResult = ShowOwnedDialog(winMain);

			content = winMain.Root.Document.CurrentSnapshot.Text;

			return wpfResult;
		}

		/// <summary>
		/// Shows the window modally, owned by the shell's dialog owner window. Modeless shell
		/// windows are disabled for the whole time the dialog is open.
		/// </summary>
		internal static bool? ShowOwnedDialog(System.Windows.Window owner)
		{
			var result = default(bool?);

			var studio = ((System.IServiceProvider)EditorPackage.Instance).GetService(typeof(IVsUIShell)) as IVsUIShell;

			var hwnd = default(IntPtr);
			studio.GetDialogOwnerHwnd(out hwnd);

			new System.Windows.Interop.WindowInteropHelper(owner).Owner = hwnd;
			studio.EnableModeless(0);
			try
			{
				// An exception from ShowDialog is swallowed and leaves the result null, so the
				// shell windows below are still enabled again.
				result = owner.ShowDialog();
			}
			catch (Exception) { }
			studio.EnableModeless(-1);
			return result;
		}

		/// <summary>
		/// Compares path segments without regard to case. For example, folder C:\a\b and path
		/// C:\a\c\d.tt share C: and a; one ".." is added for b, which gives ..\c\d.tt.
		/// </summary>
		internal static string GetRelativePath(string folder, string path)
		{
			var folders = folder.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
			var paths = path.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);

			int i = 0;
			for (; i < Math.Min(folders.Length, paths.Length); i++)
			{
				if (!folders[i].ToLower().Equals(paths[i].ToLower()))
				{
					break;
				}
			}

			// With no shared first segment, as with two different drives, the path is returned
			// unchanged.
			if (i == 0)
				return path;

			string ret = String.Empty;

			for (int j = i; j < folders.Length; j++)
			{
				if (j > i) ret += Path.DirectorySeparatorChar;
				ret += "..";
			}
			// When path lies inside folder, no ".." is needed and the result starts with ".". For
			// example, C:\a and C:\a\x.tt give .\x.tt.
			if (ret.Length == 0) ret = ".";

			for (int k = i; k < paths.Length; k++)
			{
				ret += Path.DirectorySeparatorChar;
				ret += paths[k];
			}

			return ret;
		}

		/// <summary>
		/// Returns one of three values. True means a proxy address is set and the proxy was built,
		/// null means no address is set, and false means reading the settings threw.
		/// </summary>
		internal static bool? TryGetProxySettings(out WebProxy proxy, out NetworkCredential credential)
		{
			proxy = null;
			credential = null;

			try
			{
				var address = EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(25101))
					.Item(StringResolver.ResolveString(25114)).Value as string;

				if (!String.IsNullOrEmpty(address))
				{
					proxy = new WebProxy(address);

					var username = EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(25101))
						.Item(StringResolver.ResolveString(25123)).Value as string;

					var password = EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(25101))
						.Item(StringResolver.ResolveString(25136)).Value as string;

					var domain = EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(25101))
						.Item(StringResolver.ResolveString(25149)).Value as string;

					// A credential is created only when a user name is set. Password and domain
					// are then copied only when they are not empty.
					if (!String.IsNullOrEmpty(username))
					{
						credential = new NetworkCredential();
						credential.UserName = username;

						if (!String.IsNullOrEmpty(password))
							credential.Password = password;

						if (!String.IsNullOrEmpty(domain))
							credential.Domain = domain;
					}

					return true;
				}
				else
					return null;
			}
			catch { }

			// Reached only when an exception was caught; both outputs then stay null, unless the
			// exception came after the proxy was built.
			return false;
		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace T4Editor
{
	internal partial class DropdownBarClient
	{
		public int SetDropdownBar(IVsDropdownBar pDropdownBar)
		{
			_dropDownBar = pDropdownBar;
			if (_dropDownBar != null && _typesChanged)
				CheckForChanges();
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Combo 0 lists the types, combo 1 the members of the selected type; entries have text and
		/// an image from the common images.
		/// </summary>
		public int GetComboAttributes(int iCombo, out uint pcEntries, out uint puEntryType, out IntPtr phImageList)
		{
			pcEntries = (uint)(iCombo == 0 ? _types.Count : _members.Count);
			puEntryType = (uint)(DROPDOWNENTRYTYPE.ENTRY_TEXT | DROPDOWNENTRYTYPE.ENTRY_IMAGE);
			if (_imageListV == null)
				_createImageList();
			phImageList = _imageListV.Handle;
			return VSConstants.S_OK;
		}

		public int GetComboTipText(int iCombo, out string pbstrText)
		{
			pbstrText = null;
			return VSConstants.S_OK;
		}

		public int GetEntryAttributes(int iCombo, int iIndex, out uint pAttr)
		{
			pAttr = (uint)DROPDOWNFONTATTR.FONTATTR_PLAIN;
			return VSConstants.S_OK;
		}

		public int GetEntryImage(int iCombo, int iIndex, out int piImageIndex)
		{
			piImageIndex = (int)(iCombo == 0 ? CommonImage.ClassPublic : CommonImage.MethodPublic);
			if (iCombo == 1 && iIndex < _members.Count)
			{
				switch (_members[iIndex].Kind)
				{
					case TypeMemberDefinitionKind.Field: piImageIndex = (int)CommonImage.FieldPublic; break;
					case TypeMemberDefinitionKind.Property: piImageIndex = (int)CommonImage.PropertyPublic; break;
					case TypeMemberDefinitionKind.Event: piImageIndex = (int)CommonImage.EventPublic; break;
				}
			}
			return VSConstants.S_OK;
		}

		public int GetEntryText(int iCombo, int iIndex, out string ppszText)
		{
			ppszText = null;
			if (iCombo == 0 && iIndex < _types.Count)
				ppszText = _types[iIndex].FullName;
			else if (iCombo == 1 && iIndex < _members.Count)
				ppszText = _members[iIndex].Name;
			return VSConstants.S_OK;
		}

		public int OnComboGetFocus(int iCombo)
		{
			if (_typesChanged)
				CheckForChanges();
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Shows the entry as selected; selecting a type lists its members in the second combo.
		/// </summary>
		public int OnItemSelected(int iCombo, int iIndex)
		{
			if (iCombo == 0 && iIndex >= 0 && iIndex < _types.Count)
			{
				_members.Clear();
				_members.AddRange(_types[iIndex].Members);
				if (_dropDownBar != null)
				{
					_dropDownBar.SetCurrentSelection(0, iIndex);
					_dropDownBar.RefreshCombo(1, -1);
				}
			}
			else if (iCombo == 1 && _dropDownBar != null)
			{
				_dropDownBar.SetCurrentSelection(1, iIndex);
			}
			return VSConstants.S_OK;
		}

		private static int CompareTypes(ITypeDefinition x, ITypeDefinition y)
		{
			return string.Compare(x.FullName, y.FullName, StringComparison.Ordinal);
		}

		/// <summary>
		/// The caret moved: the watcher waits for it to rest before it selects the entries.
		/// </summary>
		private void Caret_PositionChanged(object sender, CaretPositionChangedEventArgs e)
		{
			_currentCursorStop = DateTime.Now;
		}

		private void OnParseDataReady()
		{
			CheckForChanges();
		}

		/// <summary>
		/// The view closed: the watcher stops, the bar is removed and the events are let go.
		/// </summary>
		private void _host_Closed(object sender, EventArgs e)
		{
			_closing = true;
			CSharpDocument.ParseDataChanged -= theSourceFile_SourceFileChanged;
			_host.Closed -= _host_Closed;
			_host.TextBuffer.ContentTypeChanged -= contentTypeChanged;
			_host.Caret.PositionChanged -= Caret_PositionChanged;
			_theIVsDropdownBarManager.RemoveDropdownBar();
			_host.Properties.RemoveProperty(typeof(DropdownBarClient));
		}

		/// <summary>
		/// The image of a common image name, for the dropdown bar's image list.
		/// </summary>
		private Image _imageListForIndex(string name)
		{
			var imageSource = new CommonImageSourceProvider((CommonImage)Enum.Parse(typeof(CommonImage), name)).GetImageSource() as BitmapSource;
			if (imageSource == null)
				return new Bitmap(16, 16);
			var encoder = new PngBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(imageSource));
			using (var stream = new MemoryStream())
			{
				encoder.Save(stream);
				return new Bitmap(new Bitmap(stream));
			}
		}

		/// <summary>
		/// Opens the file in the editor and returns its view, or null.
		/// </summary>
		internal static ITextView OpenTextView(string path, IVsEditorAdaptersFactoryService editorFactory)
		{
			IVsUIHierarchy hierarchy;
			uint itemId;
			IVsWindowFrame windowFrame;
			IVsTextView view;
			VsShellUtilities.OpenDocument(ServiceProvider.GlobalProvider, path, Guid.Empty, out hierarchy, out itemId, out windowFrame, out view);
			return view != null ? editorFactory.GetWpfTextView(view) : null;
		}
	}
}

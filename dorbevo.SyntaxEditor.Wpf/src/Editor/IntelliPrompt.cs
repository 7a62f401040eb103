using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// Values are powers of two so options combine with bitwise OR.
	/// </summary>
	[Flags]
	public enum CompletionMatchOptions { None = 0, IsCaseInsensitive = 1, UseAcronyms = 2, UseShorthand = 4 }

	public enum CompletionSelectionState { Partial, Selected }

	/// <summary>
	/// These are bits of one combined value, so IsCommitting and IsUpdating can be set together.
	/// </summary>
	[Flags]
	public enum CompletionFlags { None = 0, IsCommitting = 1, IsUpdating = 2 }

	/// <summary>
	/// Session types are compared with Equals, so any string with the same characters finds the
	/// session, not only these instances.
	/// </summary>
	public static class IntelliPromptSessionTypes {
		public static readonly string Completion = "Completion";
		public static readonly string ParameterInfo = "ParameterInfo";
		public static readonly string QuickInfo = "QuickInfo";
	}

	/// <summary>
	/// Values follow declaration order, so inserting a member anywhere but the end renumbers the
	/// members after it.
	/// </summary>
	public enum CommonImage {
		ClassFriend, ClassPrivate, ClassProtected, ClassPublic, ClassInternal,
		DelegateFriend, DelegatePrivate, DelegateProtected, DelegatePublic, DelegateInternal,
		EnumerationFriend, EnumerationPrivate, EnumerationProtected, EnumerationPublic, EnumerationInternal, EnumerationItemPublic,
		EventFriend, EventPrivate, EventProtected, EventPublic, EventInternal,
		FieldFriend, FieldPrivate, FieldProtected, FieldPublic, FieldInternal,
		ConstantFriend, ConstantPrivate, ConstantProtected, ConstantPublic, ConstantInternal,
		InterfaceFriend, InterfacePrivate, InterfaceProtected, InterfacePublic, InterfaceInternal,
		MethodFriend, MethodPrivate, MethodProtected, MethodPublic, MethodInternal,
		ExtensionMethodFriend, ExtensionMethodPrivate, ExtensionMethodProtected, ExtensionMethodPublic, ExtensionMethodInternal,
		ModuleFriend, ModulePrivate, ModuleProtected, ModulePublic, ModuleInternal,
		OperatorFriend, OperatorPrivate, OperatorProtected, OperatorPublic, OperatorInternal,
		PropertyFriend, PropertyPrivate, PropertyProtected, PropertyPublic, PropertyInternal,
		StructureFriend, StructurePrivate, StructureProtected, StructurePublic, StructureInternal,
		ClassLibrary, CodeSnippet, Control, Document, Function, Keyword, LocalVariable, Namespace, Object, Parameter, Property,
		Snippet, TypeParameter, TypeParameterInstance, Value, Variable, XmlAttribute, XmlCData, XmlComment, XmlElement
	}

	public interface IImageSourceProvider {
		ImageSource GetImageSource();
	}

	public interface IContentProvider {
		object GetContent();
	}

	public interface IParameterizedContentProvider : IContentProvider {
		int? ParameterIndex { get; set; }
	}

	public interface ICompletionItem {
		string Text { get; }
		IImageSourceProvider ImageSourceProvider { get; }
		IContentProvider DescriptionProvider { get; }
		string AutoCompletePreText { get; }
		string AutoCompletePostText { get; }
		object Tag { get; }
	}

	/// <summary>
	/// This is immutable; a changed selection is always a new instance.
	/// </summary>
	public class CompletionSelection {
		public CompletionSelection(ICompletionItem item, CompletionSelectionState state) {
			this.Item = item;
			this.State = state;
		}
		public ICompletionItem Item { get; private set; }
		public CompletionSelectionState State { get; private set; }
	}

	public interface IIntelliPromptSession {
		object SessionType { get; }
		bool IsOpen { get; }
		IEditorView View { get; }
		TextSnapshotRange SnapshotRange { get; }
		void Open(IEditorView view);
		void Open(IEditorView view, TextRange textRange);
		void Close(bool cancelled);
		void Refresh();
	}

	public interface ICompletionSession : IIntelliPromptSession {
		IList<ICompletionItem> Items { get; }
		CompletionSelection Selection { get; }
		void SortItems();
		bool Commit();
		void Cancel();
	}

	public interface ISignatureItem {
		IContentProvider ContentProvider { get; }
		object Tag { get; }
	}

	public interface IParameterInfoSession : IIntelliPromptSession {
		IList<ISignatureItem> Items { get; }
	}

	public interface ICodeSnippetTemplateSession : IIntelliPromptSession { }

	public interface ICompletionProvider {
		bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
	}

	public interface IParameterInfoProvider {
		bool RequestSession(IEditorView view);
	}

	public interface IQuickInfoProvider {
		object GetContext(IEditorView view, int offset);
	}

	public interface ICodeSnippetMetadata {
		string Shortcut { get; }
		string Title { get; }
		string Description { get; }
	}

	public interface ICodeSnippetFolder {
		string Name { get; }
		IList<ICodeSnippetFolder> Folders { get; }
		IList<ICodeSnippetMetadata> Items { get; }
	}

	public interface ICodeSnippetProvider {
		ICodeSnippetFolder RootFolder { get; }
	}

	public interface INavigableRequestContext { }

	public interface INavigableSymbol {
		IContentProvider ContentProvider { get; }
		TextSnapshotOffset? NavigationSnapshotOffset { get; }
		TextSnapshotRange SnapshotRange { get; }
	}

	public interface INavigableSymbolProvider {
		IEnumerable<INavigableSymbol> GetSymbols(INavigableRequestContext context, ITextSnapshot snapshot, INavigableSymbol parentSymbol);
	}

	public class IntelliPromptSessionCollection : Collection<IIntelliPromptSession> {
		/// <summary>
		/// A linear search returns the first session whose type equals the argument, or null. A
		/// null argument matches a session whose type is null.
		/// </summary>
		public IIntelliPromptSession this[object sessionType] {
			get {
				foreach (IIntelliPromptSession session in this)
					if (Equals(session.SessionType, sessionType))
						return session;
				return null;
			}
		}

		public bool Contains(object sessionType) {
			return this[sessionType] != null;
		}
	}

	// The editor's IntelliPrompt: its open sessions, and completion requested from the document's language.
	public class IntelliPromptManager {
		private SyntaxEditor syntaxEditor;

		public IntelliPromptManager(SyntaxEditor syntaxEditor) {
			this.syntaxEditor = syntaxEditor;
			this.Sessions = new IntelliPromptSessionCollection();
		}

		public IntelliPromptSessionCollection Sessions { get; private set; }

		/// <summary>
		/// Asks the document's completion providers in turn and stops at the first that returns
		/// true; it returns false when none does. It always passes false for committing without a
		/// popup.
		/// </summary>
		public bool RequestCompletionSession() {
			IEditorView view = this.syntaxEditor.ActiveView;
			foreach (ICompletionProvider provider in this.syntaxEditor.Document.GetServices<ICompletionProvider>())
				if (provider.RequestSession(view, false))
					return true;
			return false;
		}
	}
}

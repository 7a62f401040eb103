/*
 * Provides a base for .NET completion providers: it declares abstract hooks for building a context
 * and for deciding whether to show on a typed word start, keeps a flag that starts out true, and
 * sorts a session's items before letting it open. Its static helper fills a dictionary that the
 * caller owns. It first maps the typed suffix to one of the private completion kinds through a
 * token table that is built on first use and shared by all callers. It then adds a fixed set of
 * items for that kind, plus items built from the stub target's parameter and type parameter names.
 * The only state kept between calls is that shared table.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Support;
using Tables;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {

	/// <summary>
	/// Represents a base class for <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionProvider" /> implementations that show completion for a .NET language.
	/// </summary>
	public abstract class DotNetCompletionProviderBase : QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionProviderBase {
		/// <summary>
		/// Backing store for CanShowOnTypedWordStart; the constructor sets it to true, and within
		/// this class it is otherwise written only through the property setter.
		/// </summary>
		private bool canShowOnTypedWordStart;

		/// <summary>
		/// Creates, populates, and returns an <see cref="IDotNetContext" /> containing information about the current context.
		/// </summary>
		/// <param name="view">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView" /> that is requesting auto-completion information.</param>
		/// <returns>A populated <see cref="IDotNetContext" /> instance.</returns>
		/// <exception cref="ArgumentNullException">
		///		<para><paramref name="view" /> is <see langword="null" />.</para>
		/// </exception>
		protected abstract QuaneniaSoftware.Text.Languages.DotNet.IDotNetContext CreateContext(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView view);
		
		/// <summary>
		/// Gets or sets a value indicating whether the completion menu can be shown when typing word characters.
		/// </summary>
		public bool CanShowOnTypedWordStart {
			get { return this.canShowOnTypedWordStart; }
			// A plain store with no validation or change notification, so the new value is seen on
			// the next read of the property.
			set { this.canShowOnTypedWordStart = value; }
		}

		/// <summary>
		/// Determines whether the completion provider can be shown for typed word start.
		/// </summary>
		/// <param name="view">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView" /> that is requesting auto-completion information.</param>
		/// <returns>
		/// <see langword="true" /> if the completion provider should be shown; otherwise, <see langword="false" />.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		///		<para><paramref name="view" /> is <see langword="null" />.</para>
		/// </exception>
		public abstract bool ShouldShowForTypedWordStart(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView view);

		/// <summary>
		/// Initializes a new instance of the <see cref="DotNetCompletionProviderBase" /> class.
		/// </summary>
		/// <param name="key">The key for the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionProvider" />.</param>
		protected DotNetCompletionProviderBase(string key) : base(key) {
			// New providers allow the menu on typed word starts by default, and callers turn it
			// off through the property.
			this.canShowOnTypedWordStart = true;
		}
	
		/// <summary>
		/// Adds items based on the documentation comment target to the dictionary of completion items.
		/// </summary>
		/// <param name="completionItems">A <see cref="Dictionary{TKey,TValue}" /> containing completion items keyed by text.</param>
		/// <param name="signatureInfo">A <see cref="DocumentationCommentAutoCompleterBase.StubTarget" /> instance containing information about the current target.</param>
		/// <param name="prefix">The text already typed before the item.</param>
		/// <param name="suffix">The text that determines which kind of items are added.</param>
		/// <param name="addDefaultItems">
		///		<see langword="true" /> if the default modifier should be prepended to inserted text; otherwise, <see langword="false" />.
		///	</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String)")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal static void AddCompletionItems(Dictionary<string, QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionItem> completionItems, DocumentationCommentAutoCompleterBase.StubTarget signatureInfo, string prefix, string suffix, bool addDefaultItems) {
			// Initialize
			CommonImageSourceProvider imageSourceProvider = new CommonImageSourceProvider((CommonImage)59);
			// A null prefix becomes empty so that the later Contains checks on it cannot throw on
			// a null receiver.
			if (prefix == null) prefix = String.Empty;
			// The modifier is prepended only to the fourth, inserted-text argument of each item,
			// never to the dictionary key or display text; when addDefaultItems is false it is
			// empty and the inserted text is left as is.
			string modifier;
			if (addDefaultItems)
				modifier = ResourceStrings.LookupString(2428);
			else
				modifier = String.Empty;

			// Determine the kind of the match
			CompletionKind kind = CompletionKind.None;
			// A null suffix leaves the kind at None, and a suffix missing from the token table
			// does the same; since every add below needs a specific kind, the method then returns
			// without touching the dictionary.
			if (suffix != null) {
				// The table is built on the first call only and stored in a static, so later calls
				// just look it up; its sixteen indexes feed the switch below.
				if (TokenTables.OperatorTokens == null) {
					// The capacity of sixteen matches the sixteen entries added; Add throws if two
					// looked-up strings were equal, so the sixteen keys must be distinct.
					Dictionary<string, int> tokens = new Dictionary<string, int>(16);
					tokens.Add(ResourceStrings.LookupString(2433), 0);
					tokens.Add(ResourceStrings.LookupString(2434), 1);
					tokens.Add(ResourceStrings.LookupString(2451), 2);
					tokens.Add(ResourceStrings.LookupString(2464), 3);
					tokens.Add(ResourceStrings.LookupString(2477), 4);
					tokens.Add(ResourceStrings.LookupString(2486), 5);
					tokens.Add(ResourceStrings.LookupString(2495), 6);
					tokens.Add(ResourceStrings.LookupString(2512), 7);
					tokens.Add(ResourceStrings.LookupString(2525), 8);
					tokens.Add(ResourceStrings.LookupString(2538), 9);
					tokens.Add(ResourceStrings.LookupString(2551), 10);
					tokens.Add(ResourceStrings.LookupString(2560), 11);
					tokens.Add(ResourceStrings.LookupString(2573), 12);
					tokens.Add(ResourceStrings.LookupString(2582), 13);
					tokens.Add(ResourceStrings.LookupString(2591), 14);
					tokens.Add(ResourceStrings.LookupString(2600), 15);
					TokenTables.OperatorTokens = tokens;
				}
				// Holds the table position read by the switch, and is meaningful only when
				// TryGetValue succeeds.
				int index;
				// The match is exact and case-sensitive over the whole suffix because the
				// dictionary uses the default string comparer, so a partial or differently cased
				// suffix yields None.
				if (TokenTables.OperatorTokens.TryGetValue(suffix, out index)) {
					// Indexes map to kinds by range: 0 gives Member, 1 through 12 give Type, 13
					// gives Keyword, and 14 and 15 give Namespace; for example, a suffix found at
					// index 5 selects Type.
					switch (index) {
						case 0:
							kind = CompletionKind.Member;
							break;
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
							kind = CompletionKind.Type;
							break;
						case 13:
							kind = CompletionKind.Keyword;
							break;
						case 14:
						case 15:
							kind = CompletionKind.Namespace;
							break;
					}
				}
			}

			// Add items
			if ((kind == CompletionKind.Member) || (kind == CompletionKind.Type))
				completionItems[ResourceStrings.LookupString(2617)] = new CompletionItem(ResourceStrings.LookupString(2617), new CommonImageSourceProvider((CommonImage)56), null, modifier + ResourceStrings.LookupString(2617), ResourceStrings.LookupString(2622));
			// Items are stored through the indexer, so a key that is already present, from the
			// caller or from an earlier line here, is overwritten rather than rejected, and the
			// last write for a key wins; this item and the one before it get their own image
			// providers.
			if ((kind == CompletionKind.Member) || (kind == CompletionKind.Type))
				completionItems[ResourceStrings.LookupString(2627)] = new CompletionItem(ResourceStrings.LookupString(2627), new CommonImageSourceProvider((CommonImage)55), null, modifier + ResourceStrings.LookupString(2627), ResourceStrings.LookupString(2640));
			// From here on, items share the single image provider created at the top, so they all
			// show the same image.
			if (kind == CompletionKind.Type)
				completionItems[ResourceStrings.LookupString(2645)] = new CompletionItem(ResourceStrings.LookupString(2645), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2645), null);
			if (kind == CompletionKind.Type)
				completionItems[ResourceStrings.LookupString(2650)] = new CompletionItem(ResourceStrings.LookupString(2650), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2650), null);
			// Many keys below reuse the same looked-up strings as the token table; this Namespace
			// item, for instance, uses the text at table index 1, which as a suffix selects Type.
			if (kind == CompletionKind.Namespace)
				completionItems[ResourceStrings.LookupString(2434)] = new CompletionItem(ResourceStrings.LookupString(2434), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2434), null);
			// Skipped when the prefix already contains the text of resource 2659, so Member
			// suggestions depend on what was typed before the item as well as on the suffix.
			if ((kind == CompletionKind.Member) && !prefix.Contains(ResourceStrings.LookupString(2659)))
				completionItems[ResourceStrings.LookupString(2451)] = new CompletionItem(ResourceStrings.LookupString(2451), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2451), null);
			// Here the key and display text come from one resource while the inserted text and the
			// fifth argument come from others, so what is shown differs from what is inserted.
			if (kind == CompletionKind.Member)
				completionItems[ResourceStrings.LookupString(2464)] = new CompletionItem(ResourceStrings.LookupString(2464), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2672), ResourceStrings.LookupString(2697));
			if (kind == CompletionKind.Member)
				completionItems[ResourceStrings.LookupString(2702)] = new CompletionItem(ResourceStrings.LookupString(2702), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2715), ResourceStrings.LookupString(2736));
			// The Keyword kind, selected only by table index 13, adds just this item and the
			// Keyword item two checks below.
			if (kind == CompletionKind.Keyword)
				completionItems[ResourceStrings.LookupString(2591)] = new CompletionItem(ResourceStrings.LookupString(2591), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2591), null);
			if (kind == CompletionKind.Type)
				completionItems[ResourceStrings.LookupString(2582)] = new CompletionItem(ResourceStrings.LookupString(2582), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2765), ResourceStrings.LookupString(2782));
			if (kind == CompletionKind.Keyword)
				completionItems[ResourceStrings.LookupString(2600)] = new CompletionItem(ResourceStrings.LookupString(2600), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2600), null);
			// Keeps this Type item out when the typed suffix is exactly its key text, which is
			// also the table entry at index 4; any other Type suffix adds it.
			if ((kind == CompletionKind.Type) && (suffix != ResourceStrings.LookupString(2477)))
				completionItems[ResourceStrings.LookupString(2477)] = new CompletionItem(ResourceStrings.LookupString(2477), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2477), null);
			// Adds one item per non-empty parameter name and skips any name the prefix already
			// contains between the texts of resources 2795 and 2697. Keys put a different resource
			// before the name than the display text does, so names a and b make two entries, and a
			// name listed twice just overwrites its own entry.
			if (kind == CompletionKind.Member && signatureInfo != null && signatureInfo.ParameterNames != null) {
				foreach (string name in signatureInfo.ParameterNames) {
					if (!String.IsNullOrEmpty(name) && !prefix.Contains(ResourceStrings.LookupString(2795) + name + ResourceStrings.LookupString(2697)))
						completionItems[ResourceStrings.LookupString(2816) + name] = new CompletionItem(ResourceStrings.LookupString(2825) + name + ResourceStrings.LookupString(2697), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2825) + name + ResourceStrings.LookupString(2697), null);
				}
			}
			// The Type variant makes the same per-name items under a different key prefix and
			// without a prefix check, and its inserted text ends with resource 2876 instead of the
			// display text's ending.
			if (kind == CompletionKind.Type && signatureInfo != null && signatureInfo.ParameterNames != null) {
				foreach (string name in signatureInfo.ParameterNames) {
					if (!String.IsNullOrEmpty(name))
						completionItems[ResourceStrings.LookupString(2842) + name] = new CompletionItem(ResourceStrings.LookupString(2855) + name + ResourceStrings.LookupString(2697), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2855) + name + ResourceStrings.LookupString(2876), null);
				}
			}
			// Shown text is the key, while the inserted text comes from resource 2881 and the
			// fifth argument from 2697.
			if (kind == CompletionKind.Member)
				completionItems[ResourceStrings.LookupString(2495)] = new CompletionItem(ResourceStrings.LookupString(2495), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2881), ResourceStrings.LookupString(2697));
			if (kind == CompletionKind.Member) {
				// Added for Member only, and only while the prefix lacks the text of resource
				// 2906.
				if (!prefix.Contains(ResourceStrings.LookupString(2906))) completionItems[ResourceStrings.LookupString(2512)] = new CompletionItem(ResourceStrings.LookupString(2512), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2512), null);
			}
			// Added only for a member target that reports a return type and has an AST node whose
			// id is an interface method, method or operator declaration; any other node id, a null
			// node, or a prefix that already contains resource 2919 adds nothing.
			if ((kind == CompletionKind.Member) && (signatureInfo != null) && signatureInfo.HasReturnType && (signatureInfo.TargetAstNode != null) && (!prefix.Contains(ResourceStrings.LookupString(2919)))) {
				switch (signatureInfo.TargetAstNode.Id) {
					case DotNetAstNodeId.InterfaceMethodDeclaration:
					case DotNetAstNodeId.MethodDeclaration:
					case DotNetAstNodeId.OperatorDeclaration:
						completionItems[ResourceStrings.LookupString(2525)] = new CompletionItem(ResourceStrings.LookupString(2525), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2525), null);
						break;
				}
			}
			if (kind == CompletionKind.Type)
				completionItems[ResourceStrings.LookupString(1193)] = new CompletionItem(ResourceStrings.LookupString(1193), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2932), ResourceStrings.LookupString(2876));
			// Like the first two items, this is added for both Member and Type, so either kind
			// writes the same key.
			if ((kind == CompletionKind.Member) || (kind == CompletionKind.Type))
				completionItems[ResourceStrings.LookupString(1198)] = new CompletionItem(ResourceStrings.LookupString(1198), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2949), ResourceStrings.LookupString(2876));
			// Another Member item that is suppressed once the prefix contains a given text, here
			// resource 2970.
			if ((kind == CompletionKind.Member) && !prefix.Contains(ResourceStrings.LookupString(2970)))
				completionItems[ResourceStrings.LookupString(2538)] = new CompletionItem(ResourceStrings.LookupString(2538), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2538), null);
			if (kind == CompletionKind.Namespace)
				completionItems[ResourceStrings.LookupString(2551)] = new CompletionItem(ResourceStrings.LookupString(2551), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2551), null);
			// Type parameter names follow the same rules as the parameter names above, but they
			// are keyed with a different resource prefix and tested against the prefix with
			// resource 2983.
			if (kind == CompletionKind.Member && signatureInfo != null && signatureInfo.TypeParameterNames != null) {
				foreach (string name in signatureInfo.TypeParameterNames) {
					if (!String.IsNullOrEmpty(name) && !prefix.Contains(ResourceStrings.LookupString(2983) + name + ResourceStrings.LookupString(2697)))
						completionItems[ResourceStrings.LookupString(3008) + name] = new CompletionItem(ResourceStrings.LookupString(3025) + name + ResourceStrings.LookupString(2697), imageSourceProvider, null, modifier + ResourceStrings.LookupString(3025) + name + ResourceStrings.LookupString(2697), null);
				}
			}
			// The Type variant for type parameters mirrors the parameter one: it has no prefix
			// check and its inserted text ends with resource 2876.
			if (kind == CompletionKind.Type && signatureInfo != null && signatureInfo.TypeParameterNames != null) {
				foreach (string name in signatureInfo.TypeParameterNames) {
					if (!String.IsNullOrEmpty(name))
						completionItems[ResourceStrings.LookupString(3050) + name] = new CompletionItem(ResourceStrings.LookupString(3071) + name + ResourceStrings.LookupString(2697), imageSourceProvider, null, modifier + ResourceStrings.LookupString(3071) + name + ResourceStrings.LookupString(2876), null);
				}
			}
			// Mirrors the earlier return-type check, but for field, interface property and
			// property declarations, and it tests the prefix against resource 3100; a method
			// target never reaches this item and a field target never reaches the earlier one.
			if ((kind == CompletionKind.Member) && (signatureInfo != null) && signatureInfo.HasReturnType && (signatureInfo.TargetAstNode != null) && (!prefix.Contains(ResourceStrings.LookupString(3100)))) {
				switch (signatureInfo.TargetAstNode.Id) {
					case DotNetAstNodeId.FieldDeclaration:
					case DotNetAstNodeId.InterfacePropertyDeclaration:
					case DotNetAstNodeId.PropertyDeclaration:
						completionItems[ResourceStrings.LookupString(2573)] = new CompletionItem(ResourceStrings.LookupString(2573), imageSourceProvider, null, modifier + ResourceStrings.LookupString(2573), null);
						break;
				}
			}
		}

		/// <summary>
		/// Called when the session is being opened.
		/// </summary>
		/// <param name="session">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionSession" /> that is being opened.</param>
		/// <returns>
		/// <see langword="true" /> if the session should be opened; otherwise, <see langword="false" />.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		///		<para><paramref name="session" /> is <see langword="null" />.</para>
		/// </exception>
		protected virtual bool OnSessionOpening(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionSession session) {
			// Validate parameters
			if (session == null) throw new ArgumentNullException(ResourceStrings.LookupString(3109));

			// Sort items
			session.SortItems();

			// Allow session to be opened
			return true;
		}

		/// <summary>
		/// Specifies the kind of completion items to add.
		/// </summary>
		private enum CompletionKind : int {
			/// <summary>
			/// None is zero, the enum default, and is the starting kind that adds no items; Member
			/// through Namespace are the four kinds the token table can select.
			/// </summary>
			None = 0,
			Member = 1,
			Type = 2,
			Keyword = 3,
			Namespace = 4,
		}

	}
}

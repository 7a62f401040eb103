#define CODE_ANALYSIS

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using CSharpProviders;
using Support;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;


namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// Represents a C# completion provider.
	/// </summary>
	public class CSharpCompletionProvider : DotNetCompletionProviderBase, IEditorDocumentTextChangeEventSink {

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpCompletionProvider" /> class.
		/// </summary>
		public CSharpCompletionProvider() : base(ResourceStrings.LookupString(3122)) {
		}

		/// <summary>
		/// Creates the context for the specified offset using the proper context factory.
		/// </summary>
		/// <param name="offset">The offset to use for initialization.</param>
		/// <returns>An <see cref="IDotNetContext" /> for the specified offset.</returns>
		protected IDotNetContext CreateContext(TextSnapshotOffset offset) {
			// Both overloads use the Main context kind with a new factory each time. No context is
			// cached between calls.
			return (new CSharpContextFactory()).CreateContext(offset, DotNetContextKind.Self);
		}

		/// <summary>
		/// Retrieves all candidate session items that are considered viable.
		/// </summary>
		/// <param name="offset">The current <see cref="TextSnapshotOffset" />.</param>
		/// <param name="canCommitWithoutPopup">A value indicating whether the session can be committed without the popup being shown.</param>
		/// <param name="hasTargetExpression">A value indicating whether there is a target expression for member access.</param>
		/// <returns>
		/// A <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public Dictionary<String, ICompletionItem> RequestSessionResults(TextSnapshotOffset offset, Boolean canCommitWithoutPopup, out Boolean? hasTargetExpression) { 
			// Null means undetermined. It stays null when the method returns early and for
			// documentation comment locations.
			hasTargetExpression = null;
			var results = new Dictionary<String, ICompletionItem>();

			var context = this.CreateContext(offset);
			if (context == null) return results;
			
			// Bail out if we're in a comment, preprocessor directive, etc.
			if ((context.Location == CSharpContextLocations.Comment) || 
				(context.Location == CSharpContextLocations.PreprocessorDirective) ||
				(context.Location == CSharpContextLocations.LiteralString)) return results;

			if (context.ContainingAstNode != null) {
				bool isObjectInitializer = ((context.ContainingAstNode is SimpleName) &&
					(context.ContainingAstNode.Parent is InitializerExpression) &&
					(context.ContainingAstNode.Parent.Parent is ObjectCreationExpression));

				bool isImplicitlyTyped = ((context.ContainingAstNode is SimpleName) &&
					(context.ContainingAstNode.Parent is VariableDeclarator) &&
					(context.ContainingAstNode.Parent.Parent is VariableDeclarationExpression));

				bool isRangeVariable = ((context.ContainingAstNode.Parent is QualifiedName) &&
					(context.ContainingAstNode.Parent.Parent is RangeVariableDeclarator));

				bool isTypeParameterList = ((context.ContainingAstNode is SimpleName) &&
					(context.ContainingAstNode.Parent is TypeDeclaration));

				bool isTypeName = ((context.ContainingAstNode is SimpleName) &&
					(context.ContainingAstNode.Parent is TypeMemberDeclaration));

				bool isVariableName = ((context.ContainingAstNode is SimpleName) &&
					(context.ContainingAstNode.Parent is VariableDeclarator) &&
					(((VariableDeclarator)context.ContainingAstNode.Parent).Name == context.ContainingAstNode));

				bool isParameterName = ((context.ContainingAstNode is SimpleName) &&
					(context.ContainingAstNode.Parent is ParameterDeclaration) &&
					(((ParameterDeclaration)context.ContainingAstNode.Parent).Name == context.ContainingAstNode));
					
				// No list is offered where a new name is being declared: variables, parameters,
				// type names, type parameters, range variables and initializer members.
				if (isImplicitlyTyped || isRangeVariable || isTypeParameterList || isTypeName || isVariableName || isParameterName || isObjectInitializer) return results;
			}

			// Resolve target expression for member access
			if (context.Location != CSharpContextLocations.DocumentationComment) {
				hasTargetExpression = (context.TargetExpression != null);

				var resultSet = context.Resolve();
				// An empty or missing resolver result gives an empty dictionary. It does not fall
				// through to the custom items.
				if ((resultSet == null) || (resultSet.Results == null) || (resultSet.Results.Count == 0)) return results;

				Boolean locationAsAttribute = (context.Location == CSharpContextLocations.Attribute);

				foreach (IResolverResult result in resultSet.Results) {
					// Namespace
					INamespaceResolverResult namespaceResult = result as INamespaceResolverResult;
					if (namespaceResult != null) {
						this.AddNamespaceResults(results, context.ProjectAssembly, namespaceResult);
						continue;
					}

					// Type
					ITypeResolverResult typeResult = result as ITypeResolverResult;
					if (typeResult != null) {
						this.AddTypeResults(results, context.ProjectAssembly, typeResult, locationAsAttribute);
						continue;
					}

					// Member
					ITypeMemberResolverResult memberResult = result as ITypeMemberResolverResult;
					if (memberResult != null) {
						this.AddTypeMemberResults(results, context.ProjectAssembly, memberResult);
						continue;
					}

					// Parameter
					IParameterResolverResult parameterResult = result as IParameterResolverResult;
					if (parameterResult != null) {
						this.AddParameterResults(results, context.ProjectAssembly, parameterResult);
						continue;
					}

					// Variable
					IVariableResolverResult variableResult = result as IVariableResolverResult;
					if (variableResult != null) {
						this.AddVariableResults(results, context.ProjectAssembly, variableResult);
						continue;
					}
				}
				
				// Add non-member items
				if (context.TargetExpression == null) {
					// Add custom items
					this.AddCustom(results, context);
				}
			}

			return results;
		}

		private static void AddGeneric(Dictionary<String, ICompletionItem> results, IEditorView view) {
			// Code snippets
			IList<ICodeSnippetProvider> codeSnippetProviders = view.SyntaxEditor.Document.GetServices<ICodeSnippetProvider>();
			if (codeSnippetProviders != null) {
				foreach (ICodeSnippetProvider codeSnippetProvider in codeSnippetProviders) AddCodeSnippetItems(results, codeSnippetProvider.RootFolder);
			}
		}

		/// <summary>
		/// Walks the snippet folder tree depth-first. Null folders, null items and items with empty
		/// shortcuts are skipped. Duplicate shortcuts keep the last one visited.
		/// </summary>
		private static void AddCodeSnippetItems(Dictionary<String, ICompletionItem> results, ICodeSnippetFolder folder) {
			if (folder != null) {
				if (folder.Items != null) {
					foreach (ICodeSnippetMetadata item in folder.Items) {
						if ((item != null) && (!String.IsNullOrEmpty(item.Shortcut))) results[item.Shortcut] = new CompletionItem(item.Shortcut, new CommonImageSourceProvider(CommonImage.CodeSnippet), new SnippetContentProvider(item), item.Shortcut, null, item);
					}
				}
				if (folder.Folders != null) {
					foreach (ICodeSnippetFolder subFolder in folder.Folders) AddCodeSnippetItems(results, subFolder);
				}
			}
		}

		/// <summary>
		/// Adds items for a documentation comment.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="view">The <see cref="IEditorView" /> for the document.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void AddDocumentationComment(Dictionary<String, ICompletionItem> results, IEditorView view) {
			ISyntaxLanguage language = view.SyntaxEditor.Document.Language;
			if (language == null) return;

			var completer = language.GetDocumentationCommentAutoCompleter() as DocumentationCommentAutoCompleterBase;
			if (completer == null) return;

			ITextSnapshotReader reader = view.GetReader();
			IToken token = reader.Token;
			// Documentation items are offered only while the caret token is in the
			// documentation comment lexical state.
			if ((token == null) || (token.LexicalStateId != CSharpLexicalStateId.DocumentationComment)) return;

			// requireLessThan tells AddCompletionItems whether the inserted tag text must supply
			// its own <. It is cleared whenever a < already precedes the caret.
			Boolean requireLessThan = true;
			// Inside a tag token, and not at its start, items are offered only when the caret is
			// one character past the token start and a < is just before it. In that case no
			// further < is required.
			if ((token.Id == CSharpTokenId.DocumentationCommentTag) && (!reader.IsAtTokenStart)) {
				// Within a tag token, only continue when the caret is just past its start and next to a <
				Int32 firstCharacterOffset = token.StartOffset;
				Int32 lastCommentCharacterOffset = reader.Offset - 1;
				if ((firstCharacterOffset != lastCommentCharacterOffset) || (reader.PeekCharacterReverse() != '<')) return;
				requireLessThan = false;
			} else if (reader.PeekCharacterReverse() == '<') {
				// If the caret is immediately to the right of a <, don't require a < to the left
				requireLessThan = false;
			}

			String name = null;
			var stack = new Stack<String>();
			Boolean hitEnd = false;

			// Search in reverse to locate the closest unclosed start tag
			token = reader.ReadTokenReverse();
			// The token just before the caret is checked first. If it is a tag token that does not
			// end in one of the two expected characters, no items are offered.
			if ((token != null) && (token.Id == CSharpTokenId.DocumentationCommentTag)) {
				// Quit if the tag does not end with an expected character
				String lastCharacter = reader.Snapshot.GetSubstring(token.EndOffset - 1, 1);
				if ((lastCharacter == null) || ((lastCharacter != ResourceStrings.LookupString(2428)) && (lastCharacter != ResourceStrings.LookupString(3127)))) return;
			}
			// Whitespace, line terminators, delimiters and comment text are passed over without ending the scan. Any
			// other id ends it, which bounds the search to the current run of comment tokens.
			for (; token != null; token = reader.ReadTokenReverse()) {
				switch (token.Id) {
					case CSharpTokenId.DocumentationCommentTag:
						// Once an unclosed tag name is found, later tags are no longer examined.
						// The loop still runs until it meets a token outside the listed ids.
						if (String.IsNullOrEmpty(name)) {
							var match = new DocumentationCommentAutoCompleterBase.DocTag(completer, reader.TokenText);
							switch (match.Kind) {
								case DocumentationCommentAutoCompleterBase.TagKind.End:
									stack.Push(match.Name);
									break;
								case DocumentationCommentAutoCompleterBase.TagKind.Start:
									// Scanning backward, end tags are pushed and each start tag
									// pops one. A start tag whose name equals the popped end tag
									// is treated as closed and skipped. A start tag that meets an
									// empty stack, or whose name differs from what it pops,
									// becomes the unclosed tag. The pop still happens on a
									// mismatch.
									if ((stack.Count != 0) && (stack.Pop() == match.Name)) break;
									name = match.Name;
									break;
							}
						}
						break;
					case CSharpTokenId.Whitespace:
					case CSharpTokenId.LineTerminator:
					case CSharpTokenId.DocumentationCommentDelimiter:
					case CSharpTokenId.DocumentationCommentText:
						break;
					default:
						hitEnd = true;
						break;
				}
				if (hitEnd) break;
			}
		
			StringBuilder nameBuilder = new StringBuilder();
			// The reverse scan leaves the reader on the token where it stopped. The first
			// ReadToken steps over it, so collection starts with the token that follows.
			reader.ReadToken();
			token = reader.ReadToken();
			hitEnd = false;
			// The text of line terminators, tags and comment text is concatenated until some other kind of
			// token appears. Whitespace and delimiters are skipped but do not end the run. The result
			// is handed to AddCompletionItems together with the unclosed tag name.
			while (token != null) {
				switch (token.Id) {
					case CSharpTokenId.LineTerminator:
					case CSharpTokenId.DocumentationCommentTag:
					case CSharpTokenId.DocumentationCommentText:
						nameBuilder.Append(reader.Snapshot.GetSubstring(token.TextRange));
						break;
					case CSharpTokenId.Whitespace:
					case CSharpTokenId.DocumentationCommentDelimiter:
						break;
					default:
						hitEnd = true;
						break;
				}
				if (hitEnd) break;
				token = reader.ReadToken();
			}
			
			// Get the completion context
			TextSnapshotOffset snapshotOffset = new TextSnapshotOffset(reader.Snapshot, reader.Offset);
			DocumentationCommentAutoCompleterBase.StubTarget context = completer.FindStubTarget(snapshotOffset);
			if (context == null) return;
			
			// If no unclosed start tag was found, name is still null when it is passed here.
			AddCompletionItems(results, context, nameBuilder.ToString(), name, requireLessThan);
		}

		/// <summary>
		/// Adds a keyword item.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="keyword">The keyword to add.</param>
		private static void AddKeyword(Dictionary<String, ICompletionItem> results, String keyword) {
			// Results are keyed by text, so a keyword replaces any earlier item with the same key.
			// Snippets added later can replace keywords in turn.
			results[keyword] = new CompletionItem(keyword, new CommonImageSourceProvider(CommonImage.Keyword), null, keyword, null, null);
		}

		/// <summary>
		/// Adds custom items.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="context">The current <see cref="IDotNetContext" />.</param>
		private void AddCustom(Dictionary<String, ICompletionItem> results, IDotNetContext context) {
			Boolean isUnknownLocation = false;
			Boolean isPossibleTypeContext = false;
			Boolean isPossibleExpressionContext = false;
			// isAnyLocation is never cleared, so the non-contextual keywords are always added.
			Boolean isAnyLocation = true;
			Boolean isPossibleTypeVariableContext = false;
			Boolean isPossibleReturnTypeContext = false;

			// A null context or null location makes the location unknown. Every keyword group is
			// then added.
			IDotNetContextLocation location = (context != null ? context.Location : null);
			// Locations other than the ones tested below leave all the context flags false, so
			// only the non-contextual group is added.
			if (location != null) {
				if (context.Location == CSharpContextLocations.ExpressionStart) {
					isPossibleExpressionContext = true;
				} else if ((context.Location == CSharpContextLocations.ObjectCreationExpressionType) ||
					(context.Location == CSharpContextLocations.Type)) {
					isPossibleTypeContext = true;
				} else if (context.Location == CSharpContextLocations.LocalVariableType) {
					isPossibleTypeContext = true;
					isPossibleTypeVariableContext = true;
				} else if (context.Location == CSharpContextLocations.ReturnType) {
					isPossibleTypeContext = true;
					isPossibleReturnTypeContext = true;
				}
			} else isUnknownLocation = true;

			// Predefined type keywords go to type, expression and unknown locations. The keyword
			// added after them is added again in the expression group, which is harmless because
			// the key simply overwrites.
			if (isUnknownLocation || isPossibleTypeContext || isPossibleExpressionContext) {
				// Predefined types
				this.AddString(results, context, ResourceStrings.LookupString(1868), ResourceStrings.LookupString(3132));
				this.AddString(results, context, ResourceStrings.LookupString(1877), ResourceStrings.LookupString(3145));
				this.AddString(results, context, ResourceStrings.LookupString(1886), ResourceStrings.LookupString(3154));
				this.AddString(results, context, ResourceStrings.LookupString(1895), ResourceStrings.LookupString(3163));
				this.AddString(results, context, ResourceStrings.LookupString(1908), ResourceStrings.LookupString(3176));
				this.AddString(results, context, ResourceStrings.LookupString(1917), ResourceStrings.LookupString(3185));
				this.AddString(results, context, ResourceStrings.LookupString(1926), ResourceStrings.LookupString(3194));
				this.AddString(results, context, ResourceStrings.LookupString(1931), ResourceStrings.LookupString(3203));
				this.AddString(results, context, ResourceStrings.LookupString(1940), ResourceStrings.LookupString(3212));
				this.AddString(results, context, ResourceStrings.LookupString(1949), ResourceStrings.LookupString(3221));
				this.AddString(results, context, ResourceStrings.LookupString(1958), ResourceStrings.LookupString(3230));
				this.AddString(results, context, ResourceStrings.LookupString(1967), ResourceStrings.LookupString(3239));
				this.AddString(results, context, ResourceStrings.LookupString(1976), ResourceStrings.LookupString(3248));
				this.AddString(results, context, ResourceStrings.LookupString(1985), ResourceStrings.LookupString(3257));
				this.AddString(results, context, ResourceStrings.LookupString(1994), ResourceStrings.LookupString(3266));
				AddKeyword(results, ResourceStrings.LookupString(3275));
			}

			if (isUnknownLocation || isPossibleExpressionContext) {
				// Expression contextual
				AddKeyword(results, ResourceStrings.LookupString(3284));
				AddKeyword(results, ResourceStrings.LookupString(3293));
				AddKeyword(results, ResourceStrings.LookupString(3306));
				AddKeyword(results, ResourceStrings.LookupString(3319));
				AddKeyword(results, ResourceStrings.LookupString(3332));
				AddKeyword(results, ResourceStrings.LookupString(3341));
				AddKeyword(results, ResourceStrings.LookupString(3275));
				AddKeyword(results, ResourceStrings.LookupString(3350));
				AddKeyword(results, ResourceStrings.LookupString(3355));
				AddKeyword(results, ResourceStrings.LookupString(3364));
				AddKeyword(results, ResourceStrings.LookupString(3373));
				AddKeyword(results, ResourceStrings.LookupString(3382));
				AddKeyword(results, ResourceStrings.LookupString(3391));
				AddKeyword(results, ResourceStrings.LookupString(3400));
			}

			if (isAnyLocation) {
				// Non-contextual
				AddKeyword(results, ResourceStrings.LookupString(3413));
				AddKeyword(results, ResourceStrings.LookupString(3426));
				AddKeyword(results, ResourceStrings.LookupString(3431));
				AddKeyword(results, ResourceStrings.LookupString(3448));
				AddKeyword(results, ResourceStrings.LookupString(3341));
				AddKeyword(results, ResourceStrings.LookupString(3457));
				AddKeyword(results, ResourceStrings.LookupString(3466));
				AddKeyword(results, ResourceStrings.LookupString(3475));
				AddKeyword(results, ResourceStrings.LookupString(3484));
				AddKeyword(results, ResourceStrings.LookupString(3489));
				AddKeyword(results, ResourceStrings.LookupString(3494));
				AddKeyword(results, ResourceStrings.LookupString(3507));
				AddKeyword(results, ResourceStrings.LookupString(3516));
			}

			// This keyword is offered only for local variable types or unknown locations.
			if (isUnknownLocation || isPossibleTypeVariableContext) {
				// Type variable contextual
				AddKeyword(results, ResourceStrings.LookupString(3525));
			}

			// This keyword is offered only for return types or unknown locations.
			if (isUnknownLocation || isPossibleReturnTypeContext) {
				// Return type contextual
				AddKeyword(results, ResourceStrings.LookupString(2003));
			}

			if (isUnknownLocation) {
				// Unknown location
				AddKeyword(results, ResourceStrings.LookupString(3530));
				AddKeyword(results, ResourceStrings.LookupString(3543));
				AddKeyword(results, ResourceStrings.LookupString(3548));
				AddKeyword(results, ResourceStrings.LookupString(3553));
				AddKeyword(results, ResourceStrings.LookupString(3562));
				AddKeyword(results, ResourceStrings.LookupString(3571));
				AddKeyword(results, ResourceStrings.LookupString(3580));
				AddKeyword(results, ResourceStrings.LookupString(3589));
				AddKeyword(results, ResourceStrings.LookupString(3598));
				AddKeyword(results, ResourceStrings.LookupString(3611));
				AddKeyword(results, ResourceStrings.LookupString(3616));
				AddKeyword(results, ResourceStrings.LookupString(3629));
				AddKeyword(results, ResourceStrings.LookupString(3638));
				AddKeyword(results, ResourceStrings.LookupString(3647));
				AddKeyword(results, ResourceStrings.LookupString(3656));
				AddKeyword(results, ResourceStrings.LookupString(3669));
				AddKeyword(results, ResourceStrings.LookupString(3678));
				AddKeyword(results, ResourceStrings.LookupString(3691));
				AddKeyword(results, ResourceStrings.LookupString(3700));
				AddKeyword(results, ResourceStrings.LookupString(3705));
				AddKeyword(results, ResourceStrings.LookupString(3718));
				AddKeyword(results, ResourceStrings.LookupString(3723));
				AddKeyword(results, ResourceStrings.LookupString(3732));
				AddKeyword(results, ResourceStrings.LookupString(3737));
				AddKeyword(results, ResourceStrings.LookupString(3750));
				AddKeyword(results, ResourceStrings.LookupString(3755));
				AddKeyword(results, ResourceStrings.LookupString(3768));
				AddKeyword(results, ResourceStrings.LookupString(3781));
				AddKeyword(results, ResourceStrings.LookupString(3786));
				AddKeyword(results, ResourceStrings.LookupString(3795));
				AddKeyword(results, ResourceStrings.LookupString(3808));
				AddKeyword(results, ResourceStrings.LookupString(3821));
				AddKeyword(results, ResourceStrings.LookupString(3826));
				AddKeyword(results, ResourceStrings.LookupString(3839));
				AddKeyword(results, ResourceStrings.LookupString(3848));
				AddKeyword(results, ResourceStrings.LookupString(3861));
				AddKeyword(results, ResourceStrings.LookupString(3874));
				AddKeyword(results, ResourceStrings.LookupString(3887));
				AddKeyword(results, ResourceStrings.LookupString(3896));
				AddKeyword(results, ResourceStrings.LookupString(3909));
				AddKeyword(results, ResourceStrings.LookupString(1259));
				AddKeyword(results, ResourceStrings.LookupString(3914));
				AddKeyword(results, ResourceStrings.LookupString(3923));
				AddKeyword(results, ResourceStrings.LookupString(3932));
				AddKeyword(results, ResourceStrings.LookupString(3937));
				AddKeyword(results, ResourceStrings.LookupString(3954));
				AddKeyword(results, ResourceStrings.LookupString(3963));
				AddKeyword(results, ResourceStrings.LookupString(3972));
				AddKeyword(results, ResourceStrings.LookupString(3981));
				AddKeyword(results, ResourceStrings.LookupString(3990));
				AddKeyword(results, ResourceStrings.LookupString(3995));
				AddKeyword(results, ResourceStrings.LookupString(4004));
				AddKeyword(results, ResourceStrings.LookupString(4013));
				AddKeyword(results, ResourceStrings.LookupString(4026));
				AddKeyword(results, ResourceStrings.LookupString(4039));
				AddKeyword(results, ResourceStrings.LookupString(4048));
			}
		}

		/// <summary>
		/// Adds a keyword item for a predefined type, described by the matching type in the System namespace when it resolves.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="context">The current <see cref="IDotNetContext" />.</param>
		/// <param name="name">The keyword to add.</param>
		/// <param name="typeName">The name of the type in the System namespace.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		private void AddString(Dictionary<String, ICompletionItem> results, IDotNetContext context, String name, String typeName) {
			IProjectAssembly projectAssembly = (context != null ? context.ProjectAssembly : null);
			IResolver resolver = (projectAssembly != null ? projectAssembly.Resolver : null);
			IContentProvider contentProvider = null;

			// Find matching type
			ITypeReference typeReference = null;

			// The lookup builds a two-part qualified name: the namespace string followed by the
			// type name. Without a project assembly or resolver, the keyword is added undescribed.
			if (resolver != null) {
				// Resolve
				var simpleNames = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName[] {
					new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(ResourceStrings.LookupString(1538), new QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[0]),
					new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(typeName, new QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[0])
				};
				var resultSet = resolver.Resolve(new ResolverRequest(new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName(null, true, simpleNames)));

				// Only the first resolver result is considered. If it is not a type, the item
				// keeps the keyword image and has no content provider.
				if ((resultSet != null) && (resultSet.Results.Count > 0)) {
					var typeResult = resultSet.Results[0] as ITypeResolverResult;
					if ((typeResult != null)) {
						typeReference = typeResult.Type;
						contentProvider = new CSharpTypeContentProvider(projectAssembly, typeResult, false);
					}
				}
			}

			CommonImage commonImage = CommonImage.Keyword;
			// The image falls back to Keyword when the type does not resolve. Otherwise the key
			// from the resolved type must name a CommonImage member, or Enum.Parse throws.
			if (typeReference != null) commonImage = (CommonImage)Enum.Parse(typeof(CommonImage), CSharpTypeContentProvider.GetCommonImageKey(typeReference), true);

			results[name] = new CompletionItem(name, new CommonImageSourceProvider(commonImage), contentProvider, name, null, null);
		}

		/// <summary>
		/// Adds parameter items.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="projectAssembly">The active <see cref="IProjectAssembly" />.</param>
		/// <param name="parameterResult">The result to add.</param>
		private void AddParameterResults(Dictionary<String, ICompletionItem> results, IProjectAssembly projectAssembly, IParameterResolverResult parameterResult) {
			if (parameterResult == null) return;
			IParameterDefinition parameter = parameterResult.Parameter;
			if (parameter == null) return;

			String name = parameterResult.Name;
			if (!String.IsNullOrEmpty(name)) results[name] = new CompletionItem(name, new CommonImageSourceProvider(CommonImage.FieldPrivate), new ParameterContentProvider(projectAssembly, parameterResult, false), name, null, parameterResult);
		}

		/// <summary>
		/// Adds a type item.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="projectAssembly">The active <see cref="IProjectAssembly" />.</param>
		/// <param name="typeResult">The result to add.</param>
		/// <param name="removeSuffixes">A value indicating whether to remove the suffix from the name.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String,System.Object)")]
		private void AddTypeResults(Dictionary<String, ICompletionItem> results, IProjectAssembly projectAssembly, ITypeResolverResult typeResult, Boolean removeSuffixes) {
			if (typeResult == null) return;
			ITypeReference type = typeResult.Type;
			if (type == null) return;
			ITypeDefinition typeDefinition = type as ITypeDefinition;
			// Hidden type definitions are skipped. A type reference that is not a definition is
			// always kept.
			if ((typeDefinition != null) && (typeDefinition.IsHidden)) return;
			
			String text = typeResult.Name;
			if (String.IsNullOrEmpty(text)) return;
			
			// The hard-coded 9 must equal the length of the suffix string being tested, or the
			// wrong number of characters is cut. This only happens in attribute locations.
			if ((removeSuffixes) && (text.EndsWith(ResourceStrings.LookupString(4057), StringComparison.Ordinal))) text = text.Substring(0, text.Length - 9);
			String displayText = text;
			
			// For generic types, the arity after the last backtick is dropped for display, and the
			// marker string is appended to the key and insert text. For example, "List`1" displays
			// as "List". This keeps a generic type and a non-generic type of the same name under
			// different keys.
			if (typeResult.Type.IsGenericType) {
				Int32 index = text.LastIndexOf('`');
				if (index != -1) displayText = text.Substring(0, index);
				text = displayText + ResourceStrings.LookupString(4070);
			}

			String commonImageKey = CSharpTypeContentProvider.GetCommonImageKey(typeResult.Type);
			// A null image key gives an item with no image. A non-null key must name a CommonImage
			// member, since Enum.Parse throws otherwise. Case is ignored.
			CommonImageSourceProvider imageSourceProvider = (commonImageKey != null ? new CommonImageSourceProvider((CommonImage)Enum.Parse(typeof(CommonImage), commonImageKey, true)) : null);

			results[text] = new CompletionItem(text, imageSourceProvider, new CSharpTypeContentProvider(projectAssembly, typeResult, false), displayText, null, typeResult);
		}

		/// <summary>
		/// Adds type member items.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="projectAssembly">The active <see cref="IProjectAssembly" />.</param>
		/// <param name="typeMemberResult">The result to add.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String,System.Object)")]
		private void AddTypeMemberResults(Dictionary<String, ICompletionItem> results, IProjectAssembly projectAssembly, ITypeMemberResolverResult typeMemberResult) {
			if ((typeMemberResult == null) || (typeMemberResult.Member == null) || (typeMemberResult.Member.IsHidden)) return;

			switch (typeMemberResult.Member.Kind) {
				// Constructors and operators are never offered as member items.
				case TypeMemberDefinitionKind.Constructor:
				case TypeMemberDefinitionKind.Operator:
					return;
			}
			
			String text = typeMemberResult.Name;
			if (String.IsNullOrEmpty(text)) return;

			String displayText = text;
			// Generic methods get the same treatment as generic types: the display text loses the
			// backtick arity and the key gains the marker. The null and empty tests repeat checks
			// made above, so the branch depends only on IsGenericMethod.
			if ((typeMemberResult.Member != null) && (typeMemberResult.Member.IsGenericMethod) && (!String.IsNullOrEmpty(text))) {
				Int32 index = text.LastIndexOf('`');
				if (index != -1) displayText = text.Substring(0, index);
				text = displayText + ResourceStrings.LookupString(4070);
			}

			String commonImageKey = CSharpTypeMemberContentProvider.GetCommonImageKey(typeMemberResult.Member);
			CommonImageSourceProvider imageSourceProvider = (commonImageKey != null ? new CommonImageSourceProvider((CommonImage)Enum.Parse(typeof(CommonImage), commonImageKey, true)) : null);

			results[text] = new CompletionItem(text, imageSourceProvider, new CSharpTypeMemberContentProvider(projectAssembly, typeMemberResult, false), displayText, null, typeMemberResult);
		}

		/// <summary>
		/// Adds a variable item.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="projectAssembly">The active <see cref="IProjectAssembly" />.</param>
		/// <param name="variableResult">The result to add.</param>
		private void AddVariableResults(Dictionary<String, ICompletionItem> results, IProjectAssembly projectAssembly, IVariableResolverResult variableResult) {
			if (variableResult == null) return;
			IVariableDefinition variable = variableResult.Variable;
			if (variable == null) return;

			String name = variableResult.Name;
			if (!String.IsNullOrEmpty(name)) results[name] = new CompletionItem(name, new CommonImageSourceProvider(CommonImage.FieldPrivate), new VariableContentProvider(projectAssembly, variableResult, false), name, null, variableResult);
		}

		/// <summary>
		/// Adds a namespace item.
		/// </summary>
		/// <param name="results">The <see cref="Dictionary{TKey, TValue}" /> instance of <see cref="ICompletionItem" /> objects.</param>
		/// <param name="projectAssembly">The active <see cref="IProjectAssembly" />.</param>
		/// <param name="namespaceResult">The result to add.</param>
		private void AddNamespaceResults(Dictionary<String, ICompletionItem> results, IProjectAssembly projectAssembly, INamespaceResolverResult namespaceResult) {
			if (namespaceResult == null) return;
			INamespaceDefinitionCollection nameDefinitions = namespaceResult.Definitions;
			if (nameDefinitions == null) return;

			String name = namespaceResult.Name;
			if (!String.IsNullOrEmpty(name)) results[name] = new CompletionItem(name, new CommonImageSourceProvider(CommonImage.Namespace), new NamespaceContentProvider(projectAssembly, namespaceResult, false), name, null, namespaceResult); 
		}

		/// <summary>
		/// Creates the context for the specified view.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> to initialize for.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a <see langword="null" /> reference (<b>Nothing</b> in Visual Basic).</exception>
		/// <returns>An <see cref="IDotNetContext" /> for the specified view.</returns>
		protected override IDotNetContext CreateContext(IEditorView view) {
			if (view == null) throw new ArgumentNullException(ResourceStrings.LookupString(4075));
			// The context is built at the end of the selection, so with a selection the list
			// applies to where it ends.
			return (new CSharpContextFactory()).CreateContext(view.Selection.EndSnapshotOffset, DotNetContextKind.Self);
		}

		/// <summary>
		/// Called when a <see cref="SyntaxEditor" /> control's document has changed.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor" /> instance.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangedEventArgs" /> that contains the event data.</param>
		protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			// Events already handled by another sink are ignored.
			if ((editor == null) || (e == null) || (e.Handled)) return;
			
			String actionTypedText = e.TypedText;
			if (actionTypedText == null) return;

			// For this trigger text, a session opens only when the caret token is in the
			// default lexical state. Either way, no other trigger is checked.
			if (actionTypedText == ResourceStrings.LookupString(2012)) {
				ITextSnapshotReader reader = editor.ActiveView.GetReader();
				IToken token = reader.Token;
				if ((token != null) && (token.LexicalStateId == CSharpLexicalStateId.Default)) {
					this.RequestSession(editor.ActiveView, false);
				}
				return;
			}

			if (actionTypedText == ResourceStrings.LookupString(2428)) {
				ITextSnapshotReader reader = editor.ActiveView.GetReader();
				// Steps back over the character just typed so the token inspected is the one
				// containing it. A session opens only when that token is a tag token.
				reader.ReadCharacterReverse();
				IToken token = reader.Token;
				if ((token != null) && (token.Id == CSharpTokenId.DocumentationCommentTag)) {
					this.RequestSession(editor.ActiveView, false);
				}
				return;
			}

			// Any other typed text can open a session only when a word is started and
			// ShouldShowForTypedWordStart agrees.
			if (e.IsTypedWordStart) {
				if (this.ShouldShowForTypedWordStart(editor.ActiveView)) {
					this.RequestSession(editor.ActiveView, false);
				}
			}
		}
		
		/// <summary>
		/// Called when the text content of a <see cref="SyntaxEditor" /> control is about to change.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor" /> instance.</param>
		/// <param name="e">A <see cref="EditorSnapshotChangingEventArgs" /> that contains the event data.</param>
		protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) { }

		/// <summary>
		/// Requests that a session be opened.
		/// </summary>
		/// <param name="view">The view requesting the session to be opened.</param>
		/// <param name="canCommitWithoutPopup">A value indicating whether the session can be committed without the popup being shown.</param>
		/// <returns><see langword="true" /> if a session was opened for the <paramref name="view" />; otherwise, <see langword="false" />.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override Boolean RequestSession(IEditorView view, Boolean canCommitWithoutPopup) {
			if (view == null) return false;

			IDotNetContext context = this.CreateContext(view);
			if (context == null) return false;
			
			// Bail out if we're in a comment, preprocessor directive, etc.
			if ((context.Location == CSharpContextLocations.Comment) || (context.Location == CSharpContextLocations.LiteralCharacter) || (context.Location == CSharpContextLocations.LiteralString) || (context.Location == CSharpContextLocations.PreprocessorDirective)) return false;
			
			var results = new Dictionary<String, ICompletionItem>();

			// Documentation comments skip resolution entirely and take only tag items.
			if (context.Location == CSharpContextLocations.DocumentationComment) {
				AddDocumentationComment(results, view);
			} else {
				// Bail out for certain kinds of literal target expressions
				LiteralExpression targetExpressionLiteralExpression = context.TargetExpression as LiteralExpression;
				// Member access on numeric or null literals opens no session.
				if (targetExpressionLiteralExpression != null) {
					switch (targetExpressionLiteralExpression.Kind) {
						case LiteralExpressionKind.Real:
						case LiteralExpressionKind.DecimalInteger:
						case LiteralExpressionKind.HexadecimalInteger:
						case LiteralExpressionKind.Null:
							return false;
					}
				}

				// Resolve target expression for member access
				IResolverResultSet resultSet = context.Resolve();
				// When resolution yields nothing, no session opens, even though keywords could
				// still apply.
				if ((resultSet == null) || (resultSet.Results == null) || (resultSet.Results.Count == 0)) return false;

				// In attribute locations, type names are offered without the suffix.
				Boolean removeSuffixes = (context.Location == CSharpContextLocations.Attribute);
				foreach (IResolverResult resolverResult in resultSet.Results) {
					// Namespace
					INamespaceResolverResult namespaceResult = resolverResult as INamespaceResolverResult;
					if (namespaceResult != null) {
						this.AddNamespaceResults(results, context.ProjectAssembly, namespaceResult);
						continue;
					}

					// Type
					ITypeResolverResult typeResult = resolverResult as ITypeResolverResult;
					if (typeResult != null) {
						this.AddTypeResults(results, context.ProjectAssembly, typeResult, removeSuffixes);
						continue;
					}

					// Member
					ITypeMemberResolverResult memberResult = resolverResult as ITypeMemberResolverResult;
					if (memberResult != null) {
						this.AddTypeMemberResults(results, context.ProjectAssembly, memberResult);
						continue;
					}

					// Parameter
					IParameterResolverResult parameterResult = resolverResult as IParameterResolverResult;
					if (parameterResult != null) {
						this.AddParameterResults(results, context.ProjectAssembly, parameterResult);
						continue;
					}

					// Variable
					IVariableResolverResult variableResult = resolverResult as IVariableResolverResult;
					if (variableResult != null) {
						this.AddVariableResults(results, context.ProjectAssembly, variableResult);
						continue;
					}
				}
		
				// Add non-member items
				if (context.TargetExpression == null) {
					// Add custom items
					this.AddCustom(results, context);

					// Add generic items
					AddGeneric(results, view);
				}
			}

			// Display session
			if (results.Count > 0) {
				var session = new CompletionSession();
				session.CanCommitWithoutPopup = canCommitWithoutPopup;
				foreach (char commitCharacter in ResourceStrings.LookupString(4084))
					session.CommitCharacters.Add(commitCharacter);

				// Mark the context as the IDotNetContext instance
				session.Context = context;
				
				// Items can be matched by acronym and shorthand as well as by prefix.
				session.MatchOptions = CompletionMatchOptions.UseAcronyms | CompletionMatchOptions.UseShorthand;
				
				// Inside documentation comments these three characters are also accepted while
				// typing, alongside the default allowed characters.
				if (context.Location == CSharpContextLocations.DocumentationComment) {
					session.AllowedCharacters.Add('!');
					session.AllowedCharacters.Add('[');
					session.AllowedCharacters.Add('-');
				}
				foreach (ICompletionItem item in results.Values) {
					// Null dictionary values are not added to the session.
					if (item != null) session.Items.Add(item);
				}
				
				// A derived class can veto opening through OnSessionOpening. The method then
				// returns false even though items exist.
				if (this.OnSessionOpening(session)) {
					if (context.InitializationSnapshotRange.HasValue) {
						if (context.InitializationSnapshotRange.Value.StartOffset != context.SnapshotOffset.Offset) {
							// When the context's initialization range starts somewhere other than
							// the caret, the session is opened over that range, so the text
							// already typed before the caret becomes the session's filter text and
							// is replaced on commit. When the range starts at the caret, the plain
							// overload is used.
							session.Open(view, context.InitializationSnapshotRange.Value.TextRange);
						} else {
							session.Open(view);
						}
					} else {
						session.Open(view);
					}
					return true;
				}
			}

			// This is reached when there were no items or the session was vetoed.
			return false;
		}

		/// <summary>
		/// Returns a value indicating whether a session should be shown instantly when the first character is typed in a word.
		/// </summary>
		/// <param name="view">The view requesting the session to be opened.</param>
		/// <returns><see langword="true" /> if session should be shown instantly when the first character is typed in a word; otherwise, <see langword="false" />.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override Boolean ShouldShowForTypedWordStart(IEditorView view) {
			// CanShowOnTypedWordStart switches the automatic opening off completely.
			if (!this.CanShowOnTypedWordStart) return false;
			if (view == null) return false;
			ITextSnapshotReader reader = view.GetReader();
			if (reader == null) return false;

			// Only a word start whose preceding token is an identifier is considered.
			var token = reader.ReadTokenReverse();
			if (token != null) {
				if (token.Id == CSharpTokenId.Identifier) {
					// Scan backward to the preceding significant token
					for (token = reader.ReadTokenReverse(); token != null; token = reader.ReadTokenReverse()) {
						switch (token.Id) {
							case CSharpTokenId.Whitespace:
							case CSharpTokenId.LineTerminator:
							case CSharpTokenId.CommentSingleLine:
							case CSharpTokenId.CommentMultiLine:
								continue;
							case CSharpTokenId.OpenParenthesis:
							case CSharpTokenId.KeywordAs:
							case CSharpTokenId.KeywordCase:
							case CSharpTokenId.KeywordConst:
							case CSharpTokenId.KeywordDelegate:
							case CSharpTokenId.KeywordEvent:
							case CSharpTokenId.KeywordFixed:
							case CSharpTokenId.KeywordIn:
							case CSharpTokenId.KeywordIs:
							case CSharpTokenId.KeywordNew:
							case CSharpTokenId.KeywordOperator:
							case CSharpTokenId.KeywordReturn:
							case CSharpTokenId.KeywordStackAlloc:
							case CSharpTokenId.KeywordThrow:
							case CSharpTokenId.KeywordUsing:
							case CSharpTokenId.ContextualKeywordBy:
							case CSharpTokenId.ContextualKeywordEquals:
							case CSharpTokenId.ContextualKeywordGroup:
							case CSharpTokenId.ContextualKeywordOn:
							case CSharpTokenId.ContextualKeywordOrderBy:
							case CSharpTokenId.ContextualKeywordSelect:
							case CSharpTokenId.OperatorAddition:
							case CSharpTokenId.OperatorSubtraction:
							case CSharpTokenId.OperatorDivision:
							case CSharpTokenId.OperatorModulus:
							case CSharpTokenId.OperatorBitwiseAnd:
							case CSharpTokenId.OperatorBitwiseOr:
							case CSharpTokenId.OperatorExclusiveOr:
							case CSharpTokenId.OperatorNegation:
							case CSharpTokenId.OperatorOnesComplement:
							case CSharpTokenId.OperatorAssignment:
							case CSharpTokenId.OperatorGreaterThan:
							case CSharpTokenId.OperatorIncrement:
							case CSharpTokenId.OperatorDecrement:
							case CSharpTokenId.OperatorConditionalAnd:
							case CSharpTokenId.OperatorConditionalOr:
							case CSharpTokenId.OperatorLeftShift:
							case CSharpTokenId.OperatorEquality:
							case CSharpTokenId.OperatorInequality:
							case CSharpTokenId.OperatorLessThanOrEqual:
							case CSharpTokenId.OperatorGreaterThanOrEqual:
							case CSharpTokenId.OperatorAdditionAssignment:
							case CSharpTokenId.OperatorSubtractionAssignment:
							case CSharpTokenId.OperatorMultiplicationAssignment:
							case CSharpTokenId.OperatorDivisionAssignment:
							case CSharpTokenId.OperatorModulusAssignment:
							case CSharpTokenId.OperatorBitwiseAndAssignment:
							case CSharpTokenId.OperatorBitwiseOrAssignment:
							case CSharpTokenId.OperatorExclusiveOrAssignment:
							case CSharpTokenId.OperatorLeftShiftAssignment:
							case CSharpTokenId.OperatorNullCoalescing:
								// For a listed preceding token, the list shows only if a context
								// with a known location can be built at the caret.
								IDotNetContext context = this.CreateContext(view);
								if (context != null) return (context.Location != null);
								return false;
							default:
								return false;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The explicit interface members only forward, so derived classes override the protected
		/// virtual methods instead.
		/// </summary>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor e, EditorSnapshotChangedEventArgs args) {
			this.OnDocumentTextChanged(e, args);
		}

		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor e, EditorSnapshotChangingEventArgs args) {
			this.OnDocumentTextChanging(e, args);
		}
	}
}

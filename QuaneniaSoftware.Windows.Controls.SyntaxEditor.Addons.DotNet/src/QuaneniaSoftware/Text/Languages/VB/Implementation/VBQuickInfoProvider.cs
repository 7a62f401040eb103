using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.VB.Implementation.ContentProviders;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Editor.IntelliPrompt;
using Ordering = QuaneniaSoftware.Text.Utility.Ordering;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>
	/// Represents the quick info provider for Visual Basic.
	/// </summary>
	public class VBQuickInfoProvider : QuickInfoProviderBase {

		#region CreateContext

		/// <summary>
		/// Creates a context for the specified offset.
		/// </summary>
		/// <param name="offset">The <see cref="TextSnapshotOffset" />.</param>
		protected object CreateContext(TextSnapshotOffset offset) {
			VBContextFactory contextFactory = new VBContextFactory();
			return contextFactory.CreateContext(offset);
		}

		#endregion

		#region RequestSessionResults

		/// <summary>
		/// Requests the session results for the specified context.
		/// </summary>
		/// <param name="offset">The <see cref="TextSnapshotOffset" />.</param>
		public VBContentProviderBase RequestSessionResults(TextSnapshotOffset offset) {
			// Builds a fresh context for every request; nothing is cached between calls.
			object context = CreateContext(offset);
			IDotNetContext vbContext = context as IDotNetContext;

			// Without an initialization range there is nothing to anchor a tooltip to, so null is
			// returned.
			if ((vbContext != null) && (vbContext.InitializationSnapshotRange != null)) {
				VBContentProviderBase contentProvider = null;

				// Resolve the reference
				IResolverResultSet resolverResults = vbContext.Resolve();

				// Only the first result is used; with several candidates, the rest are ignored.
				if ((resolverResults != null) && (resolverResults.Results != null) && (resolverResults.Results.Count > 0)) {
					// Assume the first result of the expected type
					INamespaceResolverResult namespaceResult = resolverResults.Results[0] as INamespaceResolverResult;
					// The type checks run in a fixed order: namespace, type, member, parameter,
					// variable. A result matching an earlier kind never reaches a later branch.
					if (namespaceResult != null) {
						contentProvider = new NamespaceContentProvider(vbContext.ProjectAssembly, namespaceResult, true);
					}
					else {
						ITypeResolverResult typeResult = resolverResults.Results[0] as ITypeResolverResult;
						if (typeResult != null) {
							// A type result whose target is a literal gets the literal provider,
							// so a hover over 5 shows the literal rather than a plain type
							// tooltip.
							LiteralExpression literalExpression = vbContext.TargetExpression as LiteralExpression;
							if (literalExpression != null)
								contentProvider = new LiteralContentProvider(vbContext.ProjectAssembly, literalExpression, typeResult, true);
							else
								contentProvider = new TypeContentProviderBase(vbContext.ProjectAssembly, typeResult, true);
						}
						else {
							ITypeMemberResolverResult typeMemberResult = resolverResults.Results[0] as ITypeMemberResolverResult;
							if (typeMemberResult != null) {
								contentProvider = new MemberHtmlSnippetProvider(vbContext.ProjectAssembly, typeMemberResult, true);
							}
							else {
								IParameterResolverResult parameterResult = resolverResults.Results[0] as IParameterResolverResult;
								if (parameterResult != null) {
									contentProvider = new ParameterContentProvider(vbContext.ProjectAssembly, parameterResult, true);
								}
								else {
									IVariableResolverResult variableResult = resolverResults.Results[0] as IVariableResolverResult;
									if (variableResult != null)
										contentProvider = new VariableContentProvider(vbContext.ProjectAssembly, variableResult, true);
								}
							}
						}
					}
				}

				// Null when no result exists or the first result matches none of the five kinds.
				return contentProvider;
			}
			else
				return null;
		}

		#endregion

		#region VBQuickInfoProvider

		/// <summary>
		/// Initializes a new instance of the <c>VBQuickInfoProvider</c> class.
		/// </summary>
		public VBQuickInfoProvider()
			: base("VBQuickInfoProvider", new Ordering[] { new Ordering("ToolTipProvider", OrderPlacement.Before), new Ordering("QuickInfoIdentifierProvider", OrderPlacement.Before) }) {
		}

		#endregion

		#region ContextTypes

		/// <summary>
		/// Gets an <see cref="IEnumerable{Type}" /> specifying the types of contexts supported by this provider.
		/// </summary>
		protected override IEnumerable<Type> ContextTypes {
			// Only IDotNetContext contexts reach RequestSession.
			get { return new Type[] { typeof(IDotNetContext) }; }
		}

		#endregion

		#region GetContext

		/// <summary>
		/// Gets the context for the specified parameters.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" />.</param>
		/// <param name="offset">The text snapshot offset.</param>
		/// <returns>An object containing appropriate information for that which is currently being invoked.</returns>
		public override object GetContext(IEditorView view, int offset) {
			// Without a view there is no snapshot to build a context from.
			if (view != null) {
				VBContextFactory contextFactory = new VBContextFactory();
				return contextFactory.CreateContext(new TextSnapshotOffset(view.CurrentSnapshot, offset));
			}

			return null;
		}

		#endregion

		#region RequestSession

		/// <summary>
		/// Requests entry into a session.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> requesting to enter the session.</param>
		/// <param name="context">The context passed in the <see cref="GetContext" /> method.</param>
		/// <returns>
		/// <see langword="true" /> if the request should be approved; otherwise, <see langword="false" />.
		/// </returns>
		protected override bool RequestSession(IEditorView view, object context) {
			IDotNetContext vbContext = context as IDotNetContext;

			// A context without an initialization range never opens a session.
			if ((vbContext != null) && (vbContext.InitializationSnapshotRange != null)) {
				// Create a session
				QuickInfoSession session = new QuickInfoSession();
				session.Context = context;

				// Resolve the reference
				IResolverResultSet resolverResults = vbContext.Resolve();

				// Mirrors the dispatch in RequestSessionResults; both chains must stay in step so
				// the two paths pick the same provider.
				if ((resolverResults != null) && (resolverResults.Results != null) && (resolverResults.Results.Count > 0)) {
					// Assume the first result of the expected type
					INamespaceResolverResult namespaceResult = resolverResults.Results[0] as INamespaceResolverResult;
					if (namespaceResult != null) {
						session.Content = new NamespaceContentProvider(vbContext.ProjectAssembly, namespaceResult, true).GetContent();
					}
					else {
						ITypeResolverResult typeResult = resolverResults.Results[0] as ITypeResolverResult;
						if (typeResult != null) {
							LiteralExpression literalExpression = vbContext.TargetExpression as LiteralExpression;
							if (literalExpression != null)
								session.Content = new LiteralContentProvider(vbContext.ProjectAssembly, literalExpression, typeResult, true).GetContent();
							else
								session.Content = new TypeContentProviderBase(vbContext.ProjectAssembly, typeResult, true).GetContent();
						}
						else {
							ITypeMemberResolverResult typeMemberResult = resolverResults.Results[0] as ITypeMemberResolverResult;
							if (typeMemberResult != null) {
								session.Content = new MemberHtmlSnippetProvider(vbContext.ProjectAssembly, typeMemberResult, true).GetContent();
							}
							else {
								IParameterResolverResult parameterResult = resolverResults.Results[0] as IParameterResolverResult;
								if (parameterResult != null) {
									session.Content = new ParameterContentProvider(vbContext.ProjectAssembly, parameterResult, true).GetContent();
								}
								else {
									IVariableResolverResult variableResult = resolverResults.Results[0] as IVariableResolverResult;
									if (variableResult != null)
										session.Content = new VariableContentProvider(vbContext.ProjectAssembly, variableResult, true).GetContent();
								}
							}
						}
					}
				}

				// Only display if there's some content
				if (session.Content != null) {
					// The session covers the initialization range, so the tooltip is tied to the
					// resolved expression rather than the single hovered offset.
					session.Open(view, vbContext.InitializationSnapshotRange.Value);
					return true;
				}
			}

			// Returning false lets the providers ordered after this one, such as ToolTipProvider,
			// handle the hover.
			return false;
		}

		#endregion

	}

}

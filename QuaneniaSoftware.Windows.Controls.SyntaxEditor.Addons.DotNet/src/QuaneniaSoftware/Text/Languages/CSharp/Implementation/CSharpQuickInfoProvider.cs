using System;
using System.Collections.Generic;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using CSharpProviders;
using Support;
using Ordering = QuaneniaSoftware.Text.Utility.Ordering;


namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Provides quick info for a C# project.
	/// </summary>
	public class CSharpQuickInfoProvider : QuickInfoProviderBase
	{
		/// <summary>
		/// Creates a context at the specified offset.
		/// </summary>
		/// <param name="offset">The <see cref="TextSnapshotOffset"/> to analyze.</param>
		/// <returns>A context object.</returns>
		protected object CreateContext(TextSnapshotOffset offset)
		{
			// Builds a fresh C# context each call; nothing is cached, so every request analyzes
			// the snapshot at this offset again.
			IDotNetContext context = new CSharpContextFactory().CreateContext(offset);
			return context;
		}
	
	    /// <summary>
	    /// Requests quick info at the specified offset.
	    /// </summary>
	    public CSharpContentProviderBase RequestSessionResults(TextSnapshotOffset offset)
	    {
			// The cast yields null if the context is not an IDotNetContext, which sends the method
			// to its final return of null.
			IDotNetContext context = CreateContext(offset) as IDotNetContext;
	        
	        // Verify that the offset is immediately before an expression
			if ((context != null) && (context.InitializationSnapshotRange != null))
			{
				CSharpContentProviderBase contentProvider = null;
				
				// Resolve the item
				IResolverResultSet resolverResultSet = context.Resolve();
				// Only the first resolver result is used; any further results in the set are
				// ignored.
				if ((resolverResultSet != null) && (resolverResultSet.Results != null) && (resolverResultSet.Results.Count > 0))
				{
					// The casts run in a fixed order: namespace, type, member, parameter,
					// variable. The first one that matches picks the provider, so changing the
					// order changes what is shown when a result fits more than one interface.
					INamespaceResolverResult namespaceResolverResult = resolverResultSet.Results[0] as INamespaceResolverResult;
					if (namespaceResolverResult != null)
					{
						contentProvider = new NamespaceContentProvider(context.ProjectAssembly, namespaceResolverResult, true);
					}
					else
					{
						ITypeResolverResult typeResolverResult = resolverResultSet.Results[0] as ITypeResolverResult;
						if (typeResolverResult != null)
						{
							// A type result whose target is a literal gets the literal provider,
							// so hovering over a literal describes that literal rather than its
							// type.
							LiteralExpression literalExpression =context.TargetExpression as LiteralExpression;
							if (literalExpression != null)
								contentProvider = new CSharpLiteralInitializerProvider(context.ProjectAssembly, literalExpression, typeResolverResult, true);
							else
								contentProvider = new CSharpTypeContentProvider(context.ProjectAssembly, typeResolverResult, true);
						}
						else
						{
							ITypeMemberResolverResult typeMemberResolverResult = resolverResultSet.Results[0] as ITypeMemberResolverResult;
							if (typeMemberResolverResult != null)
							{
								contentProvider = new CSharpTypeMemberContentProvider(context.ProjectAssembly, typeMemberResolverResult, true);
							}
							else
							{
								IParameterResolverResult parameterResolverResult = resolverResultSet.Results[0] as IParameterResolverResult;
								if (parameterResolverResult != null)
								{
									contentProvider = new ParameterContentProvider(context.ProjectAssembly, parameterResolverResult, true);
								}
								else
								{
									IVariableResolverResult variableResolverResult = resolverResultSet.Results[0] as IVariableResolverResult;
									if (variableResolverResult != null)
									{
										contentProvider = new VariableContentProvider(context.ProjectAssembly, variableResolverResult, true);
									}
								}
							}
						}
					}
				}
				
				// This is null when the result set is empty or the first result matches none of
				// the five kinds. Callers must handle null as well as a provider.
				return contentProvider;
			}
	        
	        return null;
	    }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpQuickInfoProvider"/> class.
		/// </summary>
		public CSharpQuickInfoProvider() : base(ResourceStrings.LookupString(3122), new Ordering[] { new Ordering(ResourceStrings.LookupString(4148), OrderPlacement.Before), new Ordering(ResourceStrings.LookupString(4169), OrderPlacement.Before) })
		{
		}
		
		/// <summary>
		/// Gets a collection of context type objects with which this object is associated.
		/// </summary>
		protected override IEnumerable<Type> ContextTypes
		{
			get
			{
				// Only IDotNetContext is listed, so RequestSession is called only for contexts of
				// that type.
				return new Type[] { typeof(IDotNetContext) };
			}
		}
		
		/// <summary>
		/// Gets the context at the specified offset.  The returned object will only pass a later <see cref="RequestSession"/> test if this object is contained in the <see cref="ContextTypes"/> collection.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> which contains the specified offset.</param>
		/// <param name="offset">The character offset to use to generate the context.</param>
		/// <returns>A context object.</returns>
		public override object GetContext(IEditorView view, int offset)
		{
			if (view != null)
			{
				// The view is cast to ITextView to read its current snapshot, so the context is
				// built against the text as it is at this moment.
				IDotNetContext context = new CSharpContextFactory().CreateContext(new TextSnapshotOffset(((ITextView)view).CurrentSnapshot, offset));
			    return context;
			}
			return null;
		}
		
		/// <summary>
		/// Returns whether to request an <see cref="IQuickInfoSession"/>.  This is only called when the context returned by <see cref="GetContext"/> is contained in <see cref="ContextTypes"/>.
		/// </summary>
		/// <param name="view">The current <see cref="IEditorView"/>.</param>
		/// <param name="context">The current context.</param>
		/// <returns>True if a session should be requested; otherwise, false.</returns>
		protected override bool RequestSession(IEditorView view, object context)
		{
			// This follows the same dispatch as RequestSessionResults but opens a popup instead of
			// returning the provider. Any change to which result kinds are handled must be made in
			// both places.
			IDotNetContext dotnetContext = context as IDotNetContext;
			
			// Verify that the offset is immediately before an expression
			if ((dotnetContext != null) && (dotnetContext.InitializationSnapshotRange != null))
			{
				// The session is built before resolving so that Context is set. It is thrown away
				// if no content is produced.
				QuickInfoSession session = new QuickInfoSession();
				session.Context = context;

				// Resolve the item
				IResolverResultSet resolverResultSet = dotnetContext.Resolve();
				if ((resolverResultSet != null) && (resolverResultSet.Results != null) && (resolverResultSet.Results.Count > 0))
				{
					INamespaceResolverResult namespaceResolverResult = resolverResultSet.Results[0] as INamespaceResolverResult;
					if (namespaceResolverResult != null)
					{
						session.Content = new NamespaceContentProvider(dotnetContext.ProjectAssembly, namespaceResolverResult, true).GetContent();
					}
					else
					{
						ITypeResolverResult typeResolverResult = resolverResultSet.Results[0] as ITypeResolverResult;
						if (typeResolverResult != null)
						{
							LiteralExpression literalExpression = dotnetContext.TargetExpression as LiteralExpression;
							if (literalExpression != null)
								session.Content = new CSharpLiteralInitializerProvider(dotnetContext.ProjectAssembly, literalExpression, typeResolverResult, true).GetContent();
							else
								session.Content = new CSharpTypeContentProvider(dotnetContext.ProjectAssembly, typeResolverResult, true).GetContent();
						}
						else
						{
							ITypeMemberResolverResult typeMemberResolverResult = resolverResultSet.Results[0] as ITypeMemberResolverResult;
							if (typeMemberResolverResult != null)
							{
								session.Content = new CSharpTypeMemberContentProvider(dotnetContext.ProjectAssembly, typeMemberResolverResult, true).GetContent();
							}
							else
							{
								IParameterResolverResult parameterResolverResult = resolverResultSet.Results[0] as IParameterResolverResult;
								if (parameterResolverResult != null)
								{
									session.Content = new ParameterContentProvider(dotnetContext.ProjectAssembly, parameterResolverResult, true).GetContent();
								}
								else
								{
									IVariableResolverResult variableResolverResult = resolverResultSet.Results[0] as IVariableResolverResult;
									if (variableResolverResult != null)
									{
										session.Content = new VariableContentProvider(dotnetContext.ProjectAssembly, variableResolverResult, true).GetContent();
									}
								}
							}
						}
					}
				}
				
				// A session is opened only when some provider produced content. Otherwise false is
				// returned and no popup appears.
				if (session.Content != null)
				{
					// The popup is anchored to the context's initialization range, which the check
					// above guarantees is not null.
					session.Open(view, dotnetContext.InitializationSnapshotRange.Value);
					return true;
				}
			}
			
			return false;
		}
	}
}

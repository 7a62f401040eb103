using System;

using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution.Implementation {
	/// <summary>
	/// Represents a resolver request.
	/// </summary>
	public class ResolverRequest : IResolverRequest {
		IDotNetContext context;
		Expression expression;

		/// <summary>
		/// Initializes a new instance of the <see cref="ResolverRequest"/> class.
		/// </summary>
		/// <param name="expression">An <see cref="Expression"/> that represents the source code to resolve.</param>
		public ResolverRequest(Expression expression) {
			// Unlike the qualified-name constructors, this one does not check for null, so a
			// request may hold a null Expression.
			this.Expression = expression;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResolverRequest"/> class.
		/// </summary>
		/// <param name="qualifiedName">An <see cref="IQualifiedName"/> that represents the source code to resolve.</param>
		public ResolverRequest(IQualifiedName qualifiedName) {
			// A null name is rejected here because FromQualifiedName would otherwise be called on
			// it.
			if (qualifiedName == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22933));
			this.Expression = Expression.FromQualifiedName(qualifiedName);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResolverRequest"/> class.
		/// </summary>
		/// <param name="qualifiedName">An <see cref="QualifiedName"/> that represents the source code to resolve.</param>
		public ResolverRequest(QualifiedName qualifiedName) {
			// This is the same guard as in the IQualifiedName overload, applied to the concrete
			// QualifiedName type.
			if (qualifiedName == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22933));
			this.Expression = Expression.FromQualifiedName(qualifiedName);
		}

		/// <summary>
		/// Gets or sets the context to resolve against.
		/// </summary>
		/// <value>
		/// The context to resolve against.
		/// </value>
		public IDotNetContext Context {
			// Context is not set by any constructor, so it stays null until a caller assigns it.
			get { return context; }
			set { context = value; }
		}

		/// <summary>
		/// Gets an <see cref="Expression"/> that represents the source code to resolve.
		/// </summary>
		/// <value>
		/// An <see cref="Expression"/> that represents the source code to resolve.
		/// </value>
		public Expression Expression {
			get { return expression; }
			// The Expression is set only by a constructor, so it cannot change after the request
			// is created.
			private set { expression = value; }
		}
	}
}

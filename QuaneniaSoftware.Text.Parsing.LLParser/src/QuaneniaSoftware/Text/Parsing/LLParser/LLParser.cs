using System.Linq.Expressions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents the signature a custom match callback must implement based on an LL(k) parser state.
	/// </summary>
	/// <param name="state">The parser state.</param>
	public delegate void ParserCallback(IParserState state);

	/// <summary>
	/// An interface that defines a condition callback for a match state.
	/// </summary>
	/// <param name="state">The parser state.</param>
	/// <returns><c>true</c> if the state passes the condition; otherwise, <c>false</c>.</returns>
	public delegate bool ParserCanMatchCallback(IParserState state);

	/// <summary>
	/// Represents the signature a custom match error callback must implement based on an LL(k) parser state.
	/// </summary>
	/// <param name="state">The parser state.</param>
	/// <returns>A value indicating a response for an encountered error.</returns>
	public delegate IParserErrorResult ParserErrorCallback(IParserState state);

	/// <summary>
	/// Supports tree construction methods for simple and complex AST nodes where the type is not known until compile time.
	/// </summary>
	public interface ITreeConstructionNode {

		/// <summary>
		/// When implemented in a derived class, creates a complex AST node.
		/// </summary>
		/// <param name="matches">The matches with which to create the node.</param>
		IAstNode CreateNode(IAstNodeMatchCollection matches);

		/// <summary>
		/// Returns whether the tree construction node can be added to a tree construction list.
		/// </summary>
		bool IsList { get; }

		/// <summary>
		/// Gets whether the node is compiled.
		/// </summary>
		bool IsCompiled { get; }

		/// <summary>
		/// Serializes the node to an EBNF string.
		/// </summary>
		/// <returns>An EBNF string representing the node.</returns>
		string ToEbnfString();
	}

	/// <summary>
	/// Supports typed tree construction methods for the main AST node in the parser and complex AST nodes within the grammar where the type is known at compile time.
	/// </summary>
	public interface ITypedTreeConstructionNode<TAstNode> : ITreeConstructionNode where TAstNode : class, IAstNode {

		/// <summary>
		/// Adds the current term to a collection property of the AST node using the specified children for tree construction.
		/// </summary>
		/// <typeparam name="TItem">The item type.</typeparam>
		/// <param name="expression">A simple select expression.</param>
		/// <param name="children">An array of <see cref="ITreeConstructionNode"/> instances defining children to be constructed for each new AST node.</param>
		/// <returns>This typed instance for chaining purposes.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		ITypedTreeConstructionNode<TAstNode> AddToCollectionProperty<TItem>(Expression<Func<TAstNode, ICollection<TItem>>> expression, params ITreeConstructionNode[] children);

		/// <summary>
		/// Appends the current term to the property of the AST node using the specified children for tree construction.
		/// </summary>
		/// <typeparam name="TProperty">The property type.</typeparam>
		/// <param name="expression">A simple select expression.</param>
		/// <param name="children">An array of <see cref="ITreeConstructionNode"/> instances defining children to be constructed for each new AST node.</param>
		/// <returns>This typed instance for chaining purposes.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		ITypedTreeConstructionNode<TAstNode> AppendToProperty<TProperty>(Expression<Func<TAstNode, TProperty>> expression, params ITreeConstructionNode[] children);

		/// <summary>
		/// Sets the item property of the collection property of the AST node using the specified children for tree construction.
		/// </summary>
		/// <typeparam name="TItem">The collection item type.</typeparam>
		/// <typeparam name="TProperty">The collection item property type.</typeparam>
		/// <param name="expression1">A simple collection property selection expression.</param>
		/// <param name="expression2">A simple collection item property selection expression.</param>
		/// <param name="children">An array of <see cref="ITreeConstructionNode"/> instances defining children to be constructed for each new collection item AST node.</param>
		/// <returns>This typed instance for chaining purposes.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		ITypedTreeConstructionNode<TAstNode> SetCollectionItemProperties<TItem, TProperty>(Expression<Func<TAstNode, ICollection<TItem>>> expression1, Expression<Func<TItem, TProperty>> expression2, params ITreeConstructionNode[] children) where TItem : IAstNode, new();

		/// <summary>
		/// Sets the item property of the collection property of the AST node using the specified explicit value to assign to the property.
		/// </summary>
		/// <typeparam name="TItem">The collection item type.</typeparam>
		/// <typeparam name="TProperty">The collection item property type.</typeparam>
		/// <param name="expression1">A simple collection property selection expression.</param>
		/// <param name="expression2">A simple collection item property selection expression.</param>
		/// <param name="explicitValue">The explicit value to assign to the property.</param>
		/// <returns>This typed instance for chaining purposes.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		ITypedTreeConstructionNode<TAstNode> SetCollectionItemProperties<TItem, TProperty>(Expression<Func<TAstNode, ICollection<TItem>>> expression1, Expression<Func<TItem, TProperty>> expression2, object explicitValue) where TItem : IAstNode, new();

		/// <summary>
		/// Sets the property of the AST node using the specified children for tree construction.
		/// </summary>
		/// <typeparam name="TProperty">The property type.</typeparam>
		/// <param name="expression">A simple select expression.</param>
		/// <param name="children">An array of <see cref="ITreeConstructionNode"/> instances defining children to be constructed for this new AST node.</param>
		/// <returns>This typed instance for chaining purposes.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		ITypedTreeConstructionNode<TAstNode> SetProperty<TProperty>(Expression<Func<TAstNode, TProperty>> expression, params ITreeConstructionNode[] children);

		/// <summary>
		/// Sets the property of the AST node using the specified explicit value to assign to the property.
		/// </summary>
		/// <typeparam name="TProperty">The property type.</typeparam>
		/// <param name="expression">A simple select expression.</param>
		/// <param name="explicitValue">The explicit value to assign to the property.</param>
		/// <returns>This typed instance for chaining purposes.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		ITypedTreeConstructionNode<TAstNode> SetProperty<TProperty>(Expression<Func<TAstNode, TProperty>> expression, object explicitValue);
	}
}

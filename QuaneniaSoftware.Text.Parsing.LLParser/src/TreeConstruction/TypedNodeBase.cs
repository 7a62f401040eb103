using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Configuration;

namespace TreeConstruction
{
	/// <summary>
	/// Represents an internal, strongtly typed tree construction node.
	/// </summary>
	/// <typeparam name="TAstNode">The type of the node to create and populate.</typeparam>
	abstract partial class TypedNodeBase<TAstNode> : TreeConstructionNodeBase, ITypedTreeConstructionNode<TAstNode>, IGrammarNode, ITreeConstructionNode where TAstNode : class, IAstNode
	{
		/// <summary>
		/// This list is created on the first added action and stays null until then. Actions keep
		/// the order in which they were added.
		/// </summary>
		private List<ICompilableNode<TAstNode>> propertyList;

		/// <summary>
		/// This re-implements the interface member so that property actions are reported as grammar
		/// nodes as well. Nodes from Children come first, then the property actions. Entries that
		/// are not grammar nodes are skipped.
		/// </summary>
		IEnumerable<IGrammarNode> IGrammarNode.Children
		{
			get
			{
				if (this.Children != null) {
					foreach (ITreeConstructionNode node in this.Children) {
						IGrammarNode grammarNode = node as IGrammarNode;
						if (grammarNode != null)
							yield return grammarNode;
					}
				}
				if (this.propertyList != null) {
					foreach (ICompilableNode<TAstNode> property in this.propertyList) {
						IGrammarNode grammarNode = property as IGrammarNode;
						if (grammarNode != null)
							yield return grammarNode;
					}
				}
			}
		}

		/// <summary>
		/// Adds a property action that adds to an <c>ICollection</c> on this node.
		/// </summary>
		/// <typeparam name="TItem">The collection item type.</typeparam>
		/// <param name="propertyExpression">A lambda expression that obtains the collection property.</param>
		/// <param name="childNodes">An array of child nodes to use when populating the collection.</param>
		/// <returns>The <see cref="TypedNodeBase&lt;TAstNode&gt;"/> instance that the method was called on.</returns>
		public ITypedTreeConstructionNode<TAstNode> AddToCollectionProperty<TItem>(Expression<Func<TAstNode, ICollection<TItem>>> propertyExpression, params ITreeConstructionNode[] childNodes)
		{
			// The list is created lazily, so a node with no actions keeps a null list and
			// Properties returns null.
			if (this.propertyList == null)
				this.propertyList = new List<ICompilableNode<TAstNode>>();
			this.propertyList.Add(new ChildCollectionNode<TAstNode, TItem>(propertyExpression, childNodes));
			// Returning this lets calls be chained when a node is built, for example
			// node.SetProperty(...).AddToCollectionProperty(...).
			return this;
		}

		/// <summary>
		/// Gets the grammar nodes.
		/// </summary>
		public override IEnumerable<ITreeConstructionNode> Children
		{
			get
			{
				// Returns null here, so the Children loop in the grammar-node enumeration yields
				// nothing unless a subclass overrides it.
				return null;
			}
		}

		/// <summary>
		/// Gets the collection of populate actions.
		/// </summary>
		public IEnumerable<ICompilableNode<TAstNode>> Properties
		{
			// This is null, not empty, when no action has been added, so callers must check for
			// null.
			get { return this.propertyList; }
		}

		/// <summary>
		/// Adds a property action that sets an <c>ITypedAstCollection</c> on this node.
		/// </summary>
		/// <typeparam name="TItem">The collection item type.</typeparam>
		/// <typeparam name="TProperty">The type of member to set.</typeparam>
		/// <param name="propertyExpression">A lambda expression that obtains the collection property.</param>
		/// <param name="itemPropertyExpression">A lambda expression that obtains the member to set on the item.</param>
		/// <param name="childNodes">An array of child nodes to use when populating the collection.</param>
		/// <returns>The <see cref="TypedNodeBase&lt;TAstNode&gt;"/> instance that the method was called on.</returns>
		public ITypedTreeConstructionNode<TAstNode> SetCollectionItemProperties<TItem, TProperty>(Expression<Func<TAstNode, ICollection<TItem>>> propertyExpression, Expression<Func<TItem, TProperty>> itemPropertyExpression, params ITreeConstructionNode[] childNodes)
			where TItem : IAstNode, new()
		{
			if (this.propertyList == null)
				this.propertyList = new List<ICompilableNode<TAstNode>>();
			this.propertyList.Add(new CollectionNode<TAstNode, TItem, TProperty>(propertyExpression, itemPropertyExpression, childNodes));
			return this;
		}

		/// <summary>
		/// Adds a property action that sets an <c>ITypedAstCollection</c> on this node.
		/// </summary>
		/// <typeparam name="TItem">The collection item type.</typeparam>
		/// <typeparam name="TProperty">The type of member to set.</typeparam>
		/// <param name="propertyExpression">A lambda expression that obtains the collection property.</param>
		/// <param name="itemPropertyExpression">A lambda expression that obtains the member to set on the item.</param>
		/// <param name="constant">The constant to set.</param>
		/// <returns>The <see cref="TypedNodeBase&lt;TAstNode&gt;"/> instance that the method was called on.</returns>
		public ITypedTreeConstructionNode<TAstNode> SetCollectionItemProperties<TItem, TProperty>(Expression<Func<TAstNode, ICollection<TItem>>> propertyExpression, Expression<Func<TItem, TProperty>> itemPropertyExpression, object constant)
			where TItem : IAstNode, new()
		{
			if (this.propertyList == null)
				this.propertyList = new List<ICompilableNode<TAstNode>>();
			this.propertyList.Add(new CollectionPropertyNode<TAstNode, TItem, TProperty>(propertyExpression, itemPropertyExpression, constant));
			return this;
		}

		/// <summary>
		/// Adds a property action that sets a member on this node.
		/// </summary>
		/// <typeparam name="TProperty">The type of member to set.</typeparam>
		/// <param name="propertyExpression">A lambda expression that obtains the member to set.</param>
		/// <param name="childNodes">An array of child nodes to use when populating the member.</param>
		/// <returns>The <see cref="TypedNodeBase&lt;TAstNode&gt;"/> instance that the method was called on.</returns>
		public ITypedTreeConstructionNode<TAstNode> SetProperty<TProperty>(Expression<Func<TAstNode, TProperty>> propertyExpression, params ITreeConstructionNode[] childNodes)
		{
			if (this.propertyList == null)
				this.propertyList = new List<ICompilableNode<TAstNode>>();
			// Each call adds one more action. Adding the same member twice keeps both actions, and
			// both run in the order they were added.
			this.propertyList.Add(new PropertyBinder<TAstNode, TProperty>(propertyExpression, childNodes));
			return this;
		}

		/// <summary>
		/// Adds a property action that sets a member on this node.
		/// </summary>
		/// <typeparam name="TProperty">The type of member to set.</typeparam>
		/// <param name="propertyExpression">A lambda expression that obtains the member to set.</param>
		/// <param name="constant">The constant to set.</param>
		/// <returns>The <see cref="TypedNodeBase&lt;TAstNode&gt;"/> instance that the method was called on.</returns>
		public ITypedTreeConstructionNode<TAstNode> SetProperty<TProperty>(Expression<Func<TAstNode, TProperty>> propertyExpression, object constant)
		{
			if (this.propertyList == null)
				this.propertyList = new List<ICompilableNode<TAstNode>>();
			// The constant is stored with the action and is not taken from the matches.
			this.propertyList.Add(new PropertyAssignNode<TAstNode, TProperty>(propertyExpression, constant));
			return this;
		}

		/// <summary>
		/// Initializes a new instance of the TypedNodeBase class.
		/// </summary>
		protected TypedNodeBase()
		{
		}
	}
}

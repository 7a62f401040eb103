using System;
using QuaneniaSoftware.Text.Parsing;
using System.Linq.Expressions;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System.Text;

namespace TreeConstruction {
	/// <summary>
	/// Applies the child rules to every item already present in a collection property of the
	/// matched node, through a binder on one property of each item.
	/// </summary>
	internal class CollectionNode<T1, T2, T3> : GrammarNodeBase<T1> where T1 : IAstNode where T2 : IAstNode, new() {
		private Func<T1, ICollection<T2>> collectionFunction;
		private PropertyBinder<T2, T3> assignOffsetsNode;
		private string memberName = "???";

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CollectionNode{T1, T2, T3} class.
		/// </summary>
		/// <param name="expression1">An expression pointing to the property. Example: "ast => ast.Attributes".</param>
		/// <param name="expression2">An expression pointing to the property. Example: "ast => ast.NameRange".</param>
		/// <param name="children">An array of <see cref="ITreeConstructionNode"/> instances that define the expected children.</param>
		public CollectionNode(Expression<Func<T1, ICollection<T2>>> expression1, Expression<Func<T2, T3>> expression2, params ITreeConstructionNode[] children)
			: base() {
			#region Validate Input

			if (expression1 == null)
				throw new ArgumentNullException("expression1");

			#endregion

			// Compiled once so each parse calls a delegate rather than evaluating the expression
			// tree.
			this.collectionFunction = expression1.Compile();

			// Offset adjustment is turned off for the per-item binder, so binding one item does
			// not change the offsets.
			this.assignOffsetsNode = new PropertyBinder<T2, T3>(expression2, children) { CanAdjustOffsets = false };
			
			var memberExpression = expression1.Body as MemberExpression;
			// Only the collection's name is taken here; the item property name comes from the
			// binder.
			if ((memberExpression != null) && (memberExpression.Member != null) && (!string.IsNullOrEmpty(memberExpression.Member.Name)))
				this.memberName = memberExpression.Member.Name;
		}

		#endregion

		#region Children

		/// <summary>
		/// Gets an enumeration of valid child tree construction nodes.
		/// </summary>
		public override IEnumerable<ITreeConstructionNode> Children {
			get {
				PropertyBinder<T2, T3> node = this.assignOffsetsNode;
				return node.Children;
			}
		}

		#endregion

		#region ToEbnfString

		/// <summary>
		/// Returns a string that represents this node using EBNF.
		/// </summary>
		/// <returns>A string that represents this node using EBNF.</returns>
		public override string ToEbnfString() {
			StringBuilder result = new StringBuilder();
			result.Append("{@");

			IEnumerable<ITreeConstructionNode> children = this.Children;
			// With no children the output is "{@ : Name.Member}", with nothing between "@" and the
			// colon.
			if (children != null) {
				bool isFirst = true;
				
				CollectionNode<T1, T2, T3> parent = this;
				// Children are joined with single spaces, and a null entry adds nothing but still
				// counts for the separator, so the output can hold two spaces in a row.
				foreach (ITreeConstructionNode child in parent.Children) {
					if (isFirst)
						isFirst = false;
					else
						result.Append(" ");
					
					if (child != null)
						result.Append(child.ToEbnfString());
				}
			}

			result.Append(" : ");
			result.Append(this.memberName);
			result.Append(".");
			result.Append(this.assignOffsetsNode.MemberName);
			result.Append("}");

			return result.ToString();
		}

		#endregion

		#region __nd1bcdeacc49f8a09eef56ce1

		public override void ConstructNode(T1 ast, IAstNodeMatchCollection matches) {
			IEnumerable<ITreeConstructionNode> children = this.Children;
			// With no child rules the collection is never read, so the collection getter is not
			// called.
			if (children != null) {
				ICollection<T2> collection = collectionFunction(ast);

				// A null or empty collection leaves the node untouched; items are visited in the
				// collection's own order, all with the same matches.
				if (collection != null) {
					foreach (T2 item in collection)
						this.assignOffsetsNode.ConstructNode(item, matches);
				}
			}
		}

		#endregion
	}
}

using System.Collections.Generic;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Localization;

namespace TreeConstruction
{
	/// <summary>
	/// Provides methods for constructing inline children nodes.
	/// </summary>
	/// <typeparam name="T0">The type of node created by the current node.</typeparam>
	/// <typeparam name="T1">The type of child nodes.</typeparam>
	internal class PropertyBindingNode<T0, T1> : TypedNodeBase<T0> where T0 : class, IAstNode where T1 : class, T0
	{
		// Properties
		private ITreeConstructionNode ChildNode;
		
		private System.Func<T1, T1, bool> SameParentCondition;
		private System.Func<T1, T0> LeftPropGetter;
		private System.Action<T1, T0> LeftPropSetter;
		private System.Func<T1, T0> RightPropGetter;
		private System.Action<T1, T0> RightPropSetter;
		/// <summary>
		/// Both names start from the same fallback and are replaced only when the expression names
		/// a member, so error messages still have a name to show.
		/// </summary>
		private string LeftPropName = ResourceStore.LoadString(1815);
		private string RightPropName = ResourceStore.LoadString(1815);


		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyBindingNode&lt;T0, T1&gt;"/> class.
		/// </summary>
		/// <param name="childNode">The child node.</param>
		/// <param name="leftPropExpression">The left property expression.</param>
		/// <param name="rightPropExpression">The right property expression.</param>
		/// <param name="condition">An optional condition for whether two nodes are in the same parent.  If not provided, all adjacent nodes are in the same parent.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="childNode" /> is <c>null</c>.
		/// <para>-or-</para>
		/// <paramref name="leftPropExpression" /> is <c>null</c>.
		/// <para>-or-</para>
		/// <paramref name="rightPropExpression" /> is <c>null</c>.
		/// </exception>
		public PropertyBindingNode(ITreeConstructionNode childNode, System.Linq.Expressions.Expression<System.Func<T1, T0>> leftPropExpression, System.Linq.Expressions.Expression<System.Func<T1, T0>> rightPropExpression, System.Func<T1, T1, bool> condition)
		{
			// Validate parameters
			if (childNode == null)
				throw new System.ArgumentNullException(ResourceStore.LoadString(1820));
			if (leftPropExpression == null)
				throw new System.ArgumentNullException(ResourceStore.LoadString(1833));
			if (rightPropExpression == null)
				throw new System.ArgumentNullException(ResourceStore.LoadString(1858));

			this.ChildNode = childNode;
			this.SameParentCondition = condition;
			
			{
				// Only a plain member access such as x => x.Left is accepted; any other body, or a
				// member that is not a property with both a public getter and setter, throws with
				// the left parameter's name.
				System.Linq.Expressions.MemberExpression memberExpr = leftPropExpression.Body as System.Linq.Expressions.MemberExpression;
				if ((memberExpr != null) &&
					(memberExpr.Member != null))
				{
					if (!string.IsNullOrEmpty(memberExpr.Member.Name))
						this.LeftPropName = memberExpr.Member.Name;
					System.Reflection.PropertyInfo propertyInfo = memberExpr.Member as System.Reflection.PropertyInfo;
					if (propertyInfo != null)
					{
						System.Reflection.MethodInfo getMethod = propertyInfo.GetGetMethod();
						if (getMethod != null)
							this.LeftPropGetter = (System.Func<T1, T0>)DelegateConverter.CastDelegate(getMethod, typeof(System.Func<T1, T0>));
						else
							throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionNoGetMethod, typeof(T1).Name, propertyInfo.Name), ResourceStore.LoadString(1833));
						System.Reflection.MethodInfo setMethod = propertyInfo.GetSetMethod();
						if (setMethod != null)
							this.LeftPropSetter = (System.Action<T1, T0>)DelegateConverter.CastDelegate(setMethod, typeof(System.Action<T1, T0>));
						else
							throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionNoSetMethod, typeof(T1).Name, propertyInfo.Name), ResourceStore.LoadString(1833));
					}
					else
						throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionNotProperty, typeof(T1).Name, this.LeftPropName), ResourceStore.LoadString(1833));
				}
				else
					throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionInvalid, typeof(T1).Name), ResourceStore.LoadString(1833));
			}

			{
				// Same rules as the left expression, but failures report the right parameter's
				// name.
				System.Linq.Expressions.MemberExpression memberExpr = rightPropExpression.Body as System.Linq.Expressions.MemberExpression;
				if ((memberExpr != null) &&
					(memberExpr.Member != null))
				{
					if (!string.IsNullOrEmpty(memberExpr.Member.Name))
						this.RightPropName = memberExpr.Member.Name;
					System.Reflection.PropertyInfo propertyInfo = memberExpr.Member as System.Reflection.PropertyInfo;
					if (propertyInfo != null)
					{
						System.Reflection.MethodInfo getMethod = propertyInfo.GetGetMethod();
						if (getMethod != null)
							this.RightPropGetter = (System.Func<T1, T0>)DelegateConverter.CastDelegate(getMethod, typeof(System.Func<T1, T0>));
						else
							throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionNoGetMethod, typeof(T1).Name, propertyInfo.Name), ResourceStore.LoadString(1858));
						System.Reflection.MethodInfo setMethod = propertyInfo.GetSetMethod();
						if (setMethod != null)
							this.RightPropSetter = (System.Action<T1, T0>)DelegateConverter.CastDelegate(setMethod, typeof(System.Action<T1, T0>));
						else
							throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionNoSetMethod, typeof(T1).Name, propertyInfo.Name), ResourceStore.LoadString(1858));
					}
					else
						throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionNotProperty, typeof(T1).Name, this.RightPropName), ResourceStore.LoadString(1858));
				}
				else
					throw new System.ArgumentException(SR.GetString(SRName.ExPropertyExpressionInvalid, typeof(T1).Name), ResourceStore.LoadString(1858));
			}
		}

		/// <summary>
		/// Yields a link only when the right property of a T1 holds another T1 that passes the
		/// optional same-parent test; any other case ends the chain with null.
		/// </summary>
		private Link GetNextInChain(IAstNode node)
		{
			T1 actualNode = node as T1;
			if (actualNode != null)
			{
				if (this.RightPropGetter != null)
				{
					T0 propVal = this.RightPropGetter(actualNode);
					T1 typedParent = propVal as T1;
					if (typedParent != null)
					{
						if ((this.SameParentCondition == null) || this.SameParentCondition(actualNode, typedParent))
						{
							Link result = new Link();
							result.right = typedParent;
							result.left = actualNode;
							return result;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Walks the chain through the right property, building the list in the order links are
		/// reached. In the first pass each left node takes its right neighbour's left
		/// property and its end offset. In the second pass each right node's left property points
		/// to the previous result. The last link's right node becomes the root.
		/// </summary>
		private IAstNode JoinChain(IAstNode node)
		{
			List<Link> chainList = new List<Link>();
			Link chain = this.GetNextInChain(node);
			if (chain != null)
			{
				chainList.Add(chain);
				this.SetRightPropValue(chain);
				// The walk continues from each link's right node.
				chain = this.GetNextInChain(chain.right);
				while (chain != null)
				{
					// Appending keeps the order of discovery, so the second pass
					// starts from the link found first.
					chainList.Add(chain);
					this.SetRightPropValue(chain);
					chain = this.GetNextInChain(chain.right);
				}
				chain = chainList[0];
				T1 left = chain.left;
				// The last link is handled after the loop so that chainList[0] is never read on an
				// empty list.
				while (chainList.Count > 1)
				{
					this.SetLeftPropValue(chain, left);
					left = chain.right;
					chainList.RemoveAt(0);
					chain = chainList[0];
				}
				this.SetLeftPropValue(chain, left);
				return chain.right;
			}
			// A node with no qualifying right neighbour comes back unchanged.
			return node;
		}

		/// <summary>
		/// A null value falls back to the link's own left node, so the left property is never left
		/// unset by this method.
		/// </summary>
		private void SetLeftPropValue(Link chain, T0 value)
		{
			if (value == null)
				value = chain.left;

			this.LeftPropSetter(chain.right, value);
			
			// The start offset is widened to the new left child, which keeps the parent's span
			// covering everything under it.
			if (value != null)
				chain.right.StartOffset = value.StartOffset;
		}

		/// <summary>
		/// The read must happen before the write: the left node takes over the right node's current
		/// left child. With a non-null child, the left node's end offset moves to that child's end.
		/// </summary>
		private void SetRightPropValue(Link chain)
		{
			T0 leftPropValue = this.LeftPropGetter(chain.right);
			
			this.RightPropSetter(chain.left, leftPropValue);
			
			if (leftPropValue != null)
				chain.left.EndOffset = leftPropValue.EndOffset;
		}

		#region TypedNodeBase<T0> Members

		/// <summary>
		/// Creates a node whose value, properties, and children are determined by the specified <see cref="IAstNodeMatchCollection" />.
		/// </summary>
		/// <param name="matches">The <see cref="IAstNodeMatchCollection" /> to use as the basis for evaluation and node construction.</param>
		/// <returns>
		/// An <see cref="IAstNode" />.
		/// </returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches)
		{
			IAstNode result = this.ChildNode.CreateNode(matches);
			
			// Regrouping needs all four accessors. A null child result is passed through as is.
			if ((result != null) &&
				(this.LeftPropGetter != null) &&
				(this.LeftPropSetter != null) &&
				(this.RightPropGetter != null) &&
				(this.RightPropSetter != null))
					result = this.JoinChain(result);
				
			return result;
		}


		/// <summary>
		/// Converts the node to an EBNF-like string.
		/// </summary>
		/// <returns>An EBNF-like string.</returns>
		public override string ToEbnfString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			
			result.Append(ResourceStore.LoadString(1887));
			
			result.Append(this.ChildNode.ToEbnfString());
			
			result.Append(ResourceStore.LoadString(1800));
			
			return result.ToString();
		}

		#endregion

		#region Link Class

		/// <summary>
		/// Pairs two neighbouring T1 nodes; left and right name each node's place in the pair, not
		/// the properties.
		/// </summary>
		private class Link
		{
			public T1 right;
			public T1 left;
		}

		#endregion
		
	}
}

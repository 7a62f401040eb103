using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Configuration;
using Localization;

namespace TreeConstruction
{
	/// <summary>
	/// Provides methods for returning the single node with a particular label from a set of matches.
	/// </summary>
	internal class PropertyGroupNode<T0> : TypedNodeBase<T0> where T0 : class, IAstNode
	{
		// Properties
		private string label;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGroupNode&lt;T0&gt;" /> class.
		/// </summary>
		/// <param name="label">The label of the match.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="label" /> is <c>null</c> or empty.
		/// </exception>
		public PropertyGroupNode(string label)
		{
			if (string.IsNullOrEmpty(label))
				throw new System.ArgumentNullException(ResourceStore.LoadString(1921));
			
			this.label = label;
		}

		/// <summary>
		/// Creates a node whose value, properties, and children are determined by the specified <see cref="IAstNodeMatchCollection" />.
		/// </summary>
		/// <param name="matches">The <see cref="IAstNodeMatchCollection" /> to use as the basis for evaluation and node construction.</param>
		/// <returns>
		/// An <see cref="IAstNode" />.
		/// </returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches)
		{
			if (matches != null)
			{
				foreach (IAstNodeMatch match in matches)
				{
					if (match.Label == this.label)
					{
						// Properties are applied only when the matched node is a T0.
						T0 innerNode = match.Node as T0;
						if (innerNode != null)
						{
							if (this.Properties != null)
							{
								foreach (ICompilableNode<T0> currProp in this.Properties)
								{
									if (currProp != null)
										currProp.ConstructNode(innerNode, matches);
								}
							}
						}
			
						// The matched node is returned even when it is not a T0 and no properties
						// were set. Only the first match with this label is used.
						return match.Node;
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Converts the node to an EBNF-like string.
		/// </summary>
		/// <returns>An EBNF-like string.</returns>
		public override string ToEbnfString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			
			result.Append(label);
			
			if (this.Properties != null)
			{
				foreach (ICompilableNode<T0> currProp in this.Properties)
				{
					if (currProp != null)
						result.Append(currProp.ToEbnfString());
				}
			}
			
			return result.ToString();
		}

	}
}

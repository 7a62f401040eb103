using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System.Linq.Expressions;
using QuaneniaSoftware.Products.Text.LLParser;
using System.Text;
using System.Collections.Generic;

namespace TreeConstruction {
	/// <summary>
	/// Assigns one fixed value, chosen at construction, to a settable property of the matched node;
	/// it has no child rules of its own.
	/// </summary>
	internal class PropertyAssignNode<T1, T2> : GrammarNodeBase<T1> where T1 : IAstNode {
		private Action<T1, T2> setValue;
		private T2 value;
		private string memberName = "???";

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the PropertyAssignNode{T1, T2} class.
		/// </summary>
		/// <param name="expression">An expression pointing to the property. Example: "ast => ast.Attributes".</param>
		/// <param name="explicitValue">The value to assign.</param>
		public PropertyAssignNode(Expression<Func<T1, T2>> expression, object explicitValue) {
			#region Validate Input

			if (expression == null)
				throw new ArgumentNullException("expression");

			#endregion

			var memberExpression = expression.Body as MemberExpression;
			// The name is kept for EBNF output only, and "???" stays when the body is not a plain
			// member access.
			if ((memberExpression != null) && (memberExpression.Member != null) && (!string.IsNullOrEmpty(memberExpression.Member.Name)))
				this.memberName = memberExpression.Member.Name;

			#region Validate Type

			if ((memberExpression != null) && (memberExpression.Member != null)) {
				var propertyInfo = memberExpression.Member as System.Reflection.PropertyInfo;
				if (propertyInfo != null) {
					var setMethodInfo = propertyInfo.GetSetMethod();
					if (setMethodInfo != null) {
						// An open-instance delegate over the setter, so each call passes the
						// target node as the first argument.
						setValue = (Action<T1, T2>)Delegate.CreateDelegate(typeof(Action<T1, T2>), setMethodInfo);
						
						try {
							// The cast happens once here, so a value of the wrong type fails at
							// grammar build time rather than during a parse.
							value = (T2)explicitValue;
						}
						catch (InvalidCastException) {
							throw new ArgumentException(SR.GetString(SRName.ArgumentException_TypeMismatchBetweenProperyAndValue, typeof(T1).Name, propertyInfo.Name, typeof(T2).Name, explicitValue), "explicitValue");
						}
					}
					else
						throw new ArgumentException(SR.GetString(SRName.ArgumentException_SetMethodMissing, typeof(T1).Name, propertyInfo.Name), "expression");
				}
				else
					throw new ArgumentException(SR.GetString(SRName.ArgumentException_MemberIsNotPropertyInfo, typeof(T1).Name, this.memberName), "expression");
			}
			else
				throw new ArgumentException(SR.GetString(SRName.ArgumentException_UnrecognizedExpressionType, typeof(T1).Name), "expression");

			#endregion
		}

		#endregion

		#region Children

		/// <summary>
		/// Gets an enumeration of valid child tree construction nodes.
		/// </summary>
		public override IEnumerable<ITreeConstructionNode> Children {
			// Null rather than an empty sequence; callers must check for null before enumerating.
			get { return null; }
		}

		#endregion

		#region MemberName

		/// <summary>
		/// Gets the name of the member used in the assignment operation.
		/// </summary>
		public string MemberName {
			get { return this.memberName; }
		}

		#endregion

		#region ToEbnfString

		/// <summary>
		/// Returns a string that represents this node using EBNF.
		/// </summary>
		/// <returns>A string that represents this node using EBNF.</returns>
		public override string ToEbnfString() {
			StringBuilder result = new StringBuilder();
			// Renders as "{@Name}", for example "{@IsOptional}" for a property named IsOptional.
			result.Append("{@");
			result.Append(this.memberName);
			result.Append("}");

			return result.ToString();
		}

		#endregion

		#region __nd1bcdeacc49f8a09eef56ce1

		public override void ConstructNode(T1 ast, IAstNodeMatchCollection matches) {
			// Only null if construction threw, since every other path sets the delegate or throws.
			if (setValue != null)
				setValue(ast, value);
		}

		#endregion
	}
}

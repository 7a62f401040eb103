/*
 * Binds a property of a target AST node to values built from child tree-construction nodes. The
 * constructor takes a property-access lambda, turns the property's public setter into a delegate,
 * and picks one value applier by the property type: string, int, bool, enum (flags or not) or AST
 * node. ConstructNode runs that applier. It calls CreateNode on children against the match
 * collection, may widen the target's offsets to cover them, merges their values by a per-type
 * rule, and calls the setter only when a value came out. Defining CODE_ANALYSIS keeps the
 * SuppressMessage attribute, which the compiler otherwise drops.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Products.Text.LLParser;
using System.Linq.Expressions;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace TreeConstruction
{
	/// <summary>
	/// The grammar node that assigns one property of ExpressionContainer; SettingValueType must be
	/// that property's type.
	/// </summary>
	internal class PropertyBinder<ExpressionContainer, SettingValueType> : GrammarNodeBase<ExpressionContainer>
	where ExpressionContainer : QuaneniaSoftware.Text.Parsing.IAstNode
	{
		/// <summary>
		/// Signature shared by the five Set*Value methods, so the constructor can store whichever
		/// one fits the property type.
		/// </summary>
		private delegate void MatchApplier(ExpressionContainer targetAstNode, QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatchCollection matches);

		/// <summary>
		/// When true, every applier lowers the target's StartOffset to the smallest child start and
		/// raises its EndOffset to the largest child end it visits.
		/// </summary>
		private bool adjustOffsets = true;
		private IEnumerable<ITreeConstructionNode> children;
		/// <summary>
		/// Replaced by the bound member's name; used by ToEbnfString and in constructor error
		/// messages.
		/// </summary>
		private string memberName = "Value";
		/// <summary>
		/// Chosen once in the constructor and invoked by ConstructNode for every node built.
		/// </summary>
		private MatchApplier setFunction;
		/// <summary>
		/// Open-instance delegate over the property's setter: the first argument is the node to
		/// assign.
		/// </summary>
		private Action<ExpressionContainer, SettingValueType> setMethod;

		public bool CanAdjustOffsets
		{
			get
			{
				return adjustOffsets;
			}
			set
			{
				adjustOffsets = value;
			}
		}

		/// <summary>
		/// Throws ArgumentException unless the lambda's body is a plain member access to a property
		/// with a public setter whose type the appliers support.
		/// </summary>
		public PropertyBinder(Expression<Func<ExpressionContainer, SettingValueType>> expression, params ITreeConstructionNode[] children)
		{
			if (expression == null)
				throw new ArgumentNullException("expression");

			this.children = children;

			// Only a direct member access such as n => n.Name passes; a body wrapped in a
			// conversion is not a MemberExpression and is rejected below.
			MemberExpression memberExpression = expression.Body as MemberExpression;
			if ((memberExpression != null) && (memberExpression.Member != null) && (!string.IsNullOrEmpty(memberExpression.Member.Name)))
				memberName = memberExpression.Member.Name;

			if ((memberExpression != null) && (memberExpression.Member != null))
			{
				PropertyInfo propertyInfo = memberExpression.Member as PropertyInfo;
				if (propertyInfo != null)
				{
					// GetSetMethod() without arguments returns only a public setter, so a property
					// with a private or missing set accessor ends in the ArgumentException.
					MethodInfo methodInfo = propertyInfo.GetSetMethod();
					if (methodInfo != null)
						setMethod = (Action<ExpressionContainer, SettingValueType>)Delegate.CreateDelegate(typeof(Action<ExpressionContainer, SettingValueType>), methodInfo);
					else
						throw new ArgumentException(SR.GetString(SRName.CannotFindSetPropertyMethodFormat, typeof(ExpressionContainer).Name, propertyInfo.Name), "expression");
				}
				else
					throw new ArgumentException(SR.GetString(SRName.CannotFindPropertyFormat, typeof(ExpressionContainer).Name, memberName), "expression");
			}
			else
				throw new ArgumentException(SR.GetString(SRName.UnexpectedExpressionBodyFormat, typeof(ExpressionContainer).Name), "expression");

			// Determine the value to a get (this is a little ugly because we restrict it to string, int, bool, enumerators, or nodes)
			if (typeof(SettingValueType) == typeof(string))
				setFunction = new MatchApplier(SetStringValue);
			else if (typeof(SettingValueType) == typeof(int))
				setFunction = new MatchApplier(SetIntValue);
			else if (typeof(SettingValueType) == typeof(bool))
				setFunction = new MatchApplier(SetBoolValue);
			else if (typeof(SettingValueType).IsSubclassOf(typeof(Enum)))
			{
				// Determine if it has a FlagsAttribute
				object[] flagAttributeArray = typeof(SettingValueType).GetCustomAttributes(typeof(FlagsAttribute), false);
				bool hasFlags;
				if (flagAttributeArray.Length > 0)
					hasFlags = true;
				else
					hasFlags = false;

				if (hasFlags)
					setFunction = new MatchApplier(SetFlagsEnumValue);
				else
					setFunction = new MatchApplier(SetEnumValue);
			}
			else if (typeof(IAstNode).IsAssignableFrom(typeof(SettingValueType)))
				setFunction = new MatchApplier(SetAstNodeValue);

			// Types outside the five handled kinds, for example long or double, leave setFunction
			// null and fail here, at construction rather than during parsing.
			if (setFunction == null)
				throw new ArgumentException(SR.GetString(SRName.CannotDetermineTargetPropertyTypeFormat, typeof(ExpressionContainer).Name, memberName, typeof(SettingValueType).FullName), "expression");
		}

		private void SetAstNodeValue(ExpressionContainer targetAstNode, IAstNodeMatchCollection matches)
		{
			// Takes the first child that yields a usable node; children after it are never
			// created, so they neither widen offsets nor contribute.
			IAstNode astNodeValue = null;
			foreach (ITreeConstructionNode child in children)
			{
				IAstNode childNode = child.CreateNode(matches);
				if (childNode != null)
				{
					if (adjustOffsets)
					{
						if (childNode.StartOffset != null)
						{
							// Example: target spanning 10..20 and a child spanning 5..15 leaves
							// the target at 5..20; a null target offset is simply taken from the
							// child.
							if ((targetAstNode.StartOffset == null) || (childNode.StartOffset.Value < targetAstNode.StartOffset.Value))
								targetAstNode.StartOffset = childNode.StartOffset;
						}

						if (childNode.EndOffset != null)
						{
							if ((targetAstNode.EndOffset == null) || (childNode.EndOffset.Value > targetAstNode.EndOffset.Value))
								targetAstNode.EndOffset = childNode.EndOffset;
						}
					}

					// A list child contributes only its first element; an empty list, or a null
					// first element, moves on to the next child.
					if (child.IsList)
					{
						// Restrict get value to the first element in the node child list
						if (!childNode.HasChildren)
							continue;
						foreach (IAstNode listChildNode in childNode.Children)
						{
							astNodeValue = listChildNode;
							break;
						}
						if (astNodeValue == null)
							continue;
					}
					else
						astNodeValue = childNode;

					break;
				}
			}

			if (astNodeValue != null)
				setMethod((ExpressionContainer)targetAstNode, (SettingValueType)(object)astNodeValue);
		}

		private void SetBoolValue(ExpressionContainer targetAstNode, IAstNodeMatchCollection matches)
		{
			// Creates every child and parses each value; once any value parses as true the result
			// stays true, so the outcome is the logical OR of the parsed values.
			bool? boolValue = null;
			foreach (ITreeConstructionNode child in children)
			{
				IAstNode childNode = child.CreateNode(matches);
				if (childNode != null)
				{
					if (adjustOffsets)
					{
						if (childNode.StartOffset != null)
						{
							if ((targetAstNode.StartOffset == null) || (childNode.StartOffset.Value < targetAstNode.StartOffset.Value))
								targetAstNode.StartOffset = childNode.StartOffset;
						}

						if (childNode.EndOffset != null)
						{
							if ((targetAstNode.EndOffset == null) || (childNode.EndOffset.Value > targetAstNode.EndOffset.Value))
								targetAstNode.EndOffset = childNode.EndOffset;
						}
					}

					if (child.IsList)
					{
						if (childNode.HasChildren)
						{
							foreach (IAstNode listChildNode in childNode.Children)
							{
								if ((listChildNode != null) && (listChildNode.Value != null))
								{
									bool boolParseValue;
									// bool.TryParse ignores case and surrounding whitespace;
									// values such as "yes" or "1" fail and are skipped without
									// error.
									if (bool.TryParse(listChildNode.Value, out boolParseValue))
									{
										if (boolValue != null)
										{
											if (boolParseValue)
												boolValue = boolParseValue;
										}
										else
											boolValue = boolParseValue;
									}
								}
							}
						}
					}
					else
					{
						bool boolParseValue;
						// bool.TryParse returns false for a null Value, so a non-list child
						// without text is skipped.
						if (bool.TryParse(childNode.Value, out boolParseValue))
						{
							if (boolValue != null)
							{
								if (boolParseValue)
									boolValue = boolParseValue;
							}
							else
								boolValue = boolParseValue;
						}
					}
				}
			}

			// With no parseable value among the children, the property keeps whatever it held
			// before.
			if (boolValue != null)
				setMethod(targetAstNode, (SettingValueType)(object)boolValue.Value);
		}

		private void SetEnumValue(ExpressionContainer targetAstNode, IAstNodeMatchCollection matches)
		{
			// First defined enum name wins; the value is carried as an int and converted back to
			// SettingValueType before the setter call.
			int? enumValue = null;
			foreach (ITreeConstructionNode child in children)
			{
				IAstNode childNode = child.CreateNode(matches);
				if (childNode != null)
				{
					if (adjustOffsets)
					{
						if (childNode.StartOffset != null)
						{
							if ((targetAstNode.StartOffset == null) || (childNode.StartOffset.Value < targetAstNode.StartOffset.Value))
								targetAstNode.StartOffset = childNode.StartOffset;
						}

						if (childNode.EndOffset != null)
						{
							if ((targetAstNode.EndOffset == null) || (childNode.EndOffset.Value > targetAstNode.EndOffset.Value))
								targetAstNode.EndOffset = childNode.EndOffset;
						}
					}

					if (child.IsList)
					{
						// Restrict get value to the first element in the node child list
						if (!childNode.HasChildren)
							continue;
						foreach (IAstNode listChildNode in childNode.Children)
						{
							// Enum.IsDefined with a string compares names case-sensitively and
							// does not accept numeric text, so only exact member names get
							// through, even though Parse below ignores case.
							if ((listChildNode != null) && (listChildNode.Value != null) && Enum.IsDefined(typeof(SettingValueType), listChildNode.Value))
							{
								enumValue = (int)Enum.Parse(typeof(SettingValueType), listChildNode.Value, true);
								break;
							}
						}
						// No defined name among this list's elements, so the next child is tried.
						if (enumValue == null)
							continue;
						break;
					}
					else if ((childNode.Value != null) && Enum.IsDefined(typeof(SettingValueType), childNode.Value))
					{
						enumValue = (int)Enum.Parse(typeof(SettingValueType), childNode.Value, true);
						break;
					}
				}
			}

			if (enumValue != null)
				setMethod((ExpressionContainer)targetAstNode, (SettingValueType)(object)enumValue.Value);
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void SetFlagsEnumValue(ExpressionContainer targetAstNode, IAstNodeMatchCollection matches)
		{
			// Unlike SetEnumValue, every child is created and every defined name is ORed in; with
			// A = 1 and B = 4, children "A" and "B" give 5.
			int? enumValue = null;
			foreach (ITreeConstructionNode child in children)
			{
				IAstNode childNode = child.CreateNode(matches);
				if (childNode != null)
				{
					if (adjustOffsets)
					{
						if (childNode.StartOffset != null)
						{
							if ((targetAstNode.StartOffset == null) || (childNode.StartOffset.Value < targetAstNode.StartOffset.Value))
								targetAstNode.StartOffset = childNode.StartOffset;
						}

						if (childNode.EndOffset != null)
						{
							if ((targetAstNode.EndOffset == null) || (childNode.EndOffset.Value > targetAstNode.EndOffset.Value))
								targetAstNode.EndOffset = childNode.EndOffset;
						}
					}

					if (child.IsList)
					{
						if (childNode.HasChildren)
						{
							foreach (IAstNode listChildNode in childNode.Children)
							{
								// A comma-joined text such as "A, B" is not a single defined name,
								// so each flag has to arrive as its own value.
								if ((listChildNode != null) && (listChildNode.Value != null) && Enum.IsDefined(typeof(SettingValueType), listChildNode.Value))
								{
									int enumParseValue = (int)Enum.Parse(typeof(SettingValueType), listChildNode.Value, true);
									if (enumValue != null)
										enumValue = enumValue | enumParseValue;
									else
										enumValue = enumParseValue;
								}
							}
						}
					}
					else if ((childNode.Value != null) && Enum.IsDefined(typeof(SettingValueType), childNode.Value))
					{
						int enumParseValue = (int)Enum.Parse(typeof(SettingValueType), childNode.Value, true);
						if (enumValue != null)
							enumValue = enumValue | enumParseValue;
						else
							enumValue = enumParseValue;
					}
				}
			}

			if (enumValue != null)
				setMethod(targetAstNode, (SettingValueType)(object)enumValue.Value);
		}

		private void SetIntValue(ExpressionContainer targetAstNode, IAstNodeMatchCollection matches)
		{
			// Sums every value int.TryParse accepts across all children and list elements;
			// children "2" and "3" give 5, unparseable text is ignored.
			int? intValue = null;
			foreach (ITreeConstructionNode child in children)
			{
				IAstNode childNode = child.CreateNode(matches);
				if (childNode != null)
				{
					if (adjustOffsets)
					{
						if (childNode.StartOffset != null)
						{
							if ((targetAstNode.StartOffset == null) || (childNode.StartOffset.Value < targetAstNode.StartOffset.Value))
								targetAstNode.StartOffset = childNode.StartOffset;
						}

						if (childNode.EndOffset != null)
						{
							if ((targetAstNode.EndOffset == null) || (childNode.EndOffset.Value > targetAstNode.EndOffset.Value))
								targetAstNode.EndOffset = childNode.EndOffset;
						}
					}

					if (child.IsList)
					{
						if (childNode.HasChildren)
						{
							foreach (IAstNode listChildNode in childNode.Children)
							{
								if ((listChildNode != null) && (listChildNode.Value != null))
								{
									int intParseValue;
									// int.TryParse uses the current culture and rejects null,
									// empty or non-numeric text.
									if (int.TryParse(listChildNode.Value, out intParseValue))
									{
										if (intValue != null)
											intValue = intValue + intParseValue;
										else
											intValue = intParseValue;
									}
								}
							}
						}
					}
					else
					{
						int intParseValue;
						if (int.TryParse(childNode.Value, out intParseValue))
						{
							if (intValue != null)
								intValue = intValue + intParseValue;
							else
								intValue = intParseValue;
						}
					}
				}
			}

			if (intValue != null)
				setMethod(targetAstNode, (SettingValueType)(object)intValue.Value);
		}

		private void SetStringValue(ExpressionContainer targetAstNode, IAstNodeMatchCollection matches)
		{
			// Concatenates the Value of every created child and list element in order; "ab" and
			// "cd" give "abcd".
			string stringValue = null;
			foreach (ITreeConstructionNode child in children)
			{
				IAstNode childNode = child.CreateNode(matches);
				if (childNode != null)
				{
					if (adjustOffsets)
					{
						if (childNode.StartOffset != null)
						{
							if ((targetAstNode.StartOffset == null) || (childNode.StartOffset.Value < targetAstNode.StartOffset.Value))
								targetAstNode.StartOffset = childNode.StartOffset;
						}

						if (childNode.EndOffset != null)
						{
							if ((targetAstNode.EndOffset == null) || (childNode.EndOffset.Value > targetAstNode.EndOffset.Value))
								targetAstNode.EndOffset = childNode.EndOffset;
						}
					}

					if (child.IsList)
					{
						if (childNode.HasChildren)
						{
							foreach (IAstNode listChildNode in childNode.Children)
							{
								if ((listChildNode != null))
								{
									// A null Value at the start leaves stringValue null and a
									// later null appends nothing, so nulls vanish from the result.
									if (stringValue == null)
										stringValue = listChildNode.Value;
									else
										stringValue = stringValue + listChildNode.Value;
								}
							}
						}
					}
					else
					{
						if (stringValue == null)
							stringValue = childNode.Value;
						else
							stringValue = stringValue + childNode.Value;
					}
				}
			}

			// Setter runs only when some child supplied a non-null Value; an empty string still
			// counts and is assigned.
			if (stringValue != null)
				setMethod(targetAstNode, (SettingValueType)(object)stringValue);
		}

		/// <summary>
		/// Returns the params array given to the constructor, which is null only if the caller
		/// passed null explicitly.
		/// </summary>
		public override System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Parsing.LLParser.ITreeConstructionNode> Children
		{
			get
			{
				return children;
			}
		}

		public string MemberName
		{
			get
			{
				return memberName;
			}
		}

		/// <summary>
		/// Example: children rendering as "a" and "b" with member Name give "(a, b) SET(Name)".
		/// </summary>
		public override string ToEbnfString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("(");
			if (Children != null)
			{
				bool isFirst = true;
				foreach (ITreeConstructionNode child in Children)
				{
					if (isFirst)
						isFirst = false;
					else
						sb.Append(", ");

					// A null child writes nothing but its separator is still emitted, as in "(a, )
					// SET(Name)".
					if (child != null)
						sb.Append(child.ToEbnfString());
				}
			}
			sb.Append(") SET(");
			sb.Append(memberName);
			sb.Append(")");
			return sb.ToString();
		}

		/// <summary>
		/// Null children skip the applier entirely; an empty array runs it but no value is
		/// produced, so the property is left alone.
		/// </summary>
		public override void ConstructNode(ExpressionContainer targetAstNode, IAstNodeMatchCollection matches)
		{
			if (children != null)
				setFunction(targetAstNode, matches);
		}
	}
}

/*
 * Binds a property of an AST node to the values produced by child tree-construction nodes and
 * merges them into the property's current value. The constructor requires the expression to name a
 * property with a public getter and setter, and turns both into open-instance delegates. It then
 * picks one merge operation by the property type: string concatenation, int addition, bool OR, or
 * bitwise OR for [Flags] enums; any other type throws. ConstructNode runs that operation, which
 * builds each child's node from the matches, widens the target's offsets to cover it, gathers the
 * values that parse, and writes the merged result back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Diagnostics;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Localization;

namespace TreeConstruction
{
	internal class PropertyBindingNode2<T0, T1> : GrammarNodeBase<T0> where T0 : IAstNode
	{


		private IEnumerable<ITreeConstructionNode> childNodes;
		private string memberName = ResourceStore.LoadString(1815);
		/// <summary>
		/// Shared signature of the four OperateOn methods, so the constructor can store whichever
		/// one fits T1 and ConstructNode can call it without checking the type again.
		/// </summary>
		private delegate void ApplyDelegate(T0 targetAstNode, IAstNodeMatchCollection matches);
		private ApplyDelegate operation;
		private Func<T0, T1> getter;
		private Action<T0, T1> setter;


		public PropertyBindingNode2(Expression<Func<T0, T1>> expression, params ITreeConstructionNode[] children) {
			if (expression == null)
				throw new ArgumentNullException(ResourceStore.LoadString(1956));
			childNodes = children;
			
			#region : Expression validation :

			// Check if the expression is a member expression (if not, then fail)
			MemberExpression member = expression.Body as MemberExpression;
			// Any body other than a property access, such as a field, a method call or a
			// conversion, ends in one of the ArgumentExceptions below.
			if (member != null && member.Member != null) {
				// Check if the member has a name
				if (member.Member != null && !string.IsNullOrEmpty(member.Member.Name)) {
					this.memberName = member.Member.Name;
				}

				// Check if the member is a property (if not, then fail)
				PropertyInfo propertyMemberInfo = member.Member as PropertyInfo;
				if (propertyMemberInfo != null) {

					//compile methods.
					var getMethodInfo = propertyMemberInfo.GetGetMethod();
					if (getMethodInfo != null) {
						// Binding the instance getter to a Func whose first parameter is T0 makes
						// the target node the implicit this, so no reflection call is needed per
						// construction.
						getter = (Func<T0, T1>)Delegate.CreateDelegate(typeof(Func<T0, T1>), getMethodInfo);
					} else {
						throw new ArgumentException(SR.GetString(SRName.ExpressionMustIncludeGetter, typeof(T0).Name, propertyMemberInfo.Name), ResourceStore.LoadString(1956));
					}

					// Only a public setter is found here, so a property with a private or missing
					// setter is rejected even if it is readable.
					var setMethodInfo = propertyMemberInfo.GetSetMethod();
					if (setMethodInfo != null) {
						setter = (Action<T0, T1>)Delegate.CreateDelegate(typeof(Action<T0, T1>), setMethodInfo);
					} else {
						throw new ArgumentException(SR.GetString(SRName.ExpressionMustIncludeSetter, typeof(T0).Name, propertyMemberInfo.Name), ResourceStore.LoadString(1956));
					}

				} else {
					throw new ArgumentException(SR.GetString(SRName.PropertyNotFoundOnType, typeof(T0).Name, this.memberName), ResourceStore.LoadString(1956));
				}
			} else {
				throw new ArgumentException(SR.GetString(SRName.ExpressionBodyDoesntEvaluateToMemberExpression, typeof(T0).Name), ResourceStore.LoadString(1956));
			}
			#endregion

			#region : Switch on expression value and setup operation. :

			// Checked in order string, int, bool, enum; exact type matches mean a nullable int or
			// bool falls through and throws below.
			if (typeof(T1) == typeof(string)) {
				this.operation = OperateOnString;
			} else if (typeof(T1) == typeof(int)) {
				this.operation = OperateOnInt;
			} else if (typeof(T1) == typeof(bool)) {
				this.operation = OperateOnBool;
			} else if (typeof(T1).IsSubclassOf(typeof(Enum))) {
				object[] attributes = typeof(T1).GetCustomAttributes(typeof(FlagsAttribute), false);
				// A non-[Flags] enum leaves operation null, so it is rejected by the check that
				// follows.
				if (attributes.Length > 0) {
					// Only enums marked with the Flags attribute are supported.
					this.operation = OperateOnFlagEnum;
				}
			}
			// After this check operation is never null, which ConstructNode relies on.
			if (operation == null) {
					throw new ArgumentException(
						SR.GetString(SRName.ExpressionMustReturnBooleanOrSupportedNumericEnumAndMagnitudeOperators, typeof(T0).Name, memberName, typeof(T1).FullName), ResourceStore.LoadString(1956));
			}

			#endregion
		}

		/// <summary>
		/// Each child that yields a value parsable as a bool contributes to an OR. Example: values
		/// "false", "True", "x" give false, then true, with "x" skipped, so newBool is true; an old
		/// value of false becomes true.
		/// </summary>
		private void OperateOnBool(T0 targetAstNode, IAstNodeMatchCollection matches) {
			bool? newBool = null;

			foreach (ITreeConstructionNode node in this.childNodes) {
				if (node == null)
					continue;

				var subAstNode = node.CreateNode(matches);

				if (subAstNode != null) {

					#region : Add offset based on selection :

					// The target's span grows to the smallest start and largest end seen among the
					// child nodes; a missing offset on the target is simply replaced.
					if (subAstNode.StartOffset.HasValue) {
						if ((!targetAstNode.StartOffset.HasValue) || (subAstNode.StartOffset.Value < targetAstNode.StartOffset.Value)) {
							targetAstNode.StartOffset = subAstNode.StartOffset;
						}
					}
					if (subAstNode.EndOffset.HasValue) {
						if ((!targetAstNode.EndOffset.HasValue) || (subAstNode.EndOffset.Value > targetAstNode.EndOffset.Value))
							targetAstNode.EndOffset = subAstNode.EndOffset;
					}

					#endregion

					// A list node contributes each of its children's values; a non-list node
					// contributes its own Value.
					if (node.IsList) {
						if (subAstNode.HasChildren) {
							//Only use elements that (parse.Value) can be converted to a bool.
							foreach (IAstNode anonymousAstNode in subAstNode.Children) {
								if (anonymousAstNode != null) {
									bool value;
									if (Boolean.TryParse(anonymousAstNode.Value, out value)) {
										if (newBool.HasValue) {
											// Once newBool is true it stays true, because a later
											// false keeps the earlier value.
											newBool = value ? value : newBool;
										} else {
											newBool = value;
										}
									}
								}
							}
						}
					} else {
						bool value;
						if (Boolean.TryParse(subAstNode.Value, out value)) {
							if (newBool.HasValue) {
								newBool = value ? value : newBool;
							} else {
								newBool = value;
							}
						}
					}
				}
			}

			if (newBool.HasValue) {
				object oldBool = this.getter(targetAstNode);
				// OR with the current value means a bound bool can be set to true but never
				// cleared here.
				var newActualBool = (bool)oldBool || (bool)newBool.Value;
				this.setter(targetAstNode, (T1)(object)newActualBool);
			}
		}
		/// <summary>
		/// Defined enum names are ORed together. Example: with A = 1 and B = 4, values "A" and "B"
		/// give 5, and an old value of 2 becomes 7.
		/// </summary>
		private void OperateOnFlagEnum(T0 targetAstNode, IAstNodeMatchCollection matches) {
			int? newEnumFlag = null;

			foreach (ITreeConstructionNode node in this.childNodes) {
				if (node == null)
					continue;

				var subAstNode = node.CreateNode(matches);

				if (subAstNode != null) {

					#region : Add offset based on selection :

					if (subAstNode.StartOffset.HasValue) {
						if ((!targetAstNode.StartOffset.HasValue) || (subAstNode.StartOffset.Value < targetAstNode.StartOffset.Value)) {
							targetAstNode.StartOffset = subAstNode.StartOffset;
						}
					}
					if (subAstNode.EndOffset.HasValue) {
						if ((!targetAstNode.EndOffset.HasValue) || (subAstNode.EndOffset.Value > targetAstNode.EndOffset.Value))
							targetAstNode.EndOffset = subAstNode.EndOffset;
					}

					#endregion

					if (node.IsList) {
						if (subAstNode.HasChildren) {
							//Only use elements whose value is a defined member of the enum.
							foreach (IAstNode anonymousAstNode in subAstNode.Children) {
								// Enum.IsDefined with a string is case-sensitive and accepts a
								// single name only, so a combined text like "A, B" is skipped even
								// though Enum.Parse could read it.
								if (anonymousAstNode != null  && anonymousAstNode.Value != null && Enum.IsDefined(typeof(T1), anonymousAstNode.Value)) {
									// Unboxing the parsed enum to int succeeds only for enums
									// whose underlying type is int.
									int value = (int)Enum.Parse(typeof(T1), anonymousAstNode.Value, true);
									if (newEnumFlag.HasValue) {
										newEnumFlag = newEnumFlag | value;
									} else {
										newEnumFlag = value;
									}
								}
							}
						}
					} else {
						if (subAstNode.Value != null && Enum.IsDefined(typeof(T1), subAstNode.Value)) {
							int value = (int)Enum.Parse(typeof(T1), subAstNode.Value, true);
							if (newEnumFlag.HasValue) {
								newEnumFlag = newEnumFlag | value;
							} else {
								newEnumFlag = value;
							}
						}
					}
				}
			}

			if (newEnumFlag.HasValue) {
				object oldEnumFlag = this.getter(targetAstNode);
				var newActualEnumFlag = (int)oldEnumFlag | newEnumFlag.Value;
				this.setter(targetAstNode, (T1)(object)(newActualEnumFlag));
			}
		}

		/// <summary> 
		/// Operates on int.      
		/// </summary>        
		/// <param name="targetAstNode">The compiled target AST node.</param>
		/// <param name="matches">The collection of parse matches to evaluated.</param>
		#region : operateOnInt :
		private void OperateOnInt(T0 targetAstNode, IAstNodeMatchCollection matches) {
			// Parsable integer values are summed and added to the current value. Example: values
			// "3", "x", "4" give 7, and an old value of 10 becomes 17.
			int? newIntAddition = null;

			foreach (ITreeConstructionNode node in this.childNodes) {
				if (node == null)
					continue;

				var subAstNode = node.CreateNode(matches);

				if (subAstNode != null) {

					#region : Add offset based on selection :

					if (subAstNode.StartOffset.HasValue) {
						if ((!targetAstNode.StartOffset.HasValue) || (subAstNode.StartOffset.Value < targetAstNode.StartOffset.Value)) {
							targetAstNode.StartOffset = subAstNode.StartOffset;
						}
					}
					if (subAstNode.EndOffset.HasValue) {
						if ((!targetAstNode.EndOffset.HasValue) || (subAstNode.EndOffset.Value > targetAstNode.EndOffset.Value))
							targetAstNode.EndOffset = subAstNode.EndOffset;
					}

					#endregion

					if (node.IsList) {
						if (subAstNode.HasChildren) {
							//Only use elements that (parse.Value) can be converted to an int.
							foreach (IAstNode anonymousAstNode in subAstNode.Children) {


								//Our parse validity check.
								if (anonymousAstNode != null) {
									int value;
									// Int32.TryParse returns false for a null Value, so null and
									// non-numeric values are skipped without an exception.
									if (Int32.TryParse(anonymousAstNode.Value, out value)) {
										if (newIntAddition.HasValue) {
											newIntAddition = newIntAddition + value;
										} else {
											newIntAddition = value;
										}
									}
								}
							}
						}
					} else {
						int value;
						if (Int32.TryParse(subAstNode.Value, out value)) {
							if (newIntAddition.HasValue) {
								newIntAddition = newIntAddition + value;
							} else {
								newIntAddition = value;
							}
						}
					}
				}
			}

			if (newIntAddition.HasValue) {
				object oldIntAmount = this.getter(targetAstNode);
				// The sum is boxed and cast back to T1, which is int here, before calling the
				// setter.
				int newActualEnumFlag = (int)oldIntAmount + newIntAddition.Value;
				this.setter(targetAstNode, (T1)(object)newActualEnumFlag);
			}
		}
		#endregion


		/// <summary> 
		/// Operates on string.      
		/// </summary>        
		/// <param name="targetAstNode">The compiled target AST node.</param>
		/// <param name="matches">The collection of parse matches to evaluated.</param>
		#region : OperateOnString :
		private void OperateOnString(T0 targetAstNode, IAstNodeMatchCollection matches) {
			// Child values are concatenated in order and appended to the current string. Example:
			// values "ab" and "cd" with an old value "x" give "xabcd"; a null old value gives
			// "abcd".
			string temporaryStringPreBoxing = null;

			foreach (ITreeConstructionNode node in this.childNodes) {
				if (node == null)
					continue;

				var subAstNode = node.CreateNode(matches);

				if (subAstNode != null) {

					#region : Add offset based on selection :

					if (subAstNode.StartOffset.HasValue) {
						if ((!targetAstNode.StartOffset.HasValue) || (subAstNode.StartOffset.Value < targetAstNode.StartOffset.Value)) {
							targetAstNode.StartOffset = subAstNode.StartOffset;
						}
					}
					if (subAstNode.EndOffset.HasValue) {
						if ((!targetAstNode.EndOffset.HasValue) || (subAstNode.EndOffset.Value > targetAstNode.EndOffset.Value))
							targetAstNode.EndOffset = subAstNode.EndOffset;
					}

					#endregion

					if (node.IsList) {
						if (subAstNode.HasChildren) {
							foreach (IAstNode anonymousAstNode in subAstNode.Children) {
								if (anonymousAstNode != null) {
									// A null first value leaves the accumulator null, so the next
									// value replaces it rather than being appended.
									if (temporaryStringPreBoxing == null) {
										temporaryStringPreBoxing = anonymousAstNode.Value;
									} else {
										// Appending a null Value adds nothing, since string
										// concatenation treats null as empty.
										temporaryStringPreBoxing += anonymousAstNode.Value;
									}
								}
							}
						}
					} else {
						if (temporaryStringPreBoxing == null) {
							temporaryStringPreBoxing = subAstNode.Value;
						} else {
							temporaryStringPreBoxing += subAstNode.Value;
						}
					}
				}
			}

			// When every child produced null or nothing, the property is not touched at all.
			if (temporaryStringPreBoxing != null) {
				object oldStringAmount = this.getter(targetAstNode);
				object newActualString = oldStringAmount != null ? (string)oldStringAmount + temporaryStringPreBoxing : temporaryStringPreBoxing;
				this.setter(targetAstNode, (T1)newActualString);
			}
		}
		#endregion






		public override IEnumerable<ITreeConstructionNode> Children {
			get {
				return childNodes;
			}
		}






		public string MemberName {
			get {
				return memberName;
			}
		}






		public override string ToEbnfString() {
			StringBuilder sb = new StringBuilder();

			// Output is an opening resource string, the children's EBNF joined by a separator,
			// then the member name between two further resource strings.
			sb.Append(ResourceStore.LoadString(1991));

			IEnumerable<ITreeConstructionNode> nodes = this.Children;
			if (nodes != null) {
				bool firstLoop = true;
				bool isFirstLoop;

				foreach (ITreeConstructionNode node in this.Children) {
					// The separator is added before every entry except the first, including
					// entries whose node is null, which then add only the separator.
					isFirstLoop = firstLoop;

					if (isFirstLoop) {
						firstLoop = false;
					} else {
						sb.Append(ResourceStore.LoadString(1795));
					}

					if (node != null)
						sb.Append(node.ToEbnfString());
				}
			}

			sb.Append(ResourceStore.LoadString(1982));
			sb.Append(memberName);
			sb.Append(ResourceStore.LoadString(1800));

			return sb.ToString();
		}






		/// <summary>
		/// A null children array skips construction; otherwise the operation chosen in the
		/// constructor does all the work.
		/// </summary>
		public override void ConstructNode(T0 targetAstNode, IAstNodeMatchCollection matches) {
			if (this.childNodes != null) {
				ApplyDelegate operationParameter = this.operation;
				operationParameter(targetAstNode, matches);
			}
		}
	}
}

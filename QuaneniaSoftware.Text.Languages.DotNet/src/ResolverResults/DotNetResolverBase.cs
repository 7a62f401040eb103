/*
 * Holds the shared part of a resolver for .NET languages that picks among candidate members for a
 * call. The abstract class declares the language switches and type lookups that derived resolvers
 * must supply, and nests small helper types. MemberResult wraps one candidate. Its constructor
 * counts how many arguments the candidate accepts. BindArguments places the call's arguments into
 * parameter slots, ResolveParameterTypes resolves each parameter's type, and
 * ConstructGenericMember infers generic type arguments and swaps in a specialized member. Three
 * scoring methods then subtract penalties from zero.
 */
#define CODE_ANALYSIS

namespace ResolverResults {
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage(category: "Microsoft.Maintainability", checkId: "CA1506:AvoidExcessiveClassCoupling")]
	internal abstract partial class DotNetResolverBase : global::QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolver {
		/// <summary>
		/// Static delegate fields shared by every instance of every derived resolver.
		/// </summary>
		private static global::System.Func<global::QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Argument, DotNetResolverBase.ArgumentTypePair> argumentConverter;
		private static global::System.Comparison<DotNetResolverBase.MemberResult> candidateComparer;
		private static global::System.Func<DotNetResolverBase.MemberResult, global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> candidateMemberSelector;
		private static global::System.Func<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition, bool> memberPredicate;
		private static global::System.Func<DotNetResolverBase.InheritanceNode, int> inheritanceLevelSelector;
		private static global::System.Func<DotNetResolverBase.InheritanceNode, global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition> typeDefinitionSelector;

		/// <summary>
		/// The abstract flags and lookups below let one shared resolution algorithm serve languages
		/// that differ in features and case rules.
		/// </summary>
		public abstract bool CanResolveDefaultPropertyNames {
			get;
		}

		public abstract bool CanResolveImplicitQueryExpressionProjections {
			get;
		}

		public abstract bool CanResolveImportedChildNamespaces {
			get;
		}

		public abstract bool CanResolveImportedTypes {
			get;
		}

		public abstract bool CanResolveStandardModules {
			get;
		}

		public abstract bool CanResolveTypeParametersBeforeNestedTypes {
			get;
		}

		public abstract bool CanUseQualifiedNameAliases {
			get;
		}

		protected abstract global::System.Type FindSystemType(string p0);

		protected abstract global::System.Type FindTypeByAlias(string p0);

		public abstract string InstanceConstructorName {
			get;
		}

		public abstract bool IsCaseSensitive {
			get;
		}

		private partial class MemberResult {
			/// <summary>
			/// One entry per declared parameter, in declaration order. A null entry means no
			/// argument was bound to that parameter.
			/// </summary>
			private DotNetResolverBase.ArgumentTypePair[] argumentSlots;
			private bool hasParamArray;
			/// <summary>
			/// Set to int.MaxValue once a params parameter is seen, which marks an unbounded
			/// argument count.
			/// </summary>
			private int maxArgumentCount;
			private int minArgumentCount;
			/// <summary>
			/// When a params array receives more than one positional argument, holds every argument
			/// from the params position to the end. The first element is the one stored in the last
			/// slot.
			/// </summary>
			private DotNetResolverBase.ArgumentTypePair[] variadicArguments;
			private global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition[] parameterTypes;
			private global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition member;
			private int score;
			private global::System.Collections.Generic.IDictionary<string, global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference> unconstructedGenericMethodParameters;
			private static global::System.Func<DotNetResolverBase.ArgumentTypePair, bool> argumentHasType;
			private static global::System.Func<DotNetResolverBase.ArgumentTypePair, global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition> argumentTypeSelector;

			/// <summary>
			/// Counts arguments the candidate accepts. Required parameters are those neither
			/// optional nor params. Example: (int a, string b = null, params object[] c) gives min
			/// 1 and max int.MaxValue, and (int a, int b = 0) gives min 1 and max 2. A null
			/// parameter entry counts as both required and allowed.
			/// </summary>
			public MemberResult(global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition member, TypeParameterInferrer typeInferenceProcessor) {
				if (member == null) {
					throw new global::System.ArgumentNullException(global::Resources2.ResourceStrings.GetStringAt(19891));
				}

				if (typeInferenceProcessor == null) {
					throw new global::System.ArgumentNullException(global::Resources2.ResourceStrings.GetStringAt(24068));
				}

				Member = member;
				UnconstructedGenericMethodParameters = typeInferenceProcessor.GetUsedTypeParameters(member);
				var parameters = member.Parameters;
				if (parameters != null) {
					foreach (var parameter in (global::System.Collections.Generic.IEnumerable<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameters) {
						if (parameter != null) {
							if (!parameter.IsOptional && !parameter.IsParameterArray) {
								minArgumentCount++;
							}

							if (parameter.IsParameterArray) {
								maxArgumentCount = int.MaxValue;
								hasParamArray = true;
							} else if (maxArgumentCount != int.MaxValue) {
								maxArgumentCount++;
							}
						} else {
							minArgumentCount++;
							maxArgumentCount++;
						}
					}
				}
			}

			/// <summary>
			/// Binding runs only once per candidate: a second call returns early and keeps the
			/// first binding.
			/// </summary>
			public void BindArguments(DotNetResolverBase resolver, global::System.Collections.Generic.IList<DotNetResolverBase.ArgumentTypePair> arguments) {
				if (argumentSlots != null) {
					return;
				}

				var parameters = Member.Parameters;
				var parameterCount = parameters == null ? 0 : ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameters).Count;
				argumentSlots = new DotNetResolverBase.ArgumentTypePair[parameterCount];
				// Extension members take their receiver as parameter 0, so call arguments start at
				// slot 1. Slot 0 gets a pair carrying only the extension type.
				var offset = Member.ExtensionType == null ? 0 : 1;
				if (offset > 0 && argumentSlots.Length > 0) {
					var extensionArgument = new DotNetResolverBase.ArgumentTypePair();
					extensionArgument.Type = Member.ExtensionType;
					argumentSlots[0] = extensionArgument;
				}

				if (arguments != null && parameters != null) {
					var argumentIndex = 0;
					var slotIndex = offset;
					// Stops at whichever runs out first: call arguments, declared parameters or
					// slots. Extra positional arguments for a non-params member are simply left
					// unbound here. ApplyInheritancePenalty scores the count mismatch instead.
					while (argumentIndex < arguments.Count && argumentIndex < ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameters).Count && slotIndex < argumentSlots.Length) {
						var argument = arguments[argumentIndex];
						if (argument.Argument != null) {
							// Named arguments search the parameter names using the resolver's name
							// comparison, which follows the language's case rules.
							if (!string.IsNullOrEmpty(argument.Argument.Name)) {
								for (var parameterIndex = 0; parameterIndex < argumentSlots.Length; parameterIndex++) {
									if (resolver.NamesEqual(((global::System.Collections.Generic.IList<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameters)[parameterIndex].Name, argument.Argument.Name)) {
										argumentSlots[slotIndex] = argument;
										break;
									}
								}
							} else {
								argumentSlots[slotIndex] = argument;
								// Example: (x, params y) called with 4 positional arguments and no
								// extension. Argument 1 lands in slot 1, the last slot. Since 0 +
								// 4 > 2, variadicArguments receives arguments 1 through 3.
								if (hasParamArray && offset + argumentIndex == argumentSlots.Length - 1) {
									if (offset + arguments.Count > argumentSlots.Length) {
										variadicArguments = new DotNetResolverBase.ArgumentTypePair[arguments.Count - argumentIndex];
										for (var variadicIndex = 0; variadicIndex < variadicArguments.Length; variadicIndex++) {
											variadicArguments[variadicIndex] = arguments[argumentIndex + variadicIndex];
										}
									}
								}
							}
						}

						// An argument whose Argument is null still advances both indexes, leaving
						// its slot empty.
						argumentIndex++;
						slotIndex++;
					}
				}
			}

			public global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition Member {
				get {
					return member;
				}

				private set {
					member = value;
				}
			}

			/// <summary>
			/// Exits when no generic method parameters are unconstructed. Otherwise it feeds the
			/// typed bound arguments and resolved parameter types to the inferrer, which fills the
			/// dictionary values.
			/// </summary>
			public void ConstructGenericMember(ResolutionContext context, TypeParameterInferrer inferrer) {
				if (!HasUnconstructedGenericMethodParameters) {
					return;
				}

				// Enumerable.Where throws on a null source, so argumentSlots must already be
				// bound.
				var typedArguments = global::System.Linq.Enumerable.Where(argumentSlots, argumentHasType ?? (argumentHasType = new global::System.Func<DotNetResolverBase.ArgumentTypePair, bool>(HasArgumentType)));
				inferrer.InferFromTypeDefinitions(context, UnconstructedGenericMethodParameters, parameterTypes, global::System.Linq.Enumerable.Select(typedArguments, argumentTypeSelector ?? (argumentTypeSelector = new global::System.Func<DotNetResolverBase.ArgumentTypePair, global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition>(GetArgumentType))));

				var hasInferredType = false;
				// If inference produced no type at all, the member is left generic and unchanged.
				foreach (var pair in UnconstructedGenericMethodParameters) {
					if (pair.Value != null) {
						hasInferredType = true;
						break;
					}
				}

				if (!hasInferredType) {
					return;
				}

				var typeArguments = new global::ReflectionModel.TypeReferenceCache();
				foreach (var typeParameter in (global::System.Collections.Generic.IEnumerable<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>)Member.TypeParameters) {
					if (typeParameter != null) {
						// Dictionary keys are upper-cased invariantly for case-insensitive
						// languages, so lookups must use the same form.
						var key = inferrer.IsCaseSensitive ? typeParameter.Name : typeParameter.Name.ToUpperInvariant();
						global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference typeReference;
						if (UnconstructedGenericMethodParameters.TryGetValue(key, out typeReference)) {
							typeArguments.Add(typeReference);
						} else {
							// A type parameter without an entry passes through as itself, keeping
							// the argument list aligned with Member.TypeParameters.
							typeArguments.Add((global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference)typeParameter);
						}
					} else {
						typeArguments.Add(null);
					}
				}

				// Replaces Member with a specialized copy. The cached parameterTypes and slots are
				// kept as they were.
				Member = new global::ReflectionModel.SpecializedMember(Member, typeArguments, Member.DeclaringType, inferrer.IsCaseSensitive);
			}

			/// <summary>
			/// Resolved once and cached. A missing parameter or parameter type leaves a null entry,
			/// which ScoreArgumentTypes penalizes by 10.
			/// </summary>
			public void ResolveParameterTypes(ResolutionContext context) {
				if (parameterTypes != null) {
					return;
				}

				var parameters = Member.Parameters;
				var parameterCount = parameters == null ? 0 : ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameters).Count;
				parameterTypes = new global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition[parameterCount];
				if (parameters != null) {
					var index = 0;
					while (index < ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameters).Count) {
						var parameter = ((global::System.Collections.Generic.IList<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameters)[index];
						if (parameter != null && parameter.Type != null) {
							parameterTypes[index] = context.ResolverData.Resolver.ResolveMemberTypeReference(context, Member, parameter.Type);
						}

						index++;
					}
				}
			}

			public int Score {
				get {
					return score;
				}

				set {
					score = value;
				}
			}

			/// <summary>
			/// Penalizes only an argument count outside [min, max]; a count within range leaves
			/// Score at 0. An extension member counts its receiver as one more argument. Example:
			/// min 2 and max 3. Five arguments give -(300000 + 10 × 2) = -300020, and one argument
			/// gives -(300000 + 1) = -300001.
			/// </summary>
			public void ApplyInheritancePenalty(int argumentCount) {
				// Each of the three scoring methods resets Score to 0 first, so Score reflects
				// only the most recent call.
				Score = 0;
				if (Member.ExtensionType != null) {
					argumentCount = argumentCount + 1;
				}

				if (argumentCount >= minArgumentCount) {
					if (maxArgumentCount == int.MaxValue || argumentCount <= maxArgumentCount) {
						return;
					}

					Score -= 300000 + 10 * (argumentCount - maxArgumentCount);
				} else {
					Score -= 300000 + (minArgumentCount - argumentCount);
				}
			}

			/// <summary>
			/// Two kinds of empty slot cost different amounts: an empty slot within the first
			/// minArgumentCount positions costs 201000, and any later one costs 200001. A named
			/// argument that ended up in no slot costs a further 200100 each.
			/// </summary>
			public void ApplyUnmatchedArgumentPenalty(global::System.Collections.Generic.IList<DotNetResolverBase.ArgumentTypePair> arguments) {
				Score = 0;
				if (argumentSlots == null) {
					return;
				}

				for (var index = 0; index < argumentSlots.Length; index++) {
					if (argumentSlots[index] == null) {
						if (index < minArgumentCount) {
							Score -= 201000;
						} else {
							Score -= 200001;
						}
					}
				}

				if (arguments != null) {
					foreach (var argument in arguments) {
						if (argument != null && argument.Argument != null && !string.IsNullOrEmpty(argument.Argument.Name) && !global::System.Linq.Enumerable.Contains(argumentSlots, argument)) {
							Score -= 200100;
						}
					}
				}
			}

			/// <summary>
			/// Walks the slots, comparing each bound argument type with the parameter type at the
			/// same index. An empty slot costs 10000, and an unknown type on either side costs 10.
			/// </summary>
			public void ScoreArgumentTypes(ResolutionContext context) {
				Score = 0;
				if (argumentSlots == null) {
					return;
				}

				if (parameterTypes == null) {
					return;
				}

				var index = 0;
				while (index < argumentSlots.Length) {
					var argument = argumentSlots[index];
					if (argument != null) {
						var argumentType = argument.Type;
						var parameterType = parameterTypes[index];
						if (argumentType != null && parameterType != null) {
							// For a params array with several arguments, their types are folded
							// into one common type, starting from the slot's own argument. If no
							// common type exists, the method stops at once after a 10-point
							// penalty. Otherwise the array's element type is compared instead of
							// the array type.
							if (hasParamArray && index == argumentSlots.Length - 1 && variadicArguments != null) {
								for (var variadicIndex = 1; variadicIndex < variadicArguments.Length; variadicIndex++) {
									argumentType = context.FindMatchingType(argumentType, variadicArguments[variadicIndex].Type);
									if (argumentType == null) {
										Score -= 10;
										return;
									}
								}

								if (parameterType.IsArray) {
									parameterType = parameterType.ElementType;
								}
							}

							// Two delegate types are compared through the first member each has
							// under one resource-string name. Different parameter counts cost the
							// absolute difference. Equal counts cost 1 when the return types
							// differ by reference.
							if (argumentType.Kind == global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.TypeDefinitionKind.Delegate && parameterType.Kind == global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.TypeDefinitionKind.Delegate) {
								var argumentMembers = argumentType.Members;
								var parameterMembers = parameterType.Members;
								if (argumentMembers != null && parameterMembers != null) {
									var argumentInvokeMembers = argumentMembers[global::Resources2.ResourceStrings.GetStringAt(19689), context.ResolverData.Resolver.IsCaseSensitive];
									var parameterInvokeMembers = parameterMembers[global::Resources2.ResourceStrings.GetStringAt(19689), context.ResolverData.Resolver.IsCaseSensitive];
									if (argumentInvokeMembers != null && parameterInvokeMembers != null) {
										var argumentInvoke = global::System.Linq.Enumerable.FirstOrDefault(argumentInvokeMembers);
										var parameterInvoke = global::System.Linq.Enumerable.FirstOrDefault(parameterInvokeMembers);
										if (argumentInvoke != null && parameterInvoke != null) {
											var argumentParameterCount = argumentInvoke.Parameters != null ? ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)argumentInvoke.Parameters).Count : 0;
											var parameterParameterCount = parameterInvoke.Parameters != null ? ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)parameterInvoke.Parameters).Count : 0;
											if (argumentParameterCount == parameterParameterCount) {
												var argumentReturnType = argumentInvoke.ReturnType;
												if (argumentReturnType == null) {
													// An anonymous function may lack a declared return
													// type, so its return expression is resolved to get
													// one.
													var anonymousFunction = argumentType as global::ReflectionModel.AnonymousFunction;
													if (anonymousFunction != null) {
														argumentReturnType = context.ResolverData.Resolver.ResolveExpressionType(context, anonymousFunction.ReturnExpression);
													}
												}

												var parameterReturnType = parameterInvoke.ReturnType;
												if (argumentReturnType != parameterReturnType) {
													Score -= 1;
												}
											} else {
												Score -= global::System.Math.Abs(argumentParameterCount - parameterParameterCount);
											}
										}
									}
								}
							}

							// A null match score costs 1000. A negative distance is flipped and
							// multiplied by ten before the common ×10 weight. Example: -2 becomes
							// 20 and costs 200, and distance 3 costs 30. A params parameter
							// quadruples the cost, so distance 3 there costs 120.
							var matchScore = context.GetTypeMatchScore(argumentType, parameterType);
							if (!matchScore.HasValue) {
								Score -= 1000;
							} else {
								var distance = matchScore.Value;
								if (distance < 0) {
									distance *= -10;
								}

								Score = Score - 10 * distance * (((global::System.Collections.Generic.IList<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)Member.Parameters)[index].IsParameterArray ? 4 : 1);
							}
						} else {
							Score -= 10;
						}
					} else {
						Score -= 10000;
					}

					index++;
				}
			}

			/// <summary>
			/// Builds a diagnostic string from the score, the parameter count and the qualified
			/// parameter type names. Parameters with no type are omitted, and the separator is
			/// written only after a name has been printed.
			/// </summary>
			public override string ToString() {
				var builder = new global::System.Text.StringBuilder();
				builder.Append(global::Resources2.ResourceStrings.GetStringAt(24101));
				builder.Append(Score);
				builder.Append(global::Resources2.ResourceStrings.GetStringAt(24138));
				builder.Append(Member.Parameters != null ? ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)Member.Parameters).Count : 0);
				builder.Append(global::Resources2.ResourceStrings.GetStringAt(6021));
				if (Member.Parameters != null && ((global::System.Collections.Generic.ICollection<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)Member.Parameters).Count > 0) {
					builder.Append(global::Resources2.ResourceStrings.GetStringAt(24159));
					var isFirst = true;
					foreach (var parameter in (global::System.Collections.Generic.IEnumerable<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>)Member.Parameters) {
						if (!isFirst) {
							builder.Append(global::Resources2.ResourceStrings.GetStringAt(4459));
						}

						if (parameter.Type != null) {
							builder.Append(parameter.Type.QualifiedName);
							isFirst = false;
						}
					}
				}

				builder.Append(global::Resources2.ResourceStrings.GetStringAt(6026));
				return builder.ToString();
			}

			/// <summary>
			/// Maps type parameter names, in the inferrer's key form, to inferred types. A null
			/// value marks a parameter not yet inferred.
			/// </summary>
			public global::System.Collections.Generic.IDictionary<string, global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference> UnconstructedGenericMethodParameters {
				get {
					return unconstructedGenericMethodParameters;
				}

				private set {
					unconstructedGenericMethodParameters = value;
				}
			}
		}

		/// <summary>
		/// Pairs a type with an integer level. The outer class's inheritanceLevelSelector and
		/// typeDefinitionSelector fields are typed over this pair.
		/// </summary>
		private class InheritanceNode {
			private int inheritanceLevel;
			private global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition typeDefinition;

			public int InheritanceLevel {
				get {
					return inheritanceLevel;
				}

				set {
					inheritanceLevel = value;
				}
			}

			public global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition TypeDefinition {
				get {
					return typeDefinition;
				}

				set {
					typeDefinition = value;
				}
			}
		}

		private sealed class MemberNameMatcher {
			public string name;

			public bool MatchesName(global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition e) {
				var memberName = e.Name;
				// Uses string ==, an ordinal case-sensitive comparison, whatever the resolver's
				// IsCaseSensitive says.
				var matches = memberName == name;
				return matches;
			}
		}

		/// <summary>
		/// Carries the resolver, context and creation expression, so that a member sequence can be
		/// filtered by the arguments of that object creation.
		/// </summary>
		private sealed class ConstructionContext {
			public DotNetResolverBase Resolver;
			public ResolutionContext resolutionData;
			public global::QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ObjectCreationExpression creationExpression;

			public global::System.Collections.Generic.IList<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> SelectCandidateMembers(global::System.Collections.Generic.IEnumerable<global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> e) {
				var resolver = Resolver;
				var context = resolutionData;
				var expression = creationExpression;
				var arguments = expression.Arguments;
				// The creation expression's own arguments decide which members stay applicable.
				var members = resolver.FilterApplicableMembers(context, e, arguments);
				return members;
			}
		}

		private partial class ArgumentTypePair {
			private global::QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Argument argument;

			public global::QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Argument Argument {
				get { return this.argument; }
				set { this.argument = value; }
			}
		}
	}
}

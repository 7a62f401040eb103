namespace ResolverResults
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using ReflectionModel;

	/// <summary>
	/// Infers the types that the type parameters of a generic method stand for.
	/// </summary>
	internal class TypeParameterInferrer
	{

		#region Fields

		/// <summary>
		/// Looks up a delegate member by a fixed resource name, so that the delegate's declared
		/// return type can be paired with the lambda's return expression.
		/// </summary>
		private static Func<ITypeMemberDefinition, bool> memberNamePredicate = delegate(ITypeMemberDefinition method) { return method.Name == Resources2.ResourceStrings.GetStringAt(19689); };

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeParameterInferrer"/> class.
		/// </summary>
		/// <param name="isCaseSensitive">A value indicating whether the resolving is case-sensitive.</param>
		public TypeParameterInferrer(bool isCaseSensitive)
		{
			this.IsCaseSensitive = isCaseSensitive;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether the resolving is case-sensitive.
		/// </summary>
		/// <value md-ignore="true">
		/// <c>true</c> if the resolving is case-sensitive; otherwise, <c>false</c>.
		/// </value>
		public bool IsCaseSensitive
		{
			get;
			private set;
		}

		#endregion

		#region RecursivelyMarkMethodTypeParametersAsUnresolvedRecursiveQualifiedName

		/// <summary>
		/// Recursively marks the method type parameters that are referenced within a qualified name.
		/// </summary>
		/// <param name="unresolvedTypeParameters">A <see cref="Dictionary&lt;String,Boolean&gt;"/> containing mappings of unresolved type parameters by name to whether they were referenced in the list of parameters.</param>
		/// <param name="qualifiedName">The current <see cref="IQualifiedName"/> being analyzed.</param>
		private void RecursivelyMarkMethodTypeParametersAsUnresolvedRecursiveQualifiedName(Dictionary<string, bool> unresolvedTypeParameters, IQualifiedName qualifiedName)
		{
			if ((qualifiedName == null) || (!qualifiedName.HasIdentifiers))
				return;

			IList<ISimpleName> identifiers = qualifiedName.Identifiers;
			if (identifiers == null)
				return;

			// Try to find the very first identifier first
			if ((identifiers.Count == 1) && (!identifiers[0].HasTypeArguments) && (!string.IsNullOrEmpty(identifiers[0].Text)))
			{
				// Keys are stored upper-cased when resolving is not case-sensitive, so the lookup
				// has to fold the name the same way or it would miss every entry.
				string simpleName = IsCaseSensitive ? identifiers[0].Text : identifiers[0].Text.ToUpperInvariant();
				if (unresolvedTypeParameters.ContainsKey(simpleName))
					unresolvedTypeParameters[simpleName] = true;
				// A lone identifier without type arguments is either a type parameter or an
				// ordinary type name; either way there is nothing nested to search.
				return;
			}

			// See if it is a generic type name with type arguments
			ISimpleName lastIdentifier = identifiers[identifiers.Count - 1];
			if (lastIdentifier != null)
			{
				if (lastIdentifier.HasTypeArguments)
				{
					IList<IQualifiedName> typeArguments = lastIdentifier.TypeArguments;
					if (typeArguments != null)
					{
						foreach (IQualifiedName typeArgument in typeArguments)
						{
							// Recurse
							if (typeArgument != null)
								RecursivelyMarkMethodTypeParametersAsUnresolvedRecursiveQualifiedName(unresolvedTypeParameters, typeArgument);
						}
					}
				}
			}
		}

		#endregion

		#region RecursivelyResolveCyclePositionsRecursiveTypeReference

		/// <summary>
		/// Recursively resolves each unresolved type parameter found within a potential type definition.
		/// </summary>
		/// <param name="context">The relative <see cref="ResolutionContext"/>.</param>
		/// <param name="unresolvedTypeParameters">A <see cref="IDictionary&lt;String,ITypeReference&gt;"/> containing mappings of unresolved type parameters by name to their resolved type references.</param>
		/// <param name="potentialType">A <see cref="ITypeDefinition"/> that is the potential type.</param>
		/// <param name="resolvedType">A <see cref="ITypeDefinition"/> that is the resolved type.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void RecursivelyResolveCyclePositionsRecursiveTypeReference(ResolutionContext context, IDictionary<string, ITypeReference> unresolvedTypeParameters, ITypeDefinition potentialType, ITypeDefinition resolvedType)
		{
			if ((potentialType == null) || (resolvedType == null))
				return;

			// An anonymous delegate (a lambda) has no type arguments to compare against, so its
			// return type is inferred by resolving its return expression against the target
			// delegate instead.
			if ((potentialType.Kind == TypeDefinitionKind.Delegate) && (resolvedType.Kind == TypeDefinitionKind.Delegate) && (resolvedType.IsAnonymous))
			{
				ConstructedTypeDefinition constructedType = potentialType as ConstructedTypeDefinition;
				if ((constructedType != null) && (constructedType.Members != null))
				{
					ITypeMemberDefinition memberDef = constructedType.Members.FirstOrDefault(memberNamePredicate);
					if ((memberDef != null) && (memberDef.ReturnType != null) && (memberDef.ReturnType.IsTypeParameter))
					{
						ITypeParameter typeParam = memberDef.ReturnType as ITypeParameter;
						AnonymousFunction anonymousFunction = resolvedType as AnonymousFunction;
						if ((typeParam != null) && (anonymousFunction != null) && (anonymousFunction.ReturnExpression != null))
						{
							// The wrapper gets the current map so the lambda's return expression
							// can be resolved with the type parameters already inferred.
							TargetTypeDefinitionWrapper targetTypeWrapper = new TargetTypeDefinitionWrapper(anonymousFunction, constructedType, unresolvedTypeParameters, context.ResolverData.Resolver.IsCaseSensitive);
							// As for a type parameter below, only a parameter that is still null is
							// filled, so an inference already made is kept.
							string typeParamName = IsCaseSensitive ? typeParam.Name : typeParam.Name.ToUpperInvariant();
							ITypeReference inferredType;
							if ((unresolvedTypeParameters.TryGetValue(typeParamName, out inferredType)) && (inferredType == null))
								unresolvedTypeParameters[typeParamName] = context.ResolverData.Resolver.ResolveExpressionType(context, targetTypeWrapper.ReturnExpression);
						}
					}
				}
				// The lambda case ends here whether or not anything was inferred; the general
				// matching below never runs for delegates.
				return;
			}

			IEnumerable<ITypeDefinition> resolvedTypes = context.ResolverData.Resolver.GetInheritanceChain(context, context.GetContainingType(), resolvedType);
			if (resolvedTypes != null)
			{
				if (potentialType.IsTypeParameter)
				{
					if (!string.IsNullOrEmpty(potentialType.Name))
					{
						string simpleName = IsCaseSensitive ? potentialType.Name : potentialType.Name.ToUpperInvariant();
						ITypeReference resolvedTypeRef;
						// Only a parameter that is still null is filled, so the first inference
						// made for a name is kept and later positions do not overwrite it.
						if ((unresolvedTypeParameters.TryGetValue(simpleName, out resolvedTypeRef)) && (resolvedTypeRef == null))
						{
							// Takes the first resolved type; if several are enumerated, the rest
							// are ignored.
							unresolvedTypeParameters[simpleName] = resolvedTypes.FirstOrDefault() as ITypeReference;
							return;
						}
					}
				}
				else
				{
					IList<ITypeReference> potentialTypeTypeArgs = potentialType.TypeArguments;
					if ((potentialTypeTypeArgs != null) && (potentialTypeTypeArgs.Count > 0))
					{
						foreach (ITypeDefinition resolvedTypeDef in resolvedTypes)
						{
							if (resolvedTypeDef != null)
							{
								// The comparison is "!= false" so that a null result from a
								// nullable check still lets matching go ahead.
								if (context.IsTypeReferenceExtension(resolvedTypeDef, potentialType) != false)
								{
									IList<ITypeReference> resolvedTypeDefTypeArgs = resolvedTypeDef.TypeArguments;
									// Type arguments are only paired by position when both lists
									// are the same length, as in List<T> against List<int>.
									if ((resolvedTypeDefTypeArgs != null) && (resolvedTypeDefTypeArgs.Count == potentialTypeTypeArgs.Count))
									{
										for (int i = 0; i < resolvedTypeDefTypeArgs.Count; i++)
										{
											ITypeDefinition resolvedTypeDefArg = resolvedTypeDefTypeArgs[i] as ITypeDefinition;
											if (resolvedTypeDefArg != null)
											{
												ITypeDefinition potentialTypeDefTypeArg = potentialTypeTypeArgs[i] as ITypeDefinition;
												if (potentialTypeDefTypeArg != null)
												{
													RecursivelyResolveCyclePositionsRecursiveTypeReference(context, unresolvedTypeParameters, potentialTypeDefTypeArg, resolvedTypeDefArg);
												}
												else if (potentialTypeTypeArgs[i] != null)
												{
													IQualifiedName potenTypeArgQualName = potentialTypeTypeArgs[i].QualifiedName;
													if (potenTypeArgQualName != null)
													{
														if (potenTypeArgQualName.HasIdentifiers == true)
														{
															if (potenTypeArgQualName.Identifiers.Count == 1)
															{
																ISimpleName simpleName = potenTypeArgQualName.Identifiers[0];
																// The name is folded the same way as the stored keys.
																string typeParameterName = ((simpleName != null) && (!string.IsNullOrEmpty(simpleName.Text))) ? (IsCaseSensitive ? simpleName.Text : simpleName.Text.ToUpperInvariant()) : null;
																if ((typeParameterName != null) && (unresolvedTypeParameters.ContainsKey(typeParameterName)))
																{
																	unresolvedTypeParameters[typeParameterName] = resolvedTypeDefArg;
																}
															}
														}
													}
												}
											}
										}
									}
									// Stops after the first resolved type that extends the
									// potential type, even if its type arguments could not be
									// paired.
									break;
								}
							}
						}
					}
				}
			}
		}

		#endregion

		#region GetUsedTypeParameters

		/// <summary>
		/// Gets the type parameters of a generic method that are referenced by its parameters or return type.
		/// </summary>
		/// <param name="member">The <see cref="ITypeMemberDefinition"/> to examine.</param>
		/// <returns>A dictionary with an unresolved entry for each referenced type parameter, or <see langword="null"/> if there is none.</returns>
		public IDictionary<string, ITypeReference> GetUsedTypeParameters(ITypeMemberDefinition member)
		{
			// Returns null rather than an empty map for non-generic methods, methods without type
			// parameters and methods without parameters, so callers must check for null.
			if ((member == null) || (!member.IsGenericMethod))
				return null;

			IList<ITypeParameter> typeParameters = member.TypeParameters;
			if ((typeParameters == null) || (typeParameters.Count <= 0))
				return null;

			IList<IParameterDefinition> parameters = member.Parameters;
			if ((parameters == null) || (parameters.Count <= 0))
				return null;

			// Maps each type parameter name (case-folded when needed) to whether the signature
			// references it; duplicate names collapse into one entry.
			Dictionary<string, bool> referencedTypeParameters = new Dictionary<string, bool>();
			foreach (ITypeParameter typeParameter in typeParameters)
			{
				if ((typeParameter != null) && (!string.IsNullOrEmpty(typeParameter.Name)))
					referencedTypeParameters[IsCaseSensitive ? typeParameter.Name : typeParameter.Name.ToUpperInvariant()] = false;
			}

			foreach (IParameterDefinition parameter in parameters)
			{
				if ((parameter != null) && (parameter.Type != null))
					RecursivelyMarkMethodTypeParametersAsUnresolvedRecursiveQualifiedName(referencedTypeParameters, parameter.Type.QualifiedName);
			}

			// The return type is searched too, so a parameter used there, or in a lambda's return
			// type, is also counted.
			if (member.ReturnType != null)
				RecursivelyMarkMethodTypeParametersAsUnresolvedRecursiveQualifiedName(referencedTypeParameters, member.ReturnType.QualifiedName);

			IDictionary<string, ITypeReference> unresolvedTypeParameters = null;
			foreach (KeyValuePair<string, bool> entry in referencedTypeParameters)
			{
				if (entry.Value)
				{
					if (unresolvedTypeParameters == null)
						unresolvedTypeParameters = new Dictionary<string, ITypeReference>();
					// A null value means "not inferred yet"; the later steps fill it and stop once
					// none are left null.
					unresolvedTypeParameters[entry.Key] = null;
				}
			}
			return unresolvedTypeParameters;
		}

		#endregion

		#region InferFromTypeDefinitions

		/// <summary>
		/// Resolves the unresolved type parameters by pairing each potential type definition with the resolved type definition at the same position.
		/// </summary>
		/// <param name="context">The relative <see cref="ResolutionContext"/>.</param>
		/// <param name="unresolvedTypeParameters">A <see cref="IDictionary&lt;String,ITypeReference&gt;"/> containing mappings of unresolved type parameters by name to their resolved type references.</param>
		/// <param name="resolvedAssemblySet">The resolved type definitions, by position.</param>
		/// <param name="possibleCycleResolveCandidates">The potential type definitions, by position.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void InferFromTypeDefinitions(ResolutionContext context, IDictionary<string, ITypeReference> unresolvedTypeParameters, ITypeDefinition[] resolvedAssemblySet, IEnumerable<ITypeDefinition> possibleCycleResolveCandidates)
		{
			// Candidates and resolved types are paired by position: the n-th candidate is matched
			// with resolvedAssemblySet[n].
			if ((resolvedAssemblySet != null) && (possibleCycleResolveCandidates != null))
			{
				int resolvedTypeArgumentSetCount = 0;
				foreach (ITypeDefinition potentialTypeDefinition in possibleCycleResolveCandidates)
				{
					if (potentialTypeDefinition != null)
					{
						// The counter advances even for null candidates, which keeps the pairing
						// aligned; for example, candidates {null, X} pair X with index 1.
						int i = resolvedTypeArgumentSetCount;
						if (i < resolvedAssemblySet.Length)
						{
							ITypeDefinition resolvedTypeDefinition = resolvedAssemblySet[i];
							if (resolvedTypeDefinition != null)
							{
								if (context.IsTypeDefinitionExtension(potentialTypeDefinition, resolvedTypeDefinition))
									RecursivelyResolveCyclePositionsRecursiveTypeReference(context, unresolvedTypeParameters, resolvedTypeDefinition, potentialTypeDefinition);

								// Returns early once every parameter has a value, so later
								// positions cannot replace anything already inferred.
								if (!unresolvedTypeParameters.Any(x => x.Value == null))
								{
									return;
								}
							}
						}
					}

					resolvedTypeArgumentSetCount++;
				}
			}
		}

		#endregion
	}
}

/*
 * Wraps an anonymous function as a type definition whose only member is a single method built from
 * the target type's first method, after the target's generic type parameters are replaced by
 * caller-supplied mappings. The constructor does all the work: it substitutes type arguments,
 * rebuilds the constructed type, copies that method's parameters onto a new member owned by this
 * wrapper, and freezes the result. Everything else is forwarded to the wrapped function through
 * the base wrapper, apart from `Members` and `ReturnExpression`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

namespace ReflectionModel
{
    internal class TargetTypeDefinitionWrapper : ReflectionTypeDefinitionWrapper
    {
        private const TypeMemberDefinitionBase.TypeMemberFlags MethodMemberFlags = (TypeMemberDefinitionBase.TypeMemberFlags)0x10000200;

        /// <summary>
        /// Set once in the constructor and made read-only there; holds zero or one method member.
        /// </summary>
        private TypeMemberCollection members;
        private AnonymousFunction anonymousFunction;

        public TargetTypeDefinitionWrapper(AnonymousFunction wrappedTypeDef, ConstructedTypeDefinition targetTypeDef, IDictionary<string, ITypeReference> mappings, bool isCaseSensitive)
            : base(wrappedTypeDef)
        {
            if (wrappedTypeDef == null) throw new ArgumentNullException("wrappedTypeDef");
            if (targetTypeDef == null) throw new ArgumentNullException("mapToTypeDef");
            if (mappings == null) throw new ArgumentNullException("mappings");
            this.anonymousFunction = wrappedTypeDef;

            // Collects the substituted type arguments in their original order, so argument
            // positions still line up with the generic definition's parameters.
            var typeArgumentList = new TypeReferenceCache();
            foreach (var typeArgument in targetTypeDef.TypeArguments)
            {
                if ((typeArgument != null) && typeArgument.IsTypeParameter)
                {
                    var typeParameter = typeArgument as ITypeParameter;
                    if ((typeParameter != null) && !String.IsNullOrEmpty(typeParameter.Name))
                    {
                        ITypeReference mapTo;
                        // When matching is not case-sensitive, the name is upper-cased before
                        // lookup, so the mapping keys must already be upper-case: with mappings
                        // {"T": int}, a parameter named "t" looks up "T" and maps to int.
                        if (mappings.TryGetValue(isCaseSensitive ? typeParameter.Name : typeParameter.Name.ToUpperInvariant(), out mapTo) && (mapTo != null))
                        {
                            typeArgumentList.Add(mapTo);
                            continue;
                        }
                    }
                }

                // Anything not replaced is kept as-is, including null arguments and parameters
                // with no mapping or a null mapping.
                typeArgumentList.Add(typeArgument);
            }

            // Update type arguments
            targetTypeDef = new ConstructedTypeDefinition(targetTypeDef.WrappedTypeDefinition, typeArgumentList, targetTypeDef.DeclaringType, isCaseSensitive);

            // Stays null when the target has no members or no method, leaving the member
            // collection empty.
            MethodMember memberInfo = null;
            if (targetTypeDef.Members != null)
            {
                // Only the first method-kind member is used; any later overloads are ignored.
                var member = targetTypeDef.Members
                    .FirstOrDefault(m => m.Kind == TypeMemberDefinitionKind.Method);
                if (member != null)
                {
                    memberInfo = new MethodMember()
                    {
                        OwningType = this,
                        MemberFlags = MethodMemberFlags,
                        MemberName = Resources2.ResourceStrings.GetStringAt(19689),
                    };
                    // A null parameter list leaves the new member's parameters unset rather than
                    // giving it an empty collection.
                    if (member.Parameters != null)
                    {
                        memberInfo.parameters = new ParameterCollection();
                        foreach (var memberParameter in member.Parameters)
                        {
                            // Null entries are dropped, so the copied parameter list can be
                            // shorter than the source list.
                            if (memberParameter != null)
                            {
                                var parameterInfo = new ParameterDefinition()
                                {
                                    declaringMember = memberInfo,
                                    parameterName = (memberParameter.Name != null ? memberParameter.Name : null),
                                    parameterType = memberParameter.Type,
                                };
                                memberInfo.parameters.Add((IParameterDefinition)parameterInfo);
                            }
                        }
                        // Frozen after filling, because the parameters are meant to be fixed once
                        // the member exists.
                        memberInfo.parameters.IsReadOnlyCore = true;
                    }
                }
            }

            // Create members collection
            members = new TypeMemberCollection();
            if (memberInfo != null)
                members.Add((ITypeMemberDefinition)memberInfo);
            members.IsReadOnlyCore = true;
        }

        /// <summary>
        /// The body expression of the wrapped anonymous function, which is not reachable through
        /// the type-definition interface.
        /// </summary>
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression ReturnExpression
        {
            get { return this.anonymousFunction.ReturnExpression; }
        }

        /// <summary>
        /// Replaces the forwarded member list with the single synthesized method, so callers see
        /// only that method and not the anonymous function's own members.
        /// </summary>
        public override ITypeMemberDefinitionCollection Members
        {
            get { return (members == null ? TypeMemberCollection.Empty : members); }
        }

    }

}

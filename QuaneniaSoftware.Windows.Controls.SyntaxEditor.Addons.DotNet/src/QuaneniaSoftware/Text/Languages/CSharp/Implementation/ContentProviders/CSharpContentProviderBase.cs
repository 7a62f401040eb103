namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
	using Support;

    /// <devdoc>
    ///   Defines a base content provider for C# language support.
    /// </devdoc>
    public abstract class CSharpContentProviderBase : DotNetContentProviderBase {

		#region Constructors/Finalizer

        /// <summary>Initializes a new instance of the <see cref="CSharpContentProviderBase"/> class.</summary>
        /// <param name="projectAssembly">The project assembly that will be used to satisfy requests.</param>
		protected CSharpContentProviderBase(IProjectAssembly projectAssembly) : base(projectAssembly) {}

		#endregion

        /// <summary>
        /// Returns the shortened identifier for an identifier if it exists.
        /// </summary>
        /// <param name="qualifiedName">The identifier to evaluate.</param>
        /// <returns>The shortened identifier name.</returns>
        static string ToNativeTypeKeyword(IQualifiedName qualifiedName) {
            if (qualifiedName != null) {
                // Only the two-part form "global" plus a dotted name maps to a keyword; any other
                // count returns null, and the caller then writes the simple name.
                switch (qualifiedName.Identifiers.Count) {
                    case 2:
                        ISimpleName typeName = qualifiedName.Identifiers[0];
                        if ((typeName != null) && (typeName.Text == "global"))
                        {
                            typeName = qualifiedName.Identifiers[1];
                            if (typeName != null)
                                return ToNativeTypeKeyword("global::" + typeName.Text);
                        }
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the shortened identifier for an identifier if it exists.
        /// </summary>
        /// <param name="identifier">The identifier to evaluate.</param>
        /// <returns>The shortened identifier name.</returns>
        internal static string ToNativeTypeKeyword(string identifier) {
            // Only the exact "global::"-prefixed names below map to keywords; unmatched input,
            // including null, returns null.
            switch (identifier) {
                case "global::System.Boolean":
                    return "bool";
                case "global::System.Byte":
                    return "byte";
                case "global::System.Char":
                    return "char";
                case "global::System.Decimal":
                    return "decimal";
                case "global::System.Double":
                    return "double";
                case "global::System.Int16":
                    return "short";
                case "global::System.Int32":
                    return "int";
                case "global::System.Int64":
                    return "long";
                case "global::System.Void":
                    return "void";
                case "global::System.Int8":
                    return "sbyte";
                case "global::System.Single":
                    return "float";
                case "global::System.String":
                    return "string";
                case "global::System.UInt16":
                    return "ushort";
                case "global::System.UInt32":
                    return "uint";
                case "global::System.UInt64":
                    return "ulong";
                default:
                    return null;
            }
        }

		/// <summary>
		/// Appends an entity definition snippet.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		/// <param name="memberDef">The member definition.</param>
		/// <param name="typeRefDisplayOptions">The type reference display options.</param>
		/// <param name="defaultTypeNameMarkup">The default entity name, with the right markup if supported.</param>
		protected static void AppendMethodDefinition(StringBuilder htmlSnippet, ITypeMemberDefinition memberDef, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup) {

			// Check parameters
			if (htmlSnippet == null)
                throw new ArgumentNullException(nameof(htmlSnippet));

			// Check for a named member
			if (memberDef != null) {

				// Try to get the declaring type
				var declaringTypeDef = memberDef.DeclaringType;
				if (declaringTypeDef != null) {
					// The declaring type goes first so the member reads as Type.Member, and it
					// uses the same display options.
					AppendTypeReference(htmlSnippet, declaringTypeDef, typeRefDisplayOptions, defaultTypeNameMarkup);
					htmlSnippet.Append('.');
				}

				// Handle normal names
				htmlSnippet.Append(HtmlContentProvider.Escape(memberDef.Name));

				// Only generic method definitions get a type parameter list after the name.
				if (memberDef.IsGenericMethodDefinition)
					AppendTypeParameters(htmlSnippet, memberDef.TypeParameters, typeRefDisplayOptions, defaultTypeNameMarkup);

			}
			else
				htmlSnippet.Append(defaultTypeNameMarkup);
		}

		/// <summary>
		/// Appends a snippet of generated HTML for parameters.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		/// <param name="memberDef">The member definition.</param>
		/// <param name="typeRefDisplayOptions">The type reference display options.</param>
		/// <param name="defaultTypeNameMarkup">The default entity name, with the right markup if supported.</param>
		/// <param name="currentParameterIndex">The index of the current parameter.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected static void AppendParameters(StringBuilder htmlSnippet, ITypeMemberDefinition memberDef, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup, int? currentParameterIndex) {
			var paramCollection = memberDef?.Parameters;

			// For an extension method with a known extended type, the receiver parameter is left
			// out of the list and the separators count from the first parameter shown.
			bool skipFirstIfExtension = (memberDef?.IsExtension == true) && (memberDef?.ExtensionType != null);
			int firstParam = ((skipFirstIfExtension) ? 1 : 0);
			for (int i = firstParam; i < paramCollection?.Count; i++) {
                if (i > firstParam)
					htmlSnippet.Append(", ");

				var paramDef = paramCollection?[i];
				if (paramDef != null) {
					bool hasParameterName = true;

					// Check current parameter
					if (currentParameterIndex.GetValueOrDefault() == i && currentParameterIndex.HasValue) {
						// Inside the bold current parameter, the modifier keyword and the type
						// name are written without highlight spans.
						hasParameterName = false;
						htmlSnippet.Append("<strong>");
					}

					// Only one modifier is written, in the order this, out, ref, params.
					if (paramDef.IsExtension) {

						if (hasParameterName)
							htmlSnippet.Append("<span class=\"codeKeyword\">");
						htmlSnippet.Append("this");
						if (hasParameterName)
							htmlSnippet.Append(@"</span>");

					} else if (paramDef.IsOutput) {

						if (hasParameterName)
							htmlSnippet.Append("<span class=\"codeKeyword\">");
						htmlSnippet.Append("out");
						if (hasParameterName)
							htmlSnippet.Append(@"</span>");

					} else if (paramDef.IsByReference) {

						if (hasParameterName)
							htmlSnippet.Append("<span class=\"codeKeyword\">");
						htmlSnippet.Append("ref");
						if (hasParameterName)
							htmlSnippet.Append(@"</span>");

					} else if (paramDef.IsParameterArray) {

						if (hasParameterName)
							htmlSnippet.Append("<span class=\"codeKeyword\">");
						htmlSnippet.Append("params");
						if (hasParameterName)
							htmlSnippet.Append(@"</span>");

					}

					// Optional parameters are wrapped in square brackets, and the closing bracket
					// is written after the name.
					if (paramDef.IsOptional)
						htmlSnippet.Append("[");

                    var hasNamedParamter = typeRefDisplayOptions;
                    // The highlight flag is cleared only on a copy of the options, so the other
                    // parameters keep their highlighting.
                    if (!hasParameterName)
						hasNamedParamter &= ~TypeReferenceDisplayOptions.CanHighlightTypeNames;
					AppendTypeReference(htmlSnippet, paramDef.Type, hasNamedParamter, defaultTypeNameMarkup);

					htmlSnippet.Append(' ');
					// A parameter with no name is shown as "P", so the type is still followed by a
					// name.
					htmlSnippet.Append(paramDef.Name ?? "P");

					if (paramDef.IsOptional)
						htmlSnippet.Append("]");

					// Check current parameter
					if (currentParameterIndex.GetValueOrDefault() == i && currentParameterIndex.HasValue)
						htmlSnippet.Append("</strong>");
				}
				else
					htmlSnippet.Append(defaultTypeNameMarkup);
			}

		}

		/// <summary>
		/// Appends a snippet of generated HTML for type parameters.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		/// <param name="typeParameters">The type arguments.</param>
		/// <param name="typeRefDisplayOptions">The type reference display options.</param>
		/// <param name="defaultTypeNameMarkup">The default entity name, with the right markup if supported.</param>
		protected static void AppendTypeParameters(StringBuilder htmlSnippet, ITypeParameterCollection typeParameters, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup) {
            var typeParametersCount = typeParameters?.Count ?? 0;
			// A null or empty collection writes nothing, not even "<>".
			if (typeParametersCount > 0) {
				// The angle brackets are escaped so that they show as text in the HTML and are not
				// read as tags.
				htmlSnippet.Append(HtmlContentProvider.Escape("<"));
				for (int i = 0; i < typeParameters?.Count; i++) {
                    if (i > 0)
						htmlSnippet.Append(", ");

					var typeParamDef = typeParameters?[i];
					if (typeParamDef != null)
                        AppendTypeReference(htmlSnippet, typeParamDef, typeRefDisplayOptions, defaultTypeNameMarkup);
					else
						htmlSnippet.Append(defaultTypeNameMarkup);
				}
				htmlSnippet.Append(HtmlContentProvider.Escape(">"));
			}
		}

		/// <summary>
		/// Appends a snippet of generated HTML for the given type reference.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		/// <param name="typeRef">The type reference.</param>
		/// <param name="typeRefDisplayOptions">The type reference display options.</param>
		/// <param name="defaultTypeNameMarkup">The default entity name, with the right markup if supported.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected static void AppendTypeReference(StringBuilder htmlSnippet, ITypeReference typeRef, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup) {

			// Check parameters
			if (htmlSnippet == null)
                throw new ArgumentNullException(nameof(htmlSnippet));

			// Check for a named entity
			if (typeRef != null) {

				// Check if this is an anonymous type definition (and is not an array or pointer)
				var typeDef = typeRef as ITypeDefinition;
				// Anonymous types print a localized placeholder instead of the name the compiler
				// generated.
				if (typeDef != null && typeDef.IsAnonymous) {

					bool highlightTypeNames = typeRefDisplayOptions.HasFlag(TypeReferenceDisplayOptions.CanHighlightTypeNames);
					if (highlightTypeNames)
						htmlSnippet.Append("<span class=\"codeType\">");

					htmlSnippet.Append(HtmlContentProvider.Escape(SR.GetString(SRName.IntelliPromptPopupContentCSharpAnonymousType)));

                    if (highlightTypeNames)
						htmlSnippet.Append("</span>");
				}

				// Check if this is an array
				else if (typeDef != null && typeDef.IsArray) {

					List<int> arrayRanks = new List<int>();
					arrayRanks.Add(typeDef.ArrayRank);

					// Check for jagged
					while (typeDef.ElementType != null && typeDef.ElementType.IsArray) {
						typeDef = typeDef.ElementType;
						arrayRanks.Add(typeDef.ArrayRank);
					}

					// typeDef now points at the innermost array, so only the non-array element
					// type is written before the bracket groups.
					AppendTypeReference(htmlSnippet, typeDef.ElementType, typeRefDisplayOptions, defaultTypeNameMarkup);

					foreach (var arrayRank in arrayRanks) {
						htmlSnippet.Append("[");
						// A rank of 2 prints "[,]": one comma fewer than the rank, and a rank of 0
						// or less prints plain "[]".
						if (arrayRank > 0)
							htmlSnippet.Append(new string(',', arrayRank - 1));
						htmlSnippet.Append("]");
					}
                }

				// Check if this is by-reference
				else if (typeDef != null && typeDef.IsByReference) {
					// For a by-reference type only the element type is printed; the ref keyword is
					// written by the parameter code.
					AppendTypeReference(htmlSnippet, typeDef.ElementType, typeRefDisplayOptions, defaultTypeNameMarkup);
				}

				// Check if this is a pointer
				else if (typeDef != null && typeDef.IsPointer) {
					AppendTypeReference(htmlSnippet, typeDef.ElementType, typeRefDisplayOptions, defaultTypeNameMarkup);
					htmlSnippet.Append(@"<span class=""codePunctuation"">*</span>");
				}

				// Regular names
				else {
					IQualifiedName typeName = typeRef.QualifiedName;

                    // We need to special-case Nullable<t> so we can display as t?
                    if (typeName != null && typeName.Identifiers.Count == 2) {
                        ISimpleName ns = typeName.Identifiers[0];
                        if (ns != null && ns.Text == "global") {
                            ns = typeName.Identifiers[1];
                            if (ns != null && ns.Text == "System.Nullable") {

                                ITypeReference nullType = null;
                                // If there is not exactly one type argument, null is passed on and
                                // the default markup is written before the "?".
                                if (typeRef.TypeArguments != null && typeRef.TypeArguments.Count == 1)
                                    nullType = typeRef.TypeArguments[0];

                                AppendTypeReference(htmlSnippet, nullType, typeRefDisplayOptions, defaultTypeNameMarkup);
                                htmlSnippet.Append('?');
                                // Returning here skips the pointer and array suffixes below, which
                                // are never written for a nullable name.
                                return;
                            }
                        }
                    }

					bool outputFullName = typeRefDisplayOptions.HasFlag(TypeReferenceDisplayOptions.FullName);
					bool useNativeTypeKeywords = typeRefDisplayOptions.HasFlag(TypeReferenceDisplayOptions.UseNativeTypeKeywords);
					bool highlightTypeNames = typeRefDisplayOptions.HasFlag(TypeReferenceDisplayOptions.CanHighlightTypeNames);

					// A null or empty result means the type has no keyword, so the qualified name
					// is written instead.
					string shortenedIdentifier = ((useNativeTypeKeywords) ? ToNativeTypeKeyword(typeName) : null);
					if (!string.IsNullOrEmpty(shortenedIdentifier)) {
						// Type parameters are never wrapped in keyword or type spans, even when
						// highlighting is allowed.
						if (highlightTypeNames && (!typeRef.IsTypeParameter))
							htmlSnippet.Append("<span class=\"codeKeyword\">");
						htmlSnippet.Append(HtmlContentProvider.Escape(shortenedIdentifier));
						if (highlightTypeNames && (!typeRef.IsTypeParameter))
							htmlSnippet.Append("</span>");
					} else {

						// The full-name prefix is the declaring type, written recursively for
						// nested types, or else the namespace; type parameters never get a prefix.
						if (outputFullName && (typeDef != null) && (!typeDef.IsTypeParameter)) {

							var declaringTypeDef = typeDef.DeclaringType;
							if (declaringTypeDef != null) {
								AppendTypeReference(htmlSnippet, declaringTypeDef, typeRefDisplayOptions, defaultTypeNameMarkup);
								htmlSnippet.Append(".");
							} else if (!string.IsNullOrEmpty(typeDef.Namespace)) {
								htmlSnippet.Append(HtmlContentProvider.Escape(typeDef.Namespace));
								htmlSnippet.Append(".");
							}

						}

						// Only the last identifier is written as the name, so a fully qualified
						// name is shortened unless the full-name prefix was added above.
						ISimpleName simpleName = ((typeName != null && typeName.Identifiers != null) ? typeName.Identifiers.LastOrDefault() : null);
						if (simpleName != null && !string.IsNullOrEmpty(simpleName.Text)) {
							if (highlightTypeNames && (!typeRef.IsTypeParameter))
								htmlSnippet.Append(@"<span class=""codeType"">");
							htmlSnippet.Append(HtmlContentProvider.Escape(simpleName.Text));
							if (highlightTypeNames && (!typeRef.IsTypeParameter))
								htmlSnippet.Append("</span>");
						}

						if (typeRef.IsGenericType) {

							// Output empty type parameters if it is a type definition with no generics
							if (typeDef != null && typeDef.TypeArguments.Count == 0)
								AppendTypeParameters(htmlSnippet, typeDef.TypeParameters, typeRefDisplayOptions | TypeReferenceDisplayOptions.UseNativeTypeKeywords, defaultTypeNameMarkup);
							else {

								htmlSnippet.Append(HtmlContentProvider.Escape("<"));
								for (int i = 0; i < typeRef.TypeArguments.Count; i++) {
                                    if (i > 0)
										htmlSnippet.Append(", ");
									// Type arguments always use keywords, so List<System.Int32>
									// shows as List<int> even when the caller turned keywords off.
									AppendTypeReference(htmlSnippet, typeRef.TypeArguments[i], typeRefDisplayOptions | TypeReferenceDisplayOptions.UseNativeTypeKeywords, defaultTypeNameMarkup);
								}
								htmlSnippet.Append(HtmlContentProvider.Escape(">"));
							}
						}
					}

					// Check for target type
					if (!typeRef.IsTypeDefinition && typeName != null) {

						if (typeName.PointerLevel > 0)
							htmlSnippet.Append(new string('*', typeName.PointerLevel));

						if (typeName.HasArrayRankSpecifiers) {
							var rankSpecifiers = typeName.ArrayRankSpecifiers;
							if (rankSpecifiers != null) {
								foreach (int arrayRank in rankSpecifiers) {
									htmlSnippet.Append("[");
									// Unlike the definition branch above, this one prints plain
									// "[]" for a rank of 1 or less, and "[,]" for a rank of 2.
									if (arrayRank > 1)
										htmlSnippet.Append(new string(',', arrayRank - 1));
									htmlSnippet.Append("]");
								}
							}
						}
					}
				}

			} else
				htmlSnippet.Append(defaultTypeNameMarkup);
		}

		/// <summary>
		/// Formats a cref attribute value.
		/// </summary>
		/// <param name="cref">The cref attribute value to format.</param>
		/// <returns>The formatted cref attribute value.</returns>
		protected override string FormatCRef(string cref) {
            if (cref == null)
				return null;

			// Strip out the member kind prefix
			if ((cref.Length >= 2) && (cref[1] == ':'))
				cref = cref.Substring(2);

			// Replace braces with pointy brackets
			cref = cref.Replace('{', '<').Replace('}', '>');

			// Clean up a few things
			cref = cref.Replace(ResourceStrings.LookupString(2223), ResourceStrings.LookupString(2228))
				.Replace(ResourceStrings.LookupString(2233), ResourceStrings.LookupString(2238))
				.Replace(ResourceStrings.LookupString(2247), ResourceStrings.LookupString(2252))
				.Replace(ResourceStrings.LookupString(2265), ResourceStrings.LookupString(2270))
				.Replace(ResourceStrings.LookupString(2283), ResourceStrings.LookupString(2288))
				.Replace(ResourceStrings.LookupString(2305), ResourceStrings.LookupString(2310))
				.Replace(ResourceStrings.LookupString(2331), ResourceStrings.LookupString(2336));
			return cref;
		}
    }
}

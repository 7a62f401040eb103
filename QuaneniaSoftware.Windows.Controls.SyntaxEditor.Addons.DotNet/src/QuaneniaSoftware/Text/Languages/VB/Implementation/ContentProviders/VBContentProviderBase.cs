using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.VB.Resources;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation.ContentProviders {
	/// <summary>
	/// Represents an HTML content provider for the VB language.
	/// </summary>
	public abstract class VBContentProviderBase : DotNetContentProviderBase {


		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="projectAssembly">An <see cref="IProjectAssembly" /> that provides type context information.</param>
		protected VBContentProviderBase(IProjectAssembly projectAssembly) : base(projectAssembly) {}
		
		/// <summary>
		/// Returns a native type name where possible based on a qualified name.
		/// </summary>
		/// <param name="qualifiedName">The name of the type as a qualified name.</param>
		/// <returns>
		/// The native type name where possible or <c>null</c> if no native type keyword is applicable.
		/// </returns>
		private static string FilterNativeTypeKeyword(IQualifiedName qualifiedName) {
			if (qualifiedName != null) {
				// Only two-part names such as System.Int32 can map to a keyword. Nested or longer
				// names return null and fall through to normal name display.
				switch (qualifiedName.Identifiers.Count) {
					case 2: {
						var identifier1 = qualifiedName.Identifiers[0];
						if ((identifier1 != null) && (identifier1.Text == "System")) {
							var identifier2 = qualifiedName.Identifiers[1];
							if (identifier2 != null) {
								return GetSpecialMemberDisplayName("System." + identifier2.Text);
							}
						}
						break;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns a native type name where possible based on a qualified name.
		/// </summary>
		/// <param name="qualifiedTypeName">The name of the type as a qualified type name.</param>
		/// <returns>
		/// The native type name where possible or <c>null</c> if no native type keyword is applicable.
		/// </returns>
		internal static string GetSpecialMemberDisplayName(string qualifiedTypeName) {
			// Unlisted System types return null, and callers then write the plain type name.
			switch (qualifiedTypeName) {
				case "System.Boolean": return "Boolean";
				case "System.Byte": return "Byte";
				case "System.Char": return "Char";
				// System.DateTime maps to the "Date" keyword.
				case "System.DateTime": return "Date";
				case "System.Decimal": return "Decimal";
				case "System.Double": return "Double";
				case "System.Int16": return "Short";
				case "System.Int32": return "Integer";
				case "System.Int64": return "Long";
				case "System.Object": return "Object";
				case "System.SByte": return "SByte";
				case "System.Single": return "Single";
				case "System.String": return "String";
				case "System.UInt16": return "UShort";
				case "System.UInt32": return "UInteger";
				case "System.UInt64": return "ULong";
			}

			return null;
		}

		/// <summary>
		/// Appends the specified method definition.
		/// </summary>
		/// <param name="htmlSnippet">A <see cref="StringBuilder" />.</param>
		/// <param name="memberDef">An <see cref="ITypeMemberDefinition" />.</param>
		/// <param name="typeRefDisplayOptions">The <see cref="TypeReferenceDisplayOptions" />.</param>
		/// <param name="defaultTypeNameMarkup">The default markup to display if the type could not be determined.</param>
		protected static void AppendMethodDefinition(StringBuilder htmlSnippet, ITypeMemberDefinition memberDef, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup) {
			if (htmlSnippet == null) throw new ArgumentNullException("htmlSnippet");

			if (memberDef != null) {
				// The extension marker text is written before the declaring type and name.
				if (memberDef.IsExtension)
					htmlSnippet.Append(HtmlContentProvider.Escape(VBEditorResources.IntelliPromptPopupContentExtensionMethod));

				if (memberDef.DeclaringType != null) {
					AppendTypeReference(htmlSnippet, memberDef.DeclaringType, typeRefDisplayOptions, defaultTypeNameMarkup);
					htmlSnippet.Append(".");
				}

				htmlSnippet.Append(HtmlContentProvider.Escape(memberDef.Name));

				if (memberDef.IsGenericMethodDefinition) {
					AppendTypeParameters(htmlSnippet, memberDef.TypeParameters, typeRefDisplayOptions, defaultTypeNameMarkup);
				}
			}
			else
				htmlSnippet.Append(defaultTypeNameMarkup);
		}

		/// <summary>
		/// Appends the specified parameters.
		/// </summary>
		/// <param name="htmlSnippet">A <see cref="StringBuilder" />.</param>
		/// <param name="memberDef">An <see cref="ITypeMemberDefinition" />.</param>
		/// <param name="typeRefDisplayOptions">The <see cref="TypeReferenceDisplayOptions" />.</param>
		/// <param name="defaultTypeNameMarkup">The default markup to display if the type could not be determined.</param>
		/// <param name="currentParameterIndex">The index of the current parameter.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected static void AppendParameters(StringBuilder htmlSnippet, ITypeMemberDefinition memberDef, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup, int? currentParameterIndex) {
			IParameterDefinitionCollection parameters = memberDef!= null?memberDef.Parameters:null;
			if (parameters != null) {
				// For an extension method with a known extension type, the first parameter is the
				// receiver and is not shown. The comma check uses startIndex so no leading ", "
				// appears.
				bool skipFirstParameter = ((memberDef != null) && (memberDef.IsExtension) && (memberDef.ExtensionType != null));
				int startIndex = (skipFirstParameter ? 1 : 0);
				for (int i = startIndex; i < parameters.Count; i++) {
					if (i > startIndex)
						htmlSnippet.Append(", ");
					IParameterDefinition parameterDef = parameters[i];
					if (parameterDef != null) {
						bool useAccentColor = true;
						// The current parameter is bolded, and accent spans are suppressed inside
						// it so the whole parameter takes the bold style. Type-name highlighting
						// is also cleared for it at the step below.
						if ((currentParameterIndex != null) && (currentParameterIndex.Value == i)) {
							useAccentColor = false;
							htmlSnippet.Append("<b>");
						}

						if (parameterDef.IsOptional) {
							if (useAccentColor)
								htmlSnippet.Append("<span class='intelliPromptAccentColor'>");
							htmlSnippet.Append(HtmlContentProvider.Escape(VBEditorResources.IntelliPromptPopupContentOptional));
							if (useAccentColor)
								htmlSnippet.Append("</span>");
						}

						// An out parameter is also shown as ByRef, since ByRef is the only
						// modifier this output uses for it. ByVal is written only for parameter
						// arrays, and only when the parameter is neither ByRef nor out.
						if (parameterDef.IsByReference || parameterDef.IsOutput) {
							if (useAccentColor)
								htmlSnippet.Append("<span class='intelliPromptAccentColor'>");
							htmlSnippet.Append(HtmlContentProvider.Escape(VBEditorResources.IntelliPromptPopupContentByRef));
							if (useAccentColor)
								htmlSnippet.Append("</span>");
						}
						else if (parameterDef.IsParameterArray) {
							if (useAccentColor)
								htmlSnippet.Append("<span class='intelliPromptAccentColor'>");
							htmlSnippet.Append(HtmlContentProvider.Escape(VBEditorResources.IntelliPromptPopupContentByVal));
							if (useAccentColor)
								htmlSnippet.Append("</span>");
						}

						// The parameter name is appended without escaping. "param" is written when
						// the name is null.
						htmlSnippet.Append(parameterDef.Name??"param");

						if (useAccentColor)
							htmlSnippet.Append("<span class='intelliPromptAccentColor'>");
						htmlSnippet.Append(" " + HtmlContentProvider.Escape(VBEditorResources.IntelliPromptPopupContentAs) + " ");
						if (useAccentColor)
							htmlSnippet.Append("</span>");

						var finalTypeRefDisplayOptions = typeRefDisplayOptions;
						if (!useAccentColor)
							finalTypeRefDisplayOptions &= ~TypeReferenceDisplayOptions.CanHighlightTypeNames;

						AppendTypeReference(htmlSnippet, parameterDef.Type, finalTypeRefDisplayOptions, defaultTypeNameMarkup);

						if (currentParameterIndex != null && currentParameterIndex.Value == i)
							htmlSnippet.Append("</b>");
					}
					else
						htmlSnippet.Append(defaultTypeNameMarkup);
				}
			}
		}

		/// <summary>
		/// Appends the specified type parameters.
		/// </summary>
		/// <param name="htmlSnippet">A <see cref="StringBuilder" />.</param>
		/// <param name="typeParameters">An <see cref="ITypeParameterCollection" />.</param>
		/// <param name="typeRefDisplayOptions">The <see cref="TypeReferenceDisplayOptions" />.</param>
		/// <param name="defaultTypeNameMarkup">The default markup to display if the type could not be determined.</param>
		protected static void AppendTypeParameters(StringBuilder htmlSnippet, ITypeParameterCollection typeParameters, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup) {
			if ((typeParameters != null) && (typeParameters.Count > 0)) {
				// Nothing is written for a null or empty collection, so callers need no check
				// before calling this.
				htmlSnippet.Append("(Of ");
				for (int i = 0; i < typeParameters.Count; i++) {
					if (i > 0)
						htmlSnippet.Append(", ");

					ITypeParameter typeParameter = typeParameters[i];
					if (typeParameter != null)
						AppendTypeReference(htmlSnippet, typeParameter, typeRefDisplayOptions, defaultTypeNameMarkup);
					else
						htmlSnippet.Append(defaultTypeNameMarkup);
				}
				htmlSnippet.Append(")");
			}
		}

		/// <summary>
		/// Appends the specified type reference.
		/// </summary>
		/// <param name="htmlSnippet">A <see cref="StringBuilder" />.</param>
		/// <param name="typeRef">An <see cref="ITypeReference" />.</param>
		/// <param name="typeRefDisplayOptions">The <see cref="TypeReferenceDisplayOptions" />.</param>
		/// <param name="defaultTypeNameMarkup">The default markup to display if the type could not be determined.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected static void AppendTypeReference(StringBuilder htmlSnippet, ITypeReference typeRef, TypeReferenceDisplayOptions typeRefDisplayOptions, string defaultTypeNameMarkup) {
			if (htmlSnippet == null) throw new ArgumentNullException("htmlSnippet");

			if (typeRef != null) {
				// A type definition is a subclass of type reference, but type references do not contain metadata details like the declaring type, etc.
				var typeDef = typeRef as ITypeDefinition;
				// Anonymous types have no usable name, so a fixed label is written and no generic
				// or array handling applies.
				if ((typeDef != null) && typeDef.IsAnonymous) {
					//  This is an anonymous type, so output a friendly name
					var canHighlightTypeName = ((typeRefDisplayOptions & TypeReferenceDisplayOptions.CanHighlightTypeNames) == TypeReferenceDisplayOptions.CanHighlightTypeNames);
					if (canHighlightTypeName)
						htmlSnippet.Append("<span class='intelliPromptTypeReference'>");
					htmlSnippet.Append(HtmlContentProvider.Escape(SR.GetString(SRName.IntelliPromptPopupContentVBAnonymousType)));
					if (canHighlightTypeName)
						htmlSnippet.Append("</span>");
					return;
				}

				if ((typeDef != null) && typeDef.IsArray) {
					//  Since VB represents array ranks in reverse of C#, we'll store the ranks of cascaded arrays into a list
					List<int> arrayRanks = new List<int>();
					// The outermost rank is recorded first and each nested element array's rank
					// after it, so the ranks print outer to inner after the innermost element
					// type. For example, an array of rank-2 arrays of Integer yields ranks [1, 2]
					// and prints "Integer()(,)".
					arrayRanks.Add(typeDef.ArrayRank);
					while ((typeDef.ElementType != null) && typeDef.ElementType.IsArray) {
						typeDef = typeDef.ElementType;
						arrayRanks.Add(typeDef.ArrayRank);
					}

					// After the loop typeDef is the innermost array, so its element type is the
					// first non-array type and is written once before all the rank parentheses.
					AppendTypeReference(htmlSnippet, typeDef.ElementType, typeRefDisplayOptions, defaultTypeNameMarkup);

					foreach (int arrayRank in arrayRanks) {
						htmlSnippet.Append("(");

						//  Now append commas
						if (arrayRank > 0)
							htmlSnippet.Append(new string(',', arrayRank - 1));

						htmlSnippet.Append(")");
					}
				}
				else if ((typeDef != null) && typeDef.IsByReference) {
					AppendTypeReference(htmlSnippet, typeDef.ElementType, typeRefDisplayOptions, defaultTypeNameMarkup);
				}
				else if ((typeDef != null) && typeDef.IsPointer) {
					AppendTypeReference(htmlSnippet, typeDef.ElementType, typeRefDisplayOptions, defaultTypeNameMarkup);
				}
				else {
					var qualifiedName = typeRef.QualifiedName;

					//  Handle Nullable<>
					if ((qualifiedName != null) && (qualifiedName.Identifiers.Count == 2)) {
						var identifier = qualifiedName.Identifiers[0];
						if ((identifier != null) && (identifier.Text == "System")) {
							identifier = qualifiedName.Identifiers[1];
							if ((identifier != null) && (identifier.Text == "Nullable`1")) {
								// Discover the type argument
								var typeArgument = ((typeRef.TypeArguments != null) && (typeRef.TypeArguments.Count == 1)? typeRef.TypeArguments[0] : null);
								AppendTypeReference(htmlSnippet, typeArgument, typeRefDisplayOptions, defaultTypeNameMarkup);
								htmlSnippet.Append("?");
								return;
							}
						}
					}

					bool fullName = ((typeRefDisplayOptions & TypeReferenceDisplayOptions.FullName) == TypeReferenceDisplayOptions.FullName);
					bool useNativeTypeKeywords = ((typeRefDisplayOptions & TypeReferenceDisplayOptions.UseNativeTypeKeywords) == TypeReferenceDisplayOptions.UseNativeTypeKeywords);
					bool canHighlightTypeNames = ((typeRefDisplayOptions & TypeReferenceDisplayOptions.CanHighlightTypeNames) == TypeReferenceDisplayOptions.CanHighlightTypeNames);

					// Check for native type keyword
					string nativeTypeKeyword = (useNativeTypeKeywords ? FilterNativeTypeKeyword(qualifiedName) : null);
					if (!String.IsNullOrEmpty(nativeTypeKeyword)) {
						// Type parameters are never wrapped in a highlight span, even when
						// highlighting is allowed.
						if (canHighlightTypeNames && !typeRef.IsTypeParameter)
							htmlSnippet.Append("<span class='intelliPromptAccentColor'>");
						htmlSnippet.Append(HtmlContentProvider.Escape(nativeTypeKeyword));
						if (canHighlightTypeNames && !typeRef.IsTypeParameter)
							htmlSnippet.Append("</span>");
					}
					else {
						// Add declaring type/namespace if necessary
						if (fullName && (typeDef != null) && !typeDef.IsTypeParameter) {
							if (typeDef.DeclaringType != null) {
								AppendTypeReference(htmlSnippet, typeDef.DeclaringType, typeRefDisplayOptions, defaultTypeNameMarkup);
								htmlSnippet.Append(".");
							}
							else if (!String.IsNullOrEmpty(typeDef.Namespace)) {
								htmlSnippet.Append(HtmlContentProvider.Escape(typeDef.Namespace));
								htmlSnippet.Append(".");
							}
						}

						// Try to last qualified name identifier
						var lastIdentifier = ((qualifiedName != null) && (qualifiedName.Identifiers != null) ? qualifiedName.Identifiers.LastOrDefault() : null);
						if ((lastIdentifier != null) && !String.IsNullOrEmpty(lastIdentifier.Text)) {
							if (canHighlightTypeNames && !typeRef.IsTypeParameter)
								htmlSnippet.Append("<span class='intelliPromptTypeReference'>");
							htmlSnippet.Append(HtmlContentProvider.Escape(lastIdentifier.Text));
							if (canHighlightTypeNames && !typeRef.IsTypeParameter)
								htmlSnippet.Append("</span>");
						}

						// Handle generic types
						if (typeRef.IsGenericType) {
							// An open generic definition has no type arguments, so its declared
							// type parameters are listed instead. A constructed type lists its
							// actual arguments.
							if ((typeDef != null) && (((ITypeReference)typeDef).TypeArguments.Count == 0))
								AppendTypeParameters(htmlSnippet, typeDef.TypeParameters, typeRefDisplayOptions | TypeReferenceDisplayOptions.UseNativeTypeKeywords, defaultTypeNameMarkup);
							else {
								htmlSnippet.Append("(Of ");
								for (int i = 0; i < typeRef.TypeArguments.Count; i++) {
									if (i > 0)
										htmlSnippet.Append(", ");

									// Generic arguments always use native keywords, whatever the
									// caller's options, so a list of Int32 shows as "(Of
									// Integer)".
									AppendTypeReference(htmlSnippet, typeRef.TypeArguments[i], typeRefDisplayOptions | TypeReferenceDisplayOptions.UseNativeTypeKeywords, defaultTypeNameMarkup);
								}
								htmlSnippet.Append(")");
							}
						}
					}

					// Type definitions already had their array ranks written by the IsArray
					// branch, so rank specifiers from the qualified name are added only for plain
					// references. This avoids writing the same parentheses twice.
					if (!typeRef.IsTypeDefinition &&
						(qualifiedName != null) && (qualifiedName.HasArrayRankSpecifiers)) {
						// Add array rank specifier
						IList<int> arrayRankSpecifiers = qualifiedName.ArrayRankSpecifiers;
						if (arrayRankSpecifiers != null) {
							foreach (int arrayRankValue in arrayRankSpecifiers) {
								htmlSnippet.Append("(");
								// Unlike the array branch above, ranks of 1 or less add no commas
								// here. A value of 3 gives "(,,)".
								if (arrayRankValue > 1)
									htmlSnippet.Append(new string(',', arrayRankValue - 1));
								htmlSnippet.Append(")");
							}
						}
					}
				}

			}
			else
				htmlSnippet.Append(defaultTypeNameMarkup);
		}

		/// <summary>
		/// Formats a content string from a documentation cref attribute.
		/// </summary>
		/// <param name="cref">The cref value to format.</param>
		/// <returns>The formatted value.</returns>
		protected override string FormatCRef(string cref) {
			if (cref == null)
				return null;

			// A leading member-kind prefix such as "T:" or "M:" is dropped. Any character in the
			// first position counts as the prefix when the second is a colon.
			if ((cref.Length >= 2) && (cref[1] == ':')) {
				cref = cref.Substring(2);
			}

			// Closing braces become parentheses. The prefix replacements that follow only match
			// prefixes still present after the first two characters were removed above.
			cref = cref.Replace(@"\.#ctor", ".New").Replace('}', ')');
			cref = cref.
				Replace("#ctor", "New").
				Replace("T:", "Type: ").
				Replace("M:", "Method: ").
				Replace("P:", "Property: ").
				Replace("F:", "Field: ").
				Replace("E:", "Event: ").
				Replace("O:", "Operator: ");

			return cref;
		}
	}
}

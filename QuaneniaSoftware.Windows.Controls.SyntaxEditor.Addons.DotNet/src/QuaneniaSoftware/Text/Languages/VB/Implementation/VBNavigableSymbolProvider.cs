/*
 * Builds navigable symbols for VB type and member declarations. Each symbol pairs an offset to
 * navigate to, the text range the declaration spans (starting at its documentation comment when
 * there is one), and an HTML fragment showing a VB-style signature. CreateTypeSymbol and
 * CreateTypeMemberSymbol pick a keyword from the node id and append modifier text from the base
 * class. They then close the enlarged keyword span before the name. The three static helpers call
 * one another: qualified names print each simple name, simple names print their "(Of ...)" type
 * arguments as qualified names, and parameter lists print each parameter's name and type through
 * both. Member kinds without a case yield null, while type kinds without a case still yield a
 * symbol with no keyword.
 */
namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Text;
    using QuaneniaSoftware.Text.Languages.DotNet;
    using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Languages.VB.Implementation.ContentProviders;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

	/// <summary>
	/// Represents the VB implementation of <see cref="IDotNetNavigableSymbolProvider"/>.
	/// </summary>
	public class VBNavigableSymbolProvider : DotNetNavigableSymbolProviderBase {
		
		/// <summary>
		/// Appends HTML for a parameter list to a string builder.
		/// </summary>
		/// <param name="sb">The string builder to append to.</param>
		/// <param name="parameters">The list of parameters to process.</param>
		private static void AppendParametersHTML(StringBuilder sb, IList<ParameterDeclaration> parameters) {
			// Tracks whether a separator is due, and is cleared only after a non-null parameter is
			// written, so a list like [a, null, b] renders as "a As T, b As U" with no stray
			// comma.
			bool isFirst = true;

			// A null list appends nothing; callers write the surrounding parentheses themselves,
			// so they stay balanced.
			if (parameters != null) {
				foreach (ParameterDeclaration parameter in parameters) {
					if (parameter != null) {
						if (!isFirst)
							sb.Append(", ");
						// The modifier checks below are independent flag tests made in a fixed
						// order (ByRef, then ByVal for Input or Output, then ParamArray), and each
						// matching word is written before the name.
						isFirst = false;

						// Ref keyword
						if ((parameter.Modifiers & ParameterModifiers.ByReference) == ParameterModifiers.ByReference)
							sb.Append("<span class=\"Keyword\">ByRef</span> ");

						// In or out
						if ((parameter.Modifiers & ParameterModifiers.Input) == ParameterModifiers.Input ||
							(parameter.Modifiers & ParameterModifiers.Output) == ParameterModifiers.Output)
							sb.Append("ByVal ");

						// Params keyword
						if ((parameter.Modifiers & ParameterModifiers.ParameterArray) == ParameterModifiers.ParameterArray)
							sb.Append("<span class=\"Keyword\">ParamArray</span> ");

						// Name
						if (parameter.Name != null)
							AppendSimpleNameHTML(sb, parameter.Name);
						else
							sb.Append("?");

						// Type
						sb.Append(" As ");
						// Types are printed with qualifiers, so an alias or Global prefix can
						// appear. A missing name or type prints "?" so the "Name As Type" shape is
						// kept.
						if (parameter.Type != null)
							AppendQualifiedNameHTML(sb, parameter.Type, true);
						else
							sb.Append("?");

					}
				}
			}
		}

		/// <summary>
		/// Appends HTML for a qualified name to a string builder.
		/// </summary>
		/// <param name="sb">The string builder to append to.</param>
		/// <param name="qualifiedName">The qualified name to process.</param>
		/// <param name="includeQualifiers"><c>true</c> to include the alias or global qualifier; otherwise, <c>false</c>.</param>
		private static void AppendQualifiedNameHTML(StringBuilder sb, QualifiedName qualifiedName, bool includeQualifiers) {
			// A null name or one without identifiers appends nothing at all, not even its array
			// ranks.
			if ((qualifiedName != null) && (qualifiedName.HasIdentifiers)) {
				bool includeIdentifiers = true;

				// Qualifiers are written only when requested, and a non-empty alias takes
				// precedence over the global flag.
				if (includeQualifiers) {
					// Alias
					if (!String.IsNullOrEmpty(qualifiedName.Alias)) {
						sb.Append(HtmlContentProvider.Escape(qualifiedName.Alias));
						sb.Append(".");
					}
					else if (qualifiedName.IsGlobal) {
						// Doubles as a flag: it stays null unless the special-name lookup below
						// returns a value, and only a null value leads to the "Global." prefix.
						string globalMemberNameHTML = null;

						// Transform commonly-used "Global.System.###" to known VB global name
						if (
							qualifiedName.HasIdentifiers &&
							(qualifiedName.Identifiers.Count == 2) &&
							(!qualifiedName.Identifiers[1].HasTypeArguments) &&
							(qualifiedName.Identifiers[0].Text == "System")) {
							// Runs only for a two-part Global.System.X name whose second part has
							// no type arguments. The lookup key is "System." plus that second
							// part. A display name replaces the whole dotted name, and a null
							// result falls back to "Global." followed by the identifiers.
							globalMemberNameHTML = VBContentProviderBase.GetSpecialMemberDisplayName("System." + qualifiedName.Identifiers[1].Text);
							if (globalMemberNameHTML != null) {
								sb.Append(HtmlContentProvider.Escape(globalMemberNameHTML));
								// Only the identifiers are suppressed; array rank specifiers are
								// still appended after the display name.
								includeIdentifiers = false;
							}
						}

						if (globalMemberNameHTML == null)
							sb.Append("Global.");
					}
				}

				// Identifiers
				if (includeIdentifiers) {
					bool isFirstIdentifier = true;
					foreach (SimpleName simpleName in qualifiedName.Identifiers) {
						if (!isFirstIdentifier)
							sb.Append(".");
						isFirstIdentifier = false;

						AppendSimpleNameHTML(sb, simpleName);
					}
				}

				// Array ranks
				if (qualifiedName.HasArrayRankSpecifiers) {
					// Each rank becomes one parenthesized group holding rank minus one commas:
					// rank 1 gives "()", rank 3 gives "(,,)", and a rank of 0 or less also gives
					// "()".
					foreach (int rank in qualifiedName.ArrayRankSpecifiers) {
						sb.Append("(");
						if (rank > 1)
							sb.Append(new String(',', rank - 1));
						sb.Append(")");
					}
				}
			}
		}

		/// <summary>
		/// Appends HTML for a simple name to a string builder.
		/// </summary>
		/// <param name="sb">The string builder to append to.</param>
		/// <param name="simpleName">The simple name to process.</param>
		private static void AppendSimpleNameHTML(StringBuilder sb, SimpleName simpleName) {
			if (simpleName != null) {
				// The text is escaped before it is appended. Type arguments follow in VB "(Of A,
				// B)" form, each printed with qualifiers through AppendQualifiedNameHTML. That
				// method calls back here, so nested generics such as List(Of Dictionary(Of String,
				// Integer)) render recursively.
				sb.Append(HtmlContentProvider.Escape(simpleName.Text));

				// Process type arguments
				if (simpleName.HasTypeArguments) {
					sb.Append("(Of ");
					bool isFirst = true;
					foreach (QualifiedName typeArgument in simpleName.TypeArguments) {
						if (!isFirst)
							sb.Append(", ");
						isFirst = false;

						AppendQualifiedNameHTML(sb, typeArgument, true);
					}
					sb.Append(")");
				}
			}
		}

		/// <summary>
		/// Creates a navigable symbol for the specified type member declaration.
		/// </summary>
		/// <param name="memberDecl">The type member declaration.</param>
		/// <param name="snapshot">The snapshot.</param>
		/// <returns>The navigable symbol.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		protected override INavigableSymbol CreateTypeMemberSymbol(TypeMemberDeclaration memberDecl, ITextSnapshot snapshot) {
			// Both arguments are required; a null one throws ArgumentNullException.
			if (memberDecl == null)
				throw new ArgumentNullException("memberDecl");
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");

			// Defaults to the declaration start and is moved to the name's start when the name
			// carries an offset; this requires the declaration itself to have a start offset.
			int startOffset = memberDecl.StartOffset.Value;

			// Generate the appropriate member text for display
			StringBuilder sb = new StringBuilder("<pre><span style=\"font-size: 110%\">");
			// The opening span enlarges only the keyword and modifiers; each case ends it with
			// "</span> " so the name renders at normal size.
			switch (memberDecl.Id) {
				// A constructor renders as "Sub", its modifiers, the name and a parameter list;
				// the name and parentheses appear only when the cast succeeds and the name is not
				// null.
				case DotNetAstNodeId.ConstructorDeclaration:

					// Subroutine keyword
					sb.Append("Sub ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Name
					ConstructorDeclaration constructorDecl = memberDecl as ConstructorDeclaration;
					if ((constructorDecl != null) && (constructorDecl.Name != null)) {
						if (constructorDecl.Name.StartOffset.HasValue)
							startOffset = constructorDecl.Name.StartOffset.Value;
						AppendSimpleNameHTML(sb, constructorDecl.Name);

						// Parameters
						sb.Append("(");
						if (constructorDecl.HasParameters)
							AppendParametersHTML(sb, constructorDecl.Parameters);
						sb.Append(")");
					}

					break;
				// Enumeration members get no modifier text, only the keyword and the name.
				case DotNetAstNodeId.EnumerationMemberDeclaration:
					sb.Append("Member ");
					sb.Append("</span> ");

					// Name
					EnumerationMemberDeclaration enumMemberDecl = memberDecl as EnumerationMemberDeclaration;
					if ((enumMemberDecl != null) && (enumMemberDecl.Name != null)) {
						if (enumMemberDecl.Name.StartOffset.HasValue)
							startOffset = enumMemberDecl.Name.StartOffset.Value;
						AppendSimpleNameHTML(sb, enumMemberDecl.Name);
					}

					break;
				case DotNetAstNodeId.EventDeclaration:

					// Event keyword
					sb.Append("Event ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Names
					EventDeclaration eventDecl = memberDecl as EventDeclaration;
					// Several declarators are listed comma-separated, and the navigation offset
					// goes to the first declarator that has a name. Null declarators or names are
					// skipped without a separator.
					if ((eventDecl != null) && (eventDecl.HasDeclarators)) {
						bool isFirst = true;
						foreach (VariableDeclarator variableDecl in eventDecl.Declarators) {
							if ((variableDecl != null) && (variableDecl.Name != null)) {
								if (isFirst) {
									if (variableDecl.Name.StartOffset.HasValue)
										startOffset = variableDecl.Name.StartOffset.Value;
								}
								else
									sb.Append(", ");
								isFirst = false;
								AppendSimpleNameHTML(sb, variableDecl.Name);
							}
						}
					}

					break;
				case DotNetAstNodeId.FieldDeclaration:

					// Field keyword
					FieldDeclaration fieldDecl = memberDecl as FieldDeclaration;
					// Any constant declarator makes the whole line "Const"; otherwise it is "Dim".
					// A mixed declaration therefore shows every name under "Const".
					bool isConst = ((fieldDecl != null) && fieldDecl.HasDeclarators && fieldDecl.Declarators.Any(dclr => (dclr != null) && (dclr.Kind == VariableDeclaratorKind.Constant)));
					sb.Append(isConst ? "Const " : "Dim ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Name
					if ((fieldDecl != null) && fieldDecl.HasDeclarators) {
						bool isFirst = true;
						foreach (VariableDeclarator variableDecl in fieldDecl.Declarators) {
							if ((variableDecl != null) && (variableDecl.Name != null)) {
								if (isFirst) {
									if (variableDecl.Name.StartOffset.HasValue)
										startOffset = variableDecl.Name.StartOffset.Value;
								}
								else
									sb.Append(", ");
								isFirst = false;
								AppendSimpleNameHTML(sb, variableDecl.Name);
							}
						}
					}

					break;
				case DotNetAstNodeId.InterfaceEventDeclaration:

					// Event keyword
					sb.Append("Event ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Name
					InterfaceEventDeclaration interfaceEventDecl = memberDecl as InterfaceEventDeclaration;
					if ((interfaceEventDecl != null) && (interfaceEventDecl.Name != null)) {
						if (interfaceEventDecl.Name.StartOffset.HasValue)
							startOffset = interfaceEventDecl.Name.StartOffset.Value;
						AppendSimpleNameHTML(sb, interfaceEventDecl.Name);
					}

					break;
				// Renders like MethodDeclaration: type parameters are shown as "(Of ...)" and
				// parentheses are always written once the name is known.
				case DotNetAstNodeId.InterfaceMethodDeclaration:

					// Subroutine keyword
					sb.Append("Sub ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Name
					InterfaceMethodDeclaration interfaceMethodDecl = memberDecl as InterfaceMethodDeclaration;
					if ((interfaceMethodDecl != null) && (interfaceMethodDecl.Name != null)) {
						if (interfaceMethodDecl.Name.StartOffset.HasValue)
							startOffset = interfaceMethodDecl.Name.StartOffset.Value;
						// The name's Clone() result gets each non-null type parameter added as a
						// single-identifier type argument with no alias or global flag. A method
						// Foo with T and U therefore renders as "Foo(Of T, U)".
						if (interfaceMethodDecl.HasTypeParameters) {
							SimpleName typeArgumentName = interfaceMethodDecl.Name.Clone();
							foreach (TypeParameter typeParameter in interfaceMethodDecl.TypeParameters) {
								if (typeParameter != null)
									typeArgumentName.TypeArguments.Add(new QualifiedName(null, false, new SimpleName[] { new SimpleName(typeParameter.Name) }));
							}
							AppendSimpleNameHTML(sb, typeArgumentName);
						}
						else
							AppendSimpleNameHTML(sb, interfaceMethodDecl.Name);

						// Parameters
						sb.Append("(");
						if (interfaceMethodDecl.HasParameters)
							AppendParametersHTML(sb, interfaceMethodDecl.Parameters);
						sb.Append(")");
					}

					break;
				case DotNetAstNodeId.MethodDeclaration:

					// Subroutine keyword
					sb.Append("Sub ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Name
					MethodDeclaration methodDecl = memberDecl as MethodDeclaration;
					if ((methodDecl != null) && (methodDecl.Name != null)) {
						if (methodDecl.Name.StartOffset.HasValue)
							startOffset = methodDecl.Name.StartOffset.Value;
						// Same type-parameter display as the interface method case: Bar declared
						// with T renders as "Bar(Of T)".
						if (methodDecl.HasTypeParameters) {
							SimpleName typeArgumentName = methodDecl.Name.Clone();
							foreach (TypeParameter typeParameter in methodDecl.TypeParameters) {
								if (typeParameter != null)
									typeArgumentName.TypeArguments.Add(new QualifiedName(null, false, new SimpleName[] { new SimpleName(typeParameter.Name) }));
							}
							AppendSimpleNameHTML(sb, typeArgumentName);
						}
						else
							AppendSimpleNameHTML(sb, methodDecl.Name);

						// Parameters
						sb.Append("(");
						if (methodDecl.HasParameters)
							AppendParametersHTML(sb, methodDecl.Parameters);
						sb.Append(")");
					}

					break;
				// Unlike methods, properties get parentheses only when they declare parameters, so
				// a plain property shows just its name.
				case DotNetAstNodeId.PropertyDeclaration:

					// Property keyword
					sb.Append("Property ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Name
					PropertyDeclaration propDecl = memberDecl as PropertyDeclaration;
					if ((propDecl != null) && (propDecl.Name != null)) {
						if (propDecl.Name.StartOffset.HasValue)
							startOffset = propDecl.Name.StartOffset.Value;
						AppendSimpleNameHTML(sb, propDecl.Name);

						// Parameters
						if (propDecl.HasParameters) {
							sb.Append("(");
							AppendParametersHTML(sb, propDecl.Parameters);
							sb.Append(")");
						}
					}

					break;
				case DotNetAstNodeId.InterfacePropertyDeclaration:

					// Property keyword
					sb.Append("Property ");

					// Modifiers
					sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
					sb.Append("</span> ");

					// Name
					PropertyDeclaration interfacePropDecl = memberDecl as PropertyDeclaration;
					if ((interfacePropDecl != null) && (interfacePropDecl.Name != null)) {
						if (interfacePropDecl.Name.StartOffset.HasValue)
							startOffset = interfacePropDecl.Name.StartOffset.Value;
						AppendSimpleNameHTML(sb, interfacePropDecl.Name);

						// Parameters
						if (interfacePropDecl.HasParameters) {
							sb.Append("(");
							AppendParametersHTML(sb, interfacePropDecl.Parameters);
							sb.Append(")");
						}
					}

					break;
				// Member kinds not listed above produce no symbol at all.
				default:
					return null;
			}

			// The navigation offset is the computed name position. The range starts at the
			// documentation comment when present, so the comment counts as part of the member, and
			// ends at the declaration's end offset.
			return new NavigableSymbol() {
				NavigationSnapshotOffset = new TextSnapshotOffset(snapshot, startOffset),
				SnapshotRange = new TextSnapshotRange(snapshot, (memberDecl.DocumentationComment != null) ? memberDecl.DocumentationComment.StartOffset.Value : memberDecl.StartOffset.Value, memberDecl.EndOffset.Value),
				ContentProvider = new HtmlContentProvider(sb.ToString())
			};
		}

		/// <summary>
		/// Creates a navigable symbol for the specified type declaration.
		/// </summary>
		/// <param name="typeDecl">The type declaration.</param>
		/// <param name="snapshot">The snapshot.</param>
		/// <returns>The navigable symbol.</returns>
		protected override INavigableSymbol CreateTypeSymbol(TypeDeclaration typeDecl, ITextSnapshot snapshot) {
			if (typeDecl == null)
				throw new ArgumentNullException("typeDecl");
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");

			// Without a qualified name there is nothing to display, so no symbol is created.
			QualifiedName qualifiedName = DotNetNavigableSymbolProviderBase.BuildQualifiedName(typeDecl);
			if (qualifiedName == null)
				return null;

			// Generate the appropriate member text for display
			StringBuilder sb = new StringBuilder("<pre><span style=\"font-size: 110%\">");
			// Type ids not listed here emit no keyword, but the modifiers and name are still
			// written and a symbol is still returned.
			switch (typeDecl.Id) {
				case DotNetAstNodeId.ClassDeclaration:
					sb.Append("Class ");
					break;
				case DotNetAstNodeId.DelegateDeclaration:
					sb.Append("Delegate ");
					break;
				case DotNetAstNodeId.StructureDeclaration:
					sb.Append("Structure ");
					break;
				case DotNetAstNodeId.EnumerationDeclaration:
					sb.Append("Enum ");
					break;
				case DotNetAstNodeId.InterfaceDeclaration:
					sb.Append("Interface ");
					break;
			}
			sb.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(typeDecl.Modifiers));
			sb.Append("</span> ");
			// Qualifiers are turned off, so no alias or "Global." prefix appears; identifiers,
			// type arguments and array ranks still render.
			AppendQualifiedNameHTML(sb, qualifiedName, false);

			// Navigation goes to the type name's start when it is known, else to the declaration
			// start. As for members, the range begins at the documentation comment when there is
			// one.
			return new NavigableSymbol() {
				NavigationSnapshotOffset = new TextSnapshotOffset(snapshot, ((typeDecl.Name != null) && typeDecl.Name.StartOffset.HasValue) ? typeDecl.Name.StartOffset.Value : typeDecl.StartOffset.Value),
				SnapshotRange = new TextSnapshotRange(snapshot, (typeDecl.DocumentationComment != null) ? typeDecl.DocumentationComment.StartOffset.Value : typeDecl.StartOffset.Value, typeDecl.EndOffset.Value),
				ContentProvider = new HtmlContentProvider(sb.ToString())
			};
		}
	}
}

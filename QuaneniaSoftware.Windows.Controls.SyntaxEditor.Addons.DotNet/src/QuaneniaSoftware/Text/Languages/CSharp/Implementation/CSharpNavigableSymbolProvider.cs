/*
 * Builds navigable symbols for C# type and member declarations from the parsed syntax tree. Each
 * symbol holds a navigation offset, a snapshot range and an HTML description.
 * CreateTypeMemberSymbol and CreateTypeSymbol switch on the node's Id and write a "<tt>"-prefixed
 * description: a kind keyword or prefix, the base class's modifier text, then the name. They use
 * three static helpers that call each other: AppendSimpleName writes type arguments through
 * AppendQualifiedName, which writes each identifier through AppendSimpleName, and
 * AppendParameterDeclarations uses both. The CODE_ANALYSIS define keeps the SuppressMessage
 * attributes below in the build, since that attribute is conditional on the symbol.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// A <see cref="NavigableSymbolProvider"/> implementation for the CSharp language.
	/// </summary>
	public class CSharpNavigableSymbolProvider : DotNetNavigableSymbolProviderBase {
		
		/// <summary>
		/// Appends the specified parameter declarations to the specified string builder.
		/// </summary>
		/// <param name="stringBuilder">The <see cref="StringBuilder"/> in which to write.</param>
		/// <param name="parameterDeclarations">The parameter declarations to describe.</param>
		private static void AppendParameterDeclarations(StringBuilder stringBuilder, IList<ParameterDeclaration> parameterDeclarations) {
			// A null list writes nothing. A null entry is skipped completely, with no separator,
			// so the output never holds an empty slot between commas.
			if (parameterDeclarations != null) {
				var isFirst = true;
				foreach (var parameterDeclaration in parameterDeclarations) {
					if (parameterDeclaration != null) {
						// The separator depends on whether an entry has already been written, not
						// on the loop index. With entries {int a, null, string b} the text is "int
						// a, string b".
						if (!isFirst)
							stringBuilder.Append(", ");
						isFirst = false;
						
						// Each flag is tested on its own, so combined flags write several
						// keywords, always in the order ref, this, params, out. For example,
						// ByReference plus Extension writes "ref this ".
						if ((parameterDeclaration.Modifiers & ParameterModifiers.ByReference) == ParameterModifiers.ByReference)
							stringBuilder.Append("ref ");
						if ((parameterDeclaration.Modifiers & ParameterModifiers.Extension) == ParameterModifiers.Extension)
							stringBuilder.Append("this ");
						if ((parameterDeclaration.Modifiers & ParameterModifiers.ParameterArray) == ParameterModifiers.ParameterArray)
							stringBuilder.Append("params ");
						if ((parameterDeclaration.Modifiers & ParameterModifiers.Output) == ParameterModifiers.Output)
							stringBuilder.Append("out ");
						
						// Append type
						if (parameterDeclaration.Type != null)
							AppendQualifiedName(stringBuilder, parameterDeclaration.Type, true);
						else
							stringBuilder.Append("null");
						                                
						// Append space
						stringBuilder.Append(" ");
		
						// Append name
						if (parameterDeclaration.Name != null)
							AppendSimpleName(stringBuilder, parameterDeclaration.Name);
						else
							stringBuilder.Append("null");
					}
				}
			}
		}
		
		/// <summary>
		/// Appends the information about the specified <see cref="QualifiedName"/> to the specified string builder.
		/// </summary>
		/// <param name="stringBuilder">The <see cref="StringBuilder"/> in which to write.</param>
		/// <param name="expression">The <see cref="QualifiedName"/> to describe.</param>
		/// <param name="appendPrefix">The value indicating whether to append the alias or global prefix.</param>
		private static void AppendQualifiedName(StringBuilder stringBuilder, QualifiedName expression, bool appendPrefix) {
			// The loop body runs at most once because of the break at its end, so this works as a
			// null guard: a null name writes nothing.
			while (expression != null) {
				// A name with no identifiers writes nothing at all, not even its pointer or array
				// suffixes.
				if (expression.HasIdentifiers) {
					var appendNameParts = true;
					
					if (appendPrefix) {
						// Only when the caller asks for a prefix. An alias takes precedence over
						// the global flag: it writes "Alias : " followed by the full dotted
						// identifiers.
						if (!String.IsNullOrEmpty(expression.Alias)) {
							stringBuilder.Append(HtmlContentProvider.Escape(expression.Alias));
							stringBuilder.Append(" : ");
						}
						else if (expression.IsGlobal) {
							string globalKeyword = null;
							
							// Only a two-part global name whose second part has no type arguments
							// is offered to ToNativeTypeKeyword. Any other global name gets the
							// plain "global::" prefix.
							if (expression.HasIdentifiers && (expression.Identifiers.Count == 2) && !expression.Identifiers[1].HasTypeArguments &&
								(expression.Identifiers[0].Text == "global")) 
								globalKeyword = CSharpContentProviderBase.ToNativeTypeKeyword("using " + expression.Identifiers[1].Text);
								
							// A keyword found here replaces both the prefix and the dotted
							// identifier parts, which is why appendNameParts is cleared.
							if (globalKeyword != null) {
								stringBuilder.Append(HtmlContentProvider.Escape(globalKeyword));
								appendNameParts = false;
							}
							
							if (globalKeyword == null)
								stringBuilder.Append("global::");
						}
					}
					
					// Identifiers are joined with dots, and each one carries its own type
					// arguments through AppendSimpleName.
					if (appendNameParts) {
						var isFirst = true;
						foreach (var simpleName in expression.Identifiers) {
							if (!isFirst)
								stringBuilder.Append(".");
							isFirst = false;
							
							AppendSimpleName(stringBuilder, simpleName);
						}
					}
				
					// Append AST pointer
					if (expression.PointerLevel > 0)
						stringBuilder.Append(new string('*', expression.PointerLevel));
		
					// Append AST array rank specifiers
					if (expression.HasArrayRankSpecifiers) {
						// Each rank specifier gives one bracket pair holding rank minus one
						// commas, in list order. Ranks {1, 2} write "[][,]" and a pointer level of
						// 2 writes "**" before them.
						foreach (int arrayRank in expression.ArrayRankSpecifiers) {
							// Append array type identifier
							stringBuilder.Append("[");
							// A rank of 0 or 1 writes plain "[]", because no commas are added
							// unless the rank exceeds 1.
							if (arrayRank > 1)
								stringBuilder.Append(new string(',', arrayRank - 1));
							stringBuilder.Append("]");
						}
					}
				}
				
				break;
			}
		}
		
		/// <summary>
		/// Appends the information about the specified <see cref="SimpleName"/> to the specified string builder.
		/// </summary>
		/// <param name="stringBuilder">The <see cref="StringBuilder"/> in which to write.</param>
		/// <param name="simpleName">The <see cref="SimpleName"/> to describe.</param>
		private static void AppendSimpleName(StringBuilder stringBuilder, SimpleName simpleName) {
			// Runs at most once because of the break at its end, so a null name writes nothing.
			// The name text is escaped for the HTML output.
			while (simpleName != null) {
				// Append text
				stringBuilder.Append(HtmlContentProvider.Escape(simpleName.Text));
		
				// Append type args
				if (simpleName.HasTypeArguments) {
					// The angle brackets are written as HTML entities directly, because the
					// description is consumed as HTML rather than plain text.
					stringBuilder.Append("&lt;");
					var isFirst = true;
					foreach (var expression in simpleName.TypeArguments) {
						if (!isFirst)
							stringBuilder.Append(", ");
						isFirst = false;
						// Type arguments are written with their alias or global prefix, so a
						// nested argument can itself expand recursively, as in
						// "List&lt;Dictionary&lt;K, V&gt;&gt;".
						AppendQualifiedName(stringBuilder, expression, true);
					}
					stringBuilder.Append("&gt;");
				}
				
				break;
			}
		}
		
		/// <summary>
		/// Returns a <see cref="INavigableSymbol"/> for the specified <see cref="TypeMemberDeclaration"/> object.
		/// </summary>
		/// <param name="memberDecl">The <see cref="TypeMemberDeclaration"/> to convert to a <see cref="INavigableSymbol"/> object.</param>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> associated with the navigable symbol.</param>
		/// <returns>A <see cref="INavigableSymbol"/> object.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(System.String)")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override INavigableSymbol CreateTypeMemberSymbol(TypeMemberDeclaration memberDecl, ITextSnapshot snapshot) {
			// Verify the parameters
			if (memberDecl == null)
				throw new ArgumentNullException("memberDecl");
			// After both checks, the navigation offset starts at the declaration's start. Each
			// case moves it to the name's start when one is known, and a declaration without a
			// start offset makes .Value throw.
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			
			// Calculate start offset
			var navigationSnapshotOffset = memberDecl.StartOffset.Value;
		
			// Create and populate a string builder
			var stringBuilder = new StringBuilder("<tt>");
                        
            // The switch keys on the node's Id, so each case names the node kind it handles;
            // any other kind falls to the default and yields no symbol.
            switch (((AstNodeBase)memberDecl).Id) {
				// An interface event writes "event ", the modifiers and the name only. Neither a
				// type nor parameters appear.
				case DotNetAstNodeId.InterfaceEventDeclaration:
					{
						stringBuilder.Append("event ");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						// If the as cast fails or the name is null, only the prefix is written,
						// but a symbol is still returned with the declaration-start offset.
						var memberDeclaration2 = memberDecl as InterfaceEventDeclaration;
						if ((memberDeclaration2 != null) && (memberDeclaration2.Name != null)) {
							if (memberDeclaration2.Name.StartOffset.HasValue)
								navigationSnapshotOffset = memberDeclaration2.Name.StartOffset.Value;
							AppendSimpleName(stringBuilder, memberDeclaration2.Name);
						}
						break;
					}
				// An interface method writes its name, any type parameters, and a parenthesized
				// parameter list.
				case DotNetAstNodeId.InterfaceMethodDeclaration:
					{
						stringBuilder.Append("IClass.");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						var memberDeclaration2 = memberDecl as InterfaceMethodDeclaration;
						if ((memberDeclaration2 != null) && (memberDeclaration2.Name != null)) {
							if (memberDeclaration2.Name.StartOffset.HasValue)
								navigationSnapshotOffset = memberDeclaration2.Name.StartOffset.Value;
							if (memberDeclaration2.HasTypeParameters) {
								// The type parameters are added as type arguments to a Clone of
								// the name, and the clone is written. A method M with type
								// parameters T and U therefore prints as "M&lt;T, U&gt;".
								var simpleName1 = memberDeclaration2.Name.Clone();
								foreach (var typeParamDecl in memberDeclaration2.TypeParameters) {
									// A null type parameter is skipped. Each wrapper QualifiedName
									// has a null alias and is not global, so AppendQualifiedName
									// writes just the bare parameter name.
									if (typeParamDecl != null)
										simpleName1.TypeArguments.Add(new QualifiedName(null, false, new SimpleName(typeParamDecl.Name, new QualifiedName[0])));
								}
								AppendSimpleName(stringBuilder, simpleName1);
							}
							else
								AppendSimpleName(stringBuilder, memberDeclaration2.Name);
							// The parentheses are written whenever a name exists, so a
							// parameterless method still shows "M()".
							stringBuilder.Append("(");
							if (memberDeclaration2.HasParameters)
								CSharpNavigableSymbolProvider.AppendParameterDeclarations(stringBuilder, memberDeclaration2.Parameters);
							stringBuilder.Append(")");
						}
						break;
					}
				// Indexer parameters are written inside square brackets after the name, so one int
				// parameter i appends "[int i]".
				case DotNetAstNodeId.InterfacePropertyDeclaration:
					{
						stringBuilder.Append("IClass.");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						var memberDeclaration2 = memberDecl as PropertyDeclaration;
						if ((memberDeclaration2 != null) && (memberDeclaration2.Name != null)) {
							if (memberDeclaration2.Name.StartOffset.HasValue)
								navigationSnapshotOffset = memberDeclaration2.Name.StartOffset.Value;
							AppendSimpleName(stringBuilder, memberDeclaration2.Name);
							if (memberDeclaration2.HasParameters) {
								stringBuilder.Append("[");
								CSharpNavigableSymbolProvider.AppendParameterDeclarations(stringBuilder, memberDeclaration2.Parameters);
								stringBuilder.Append("]");
							}
						}
						break;
					}
				// A constructor writes its name followed by a parenthesized parameter list, with
				// no type parameters.
				case DotNetAstNodeId.ConstructorDeclaration:
					{
						stringBuilder.Append("IClass.");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						var memberDeclaration2 = memberDecl as ConstructorDeclaration;
						if ((memberDeclaration2 != null) && (memberDeclaration2.Name != null)) {
							if (memberDeclaration2.Name.StartOffset.HasValue)
								navigationSnapshotOffset = memberDeclaration2.Name.StartOffset.Value;
							AppendSimpleName(stringBuilder, memberDeclaration2.Name);
							stringBuilder.Append("(");
							if (memberDeclaration2.HasParameters)
								CSharpNavigableSymbolProvider.AppendParameterDeclarations(stringBuilder, memberDeclaration2.Parameters);
							stringBuilder.Append(")");
						}
						break;
					}
				case DotNetAstNodeId.MethodDeclaration:
					{
						stringBuilder.Append("IClass.");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						var memberDeclaration2 = memberDecl as MethodDeclaration;
						if ((memberDeclaration2 != null) && (memberDeclaration2.Name != null)) {
							if (memberDeclaration2.Name.StartOffset.HasValue)
								navigationSnapshotOffset = memberDeclaration2.Name.StartOffset.Value;

							// For an explicit implementation, only the first Implements entry is
							// written, without an alias or global prefix. It replaces the method
							// name, and type parameters are not shown in this branch.
							if (memberDeclaration2.HasImplements && memberDeclaration2.Implements.Any()) {
								// FirstOrDefault can yield a null entry. In that case nothing is
								// written between the modifiers and "(".
								var qualifiedName = memberDeclaration2.Implements.FirstOrDefault();
								if (qualifiedName != null)
									AppendQualifiedName(stringBuilder, qualifiedName, false);
							}
							else if (memberDeclaration2.HasTypeParameters) {
								var simpleName1 = memberDeclaration2.Name.Clone();
								foreach (var typeParamDecl in memberDeclaration2.TypeParameters) {
									if (typeParamDecl != null)
										simpleName1.TypeArguments.Add(new QualifiedName(null, false, new SimpleName(typeParamDecl.Name, new QualifiedName[0])));
								}
								AppendSimpleName(stringBuilder, simpleName1);
							}
							else
								AppendSimpleName(stringBuilder, memberDeclaration2.Name);
							stringBuilder.Append("(");
							if (memberDeclaration2.HasParameters)
								CSharpNavigableSymbolProvider.AppendParameterDeclarations(stringBuilder, memberDeclaration2.Parameters);
							stringBuilder.Append(")");
						}
						break;
					}
				// Operators get no modifier text. The navigation offset stays at the declaration's
				// start because no name offset is read.
				case DotNetAstNodeId.OperatorDeclaration:
					{
						stringBuilder.Append("IClass.");
						stringBuilder.Append("</b> operator ");
						var memberDeclaration2 = memberDecl as OperatorDeclaration;
						// This break leaves the outer case, so a failed cast still returns a
						// symbol whose text ends at "operator ".
						if (memberDeclaration2 == null)
							break;
						// Any operator kind not listed here appends no symbol text, and the
						// parameter list follows "operator " directly.
						switch (memberDeclaration2.Operator) {
							case OperatorKind.BitwiseAnd:
								// Characters that are special in HTML are either written as
								// entities here or passed through Escape.
								stringBuilder.Append("&amp;");
								break;
							case OperatorKind.BitwiseOr:
								stringBuilder.Append("|");
								break;
							case OperatorKind.ExclusiveOr:
								stringBuilder.Append("^");
								break;
							case OperatorKind.PreDecrement:
								stringBuilder.Append("--");
								break;
							case OperatorKind.PreIncrement:
								stringBuilder.Append("++");
								break;
							case OperatorKind.LogicalNegate:
								stringBuilder.Append(HtmlContentProvider.Escape("!"));
								break;
							case OperatorKind.Modulus:
								stringBuilder.Append(HtmlContentProvider.Escape("%"));
								break;
							case OperatorKind.OnesComplement:
								stringBuilder.Append("~");
								break;
							case OperatorKind.RightShift:
								stringBuilder.Append("&gt;&gt;");
								break;
							case OperatorKind.LeftShift:
								stringBuilder.Append("&lt;&lt;");
								break;
							case OperatorKind.GreaterThanOrEqual:
								stringBuilder.Append(HtmlContentProvider.Escape(">="));
								break;
							case OperatorKind.LessThanOrEqual:
								stringBuilder.Append(HtmlContentProvider.Escape("<="));
								break;
							case OperatorKind.ConditionalAnd:
								stringBuilder.Append("&amp;&amp;");
								break;
							case OperatorKind.ConditionalOr:
								stringBuilder.Append("||");
								break;
							case OperatorKind.Multiplication:
								stringBuilder.Append("*");
								break;
							case OperatorKind.PointerIndirection:
								stringBuilder.Append("@*");
								break;
							case OperatorKind.Subtraction:
								stringBuilder.Append("-");
								break;
							// Negation and Subtraction both write "-". The parameter list is what
							// separates them: "operator -(V a)" versus "operator -(V a, V b)".
							case OperatorKind.Negation:
								stringBuilder.Append("-");
								break;
							case OperatorKind.Addition:
								stringBuilder.Append("+");
								break;
							case OperatorKind.Division:
								stringBuilder.Append("/");
								break;
							case OperatorKind.ValueEquality:
								stringBuilder.Append(HtmlContentProvider.Escape("=="));
								break;
							case OperatorKind.ValueInequality:
								stringBuilder.Append(HtmlContentProvider.Escape("!="));
								break;
						}
						// Operator parameters are written even when the cast-time name is absent,
						// because operators never check for a name.
						stringBuilder.Append("(");
						if (memberDeclaration2.HasParameters)
							CSharpNavigableSymbolProvider.AppendParameterDeclarations(stringBuilder, memberDeclaration2.Parameters);
						stringBuilder.Append(")");
						break;
					}
				// Same as an interface property, except that an explicit implementation's first
				// Implements name replaces the property name. Indexer brackets still follow it.
				case DotNetAstNodeId.PropertyDeclaration:
					{
						stringBuilder.Append("IClass.");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						var memberDeclaration2 = memberDecl as PropertyDeclaration;
						if ((memberDeclaration2 != null) && (memberDeclaration2.Name != null)) {
							if (memberDeclaration2.Name.StartOffset.HasValue)
								navigationSnapshotOffset = memberDeclaration2.Name.StartOffset.Value;

							if (memberDeclaration2.HasImplements && memberDeclaration2.Implements.Any()) {
								var qualifiedName = memberDeclaration2.Implements.FirstOrDefault();
								if (qualifiedName != null)
									AppendQualifiedName(stringBuilder, qualifiedName, false);
							}
							else
								AppendSimpleName(stringBuilder, memberDeclaration2.Name);
							if (memberDeclaration2.HasParameters) {
								stringBuilder.Append("[");
								CSharpNavigableSymbolProvider.AppendParameterDeclarations(stringBuilder, memberDeclaration2.Parameters);
								stringBuilder.Append("]");
							}
						}
						break;
					}
				// Enumeration members write no modifiers and no value, only the member name.
				case DotNetAstNodeId.EnumerationMemberDeclaration:
					{
						// Enumeration members are member declarations for a field inside an enumeration
						stringBuilder.Append("Enum.");
						stringBuilder.Append("</b> ");
						var memberDeclaration2 = memberDecl as EnumerationMemberDeclaration;
						if ((memberDeclaration2 != null) && (memberDeclaration2.Name != null)) {
							if (memberDeclaration2.Name.StartOffset.HasValue)
								navigationSnapshotOffset = memberDeclaration2.Name.StartOffset.Value;
							AppendSimpleName(stringBuilder, memberDeclaration2.Name);
						}
						break;
					}
				// One event declaration can declare several names. They are written
				// comma-separated, and navigation goes to the first named declarator.
				case DotNetAstNodeId.EventDeclaration:
					{
						stringBuilder.Append("event ");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						var memberDeclaration2 = memberDecl as EventDeclaration;
						if ((memberDeclaration2 != null) && memberDeclaration2.HasDeclarators) {
							var isFirst = true;
							foreach (var variableDecl in memberDeclaration2.Declarators) {
								if ((variableDecl != null) && (variableDecl.Name != null)) {
									// Only the first declarator with a name sets the navigation
									// offset. Later ones only add ", " before their text.
									if (isFirst) {
										if (variableDecl.Name.StartOffset.HasValue)
											navigationSnapshotOffset = variableDecl.Name.StartOffset.Value;
									}
									else
										stringBuilder.Append(", ");
									isFirst = false;
									if (memberDeclaration2.HasImplements && memberDeclaration2.Implements.Any()) {
										var qualifiedName = memberDeclaration2.Implements.FirstOrDefault();
										if (qualifiedName != null) {
											AppendQualifiedName(stringBuilder, qualifiedName, false);
											stringBuilder.Append(".");
										}
									}
									AppendSimpleName(stringBuilder, variableDecl.Name);
								}
							}
						}
						break;
					}
				case DotNetAstNodeId.FieldDeclaration:
					{
						// Fields can also be constants
						var memberDeclaration2 = memberDecl as FieldDeclaration;
						// One constant declarator is enough to label the whole declaration "Const
						// ". IsConstant treats null entries as non-constant.
						var isConstant = ((memberDeclaration2 != null) && memberDeclaration2.HasDeclarators && memberDeclaration2.Declarators.Any(IsConstant));
						stringBuilder.Append(isConstant ? "Const " : "Field ");
						stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(memberDecl.Modifiers));
						stringBuilder.Append("</b> ");
						// Field declarators follow the same first-name navigation and comma rule
						// as event declarators.
						if ((memberDeclaration2 != null) && memberDeclaration2.HasDeclarators) {
							var isFirst = true;
							foreach (var variableDecl in memberDeclaration2.Declarators) {
								if ((variableDecl != null) && (variableDecl.Name != null)) {
									if (isFirst) {
										if (variableDecl.Name.StartOffset.HasValue)
											navigationSnapshotOffset = variableDecl.Name.StartOffset.Value;
									}
									else
										stringBuilder.Append(", ");
									isFirst = false;
									AppendSimpleName(stringBuilder, variableDecl.Name);
								}
							}
						}
						break;
					}
				// Kinds not handled here return null before any symbol is built. For handled
				// kinds, the range starts at the documentation comment when there is one, so it
				// includes that comment, and ends at the declaration's end.
				default:
					return null;
			}
			
			// Return the object
			return new NavigableSymbol {
				NavigationSnapshotOffset = new TextSnapshotOffset(snapshot, navigationSnapshotOffset),
				SnapshotRange = new TextSnapshotRange(snapshot, (memberDecl.DocumentationComment?.StartOffset ?? memberDecl.StartOffset).Value, memberDecl.EndOffset.Value),
				ContentProvider = new HtmlContentProvider(stringBuilder.ToString())
			};
		}

		/// <summary>
		/// Returns a <see cref="INavigableSymbol"/> for the specified <see cref="TypeDeclaration"/> object.
		/// </summary>
		/// <param name="typeDecl">The <see cref="TypeDeclaration"/> to convert to a <see cref="INavigableSymbol"/> object.</param>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> associated with the navigable symbol.</param>
		/// <returns>A <see cref="INavigableSymbol"/> object.</returns>
		protected override INavigableSymbol CreateTypeSymbol(TypeDeclaration typeDecl, ITextSnapshot snapshot) {
			// Both arguments are required. A null argument throws instead of returning null.
			if (typeDecl == null)
				throw new ArgumentNullException("typeDecl");
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			
			var qualifiedName = DotNetNavigableSymbolProviderBase.BuildQualifiedName(typeDecl);
			// A null name from BuildQualifiedName means no symbol. Otherwise navigation goes to
			// the type name's start, falling back to the declaration's start. The range runs from
			// the documentation comment, or the declaration's start, to the declaration's end.
			if (qualifiedName == null)
				return null;
			
			// Calculate start offset
			var offsetStart = (typeDecl.DocumentationComment?.StartOffset ?? typeDecl.StartOffset);
		
			// Create the object
			var symbol = new NavigableSymbol {
				NavigationSnapshotOffset = new TextSnapshotOffset(snapshot, (typeDecl.Name.StartOffset ?? typeDecl.StartOffset).Value),
				SnapshotRange = new TextSnapshotRange(snapshot, offsetStart.Value, typeDecl.EndOffset.Value)
			};

			// Create and populate a string builder
			var stringBuilder = new StringBuilder("<tt>");
		
			// Add the type
			switch (((AstNodeBase)typeDecl).Id) {
				// The keyword is chosen by node kind. Any other kind writes no keyword but still
				// gets modifiers and a name.
				case DotNetAstNodeId.InterfaceDeclaration:
					stringBuilder.Append("interface ");
					break;
				case DotNetAstNodeId.StructureDeclaration:
					stringBuilder.Append("struct ");
					break;
				case DotNetAstNodeId.EnumerationDeclaration:
					stringBuilder.Append("enum ");
					break;
				case DotNetAstNodeId.ClassDeclaration:
					stringBuilder.Append("class ");
					break;
				case DotNetAstNodeId.DelegateDeclaration:
					stringBuilder.Append("delegate ");
					break;
			}
			// The qualified name is written afterward without an alias or global prefix.
			stringBuilder.Append(DotNetNavigableSymbolProviderBase.ModifiersToText(typeDecl.Modifiers));
			stringBuilder.Append("</b> ");
			
			// Add the name
			CSharpNavigableSymbolProvider.AppendQualifiedName(stringBuilder, qualifiedName, false);

			// Return the object
			symbol.ContentProvider = new HtmlContentProvider(stringBuilder.ToString());
			// The symbol's offsets are set when it is created, and the description is attached
			// only after the text is complete.
			return symbol;
		}

		/// <summary>
		/// Used as the Any predicate for field declarators, so it must accept null entries without
		/// throwing.
		/// </summary>
		private static bool IsConstant(VariableDeclarator declarator) {
			// Only a declarator whose Kind is Constant counts.
			if (declarator is not null)
				return declarator.Kind == VariableDeclaratorKind.Constant;

			// A null declarator is reported as not constant.
			return false;
		}

	}

}

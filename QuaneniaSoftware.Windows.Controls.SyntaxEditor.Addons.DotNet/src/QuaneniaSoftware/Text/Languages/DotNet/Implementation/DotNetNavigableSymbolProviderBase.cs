using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Support;

#if CODE_ANALYSIS
#pragma warning disable 1591
#endif

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {

	/// <summary>
	/// Provides a base implementation of <see cref="INavigableSymbolProvider"/> for .NET languages.
	/// </summary>
	public abstract class DotNetNavigableSymbolProviderBase : INavigableSymbolProvider {

		/// <summary>
		/// Creates a type member symbol.
		/// </summary>
		/// <param name="memberDecl">The type member to create a symbol for.</param>
		/// <param name="snapshot">The <see cref="ITextSnapshot" /> to create a symbol for.</param>
		/// <returns>An <see cref="INavigableSymbol" />.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Decl")]
		protected abstract INavigableSymbol CreateTypeMemberSymbol(TypeMemberDeclaration memberDecl, ITextSnapshot snapshot);

		/// <summary>
		/// Creates a type symbol.
		/// </summary>
		/// <param name="typeDecl">The type to create a symbol for.</param>
		/// <param name="snapshot">The <see cref="ITextSnapshot" /> to create a symbol for.</param>
		/// <returns>An <see cref="INavigableSymbol" />.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Decl")]
		protected abstract INavigableSymbol CreateTypeSymbol(TypeDeclaration typeDecl, ITextSnapshot snapshot);

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void AddTypeMemberSymbols(IList<INavigableSymbol> symbols, ITextSnapshot snapshot, IAstNode node, INavigableSymbol parentSymbol) {
			if ((node == null) || (parentSymbol == null))
				return;

			// Find type node
			TypeDeclaration typeDecl = null;
			for (IAstNode parentNode = node.FindDescendantNode(!parentSymbol.NavigationSnapshotOffset.HasValue ? parentSymbol.SnapshotRange.StartOffset : (int)parentSymbol.NavigationSnapshotOffset.Value); (parentNode != null) && (typeDecl == null); parentNode = parentNode.Parent) {
				switch (parentNode.Id) {
					case DotNetAstNodeId.ClassDeclaration:
					case DotNetAstNodeId.EnumerationDeclaration:
					case DotNetAstNodeId.InterfaceDeclaration:
					case DotNetAstNodeId.StructureDeclaration:
						typeDecl = parentNode as TypeDeclaration;
						break;
				}
			}

			if (typeDecl != null) {
				// Get the member declarations
				IEnumerable<IAstNode> memberList = null;
				switch (typeDecl.Id) {
					case DotNetAstNodeId.ClassDeclaration:
						var classDecl = typeDecl as ClassDeclaration;
						if ((classDecl != null) && (classDecl.Body != null) && classDecl.Body.HasMembers)
							memberList = classDecl.Body.Members;
						break;
					case DotNetAstNodeId.EnumerationDeclaration:
						var enumDecl = typeDecl as EnumerationDeclaration;
						if ((enumDecl != null) && (enumDecl.Body != null) && enumDecl.Body.HasMembers)
							memberList = enumDecl.Body.Members.Cast<IAstNode>();
						break;
					case DotNetAstNodeId.InterfaceDeclaration:
						var interfaceDecl = typeDecl as InterfaceDeclaration;
						if ((interfaceDecl != null) && (interfaceDecl.Body != null) && interfaceDecl.Body.HasMembers)
							memberList = interfaceDecl.Body.Members;
						break;
					case DotNetAstNodeId.StructureDeclaration:
						var structureDecl = typeDecl as StructureDeclaration;
						if ((structureDecl != null) && (structureDecl.Body != null) && structureDecl.Body.HasMembers)
							memberList = structureDecl.Body.Members;
						break;
				}

				// Create symbols
				if (memberList != null) {
					foreach (IAstNode memberNode in memberList) {
						var memberDecl = memberNode as TypeMemberDeclaration;
						if (memberDecl != null &&
							(memberDecl.StartOffset.HasValue) &&
							(memberDecl.EndOffset.HasValue)) {

							INavigableSymbol memberSymbol = CreateTypeMemberSymbol(memberDecl, snapshot);
							if (memberSymbol != null) 
								symbols.Add(memberSymbol);
						}
					}
				}
			}
		}

		private void AddTypeSymbols(IList<INavigableSymbol> symbols, ITextSnapshot snapshot, IAstNode node) {
			if (node == null)
				return;

			bool createdChildSymbols = false;
			switch (node.Id) {
				case DotNetAstNodeId.ClassBody:
				case DotNetAstNodeId.CompilationUnit:
				case DotNetAstNodeId.InterfaceBody:
				case DotNetAstNodeId.NamespaceBody:
				case DotNetAstNodeId.NamespaceDeclaration:
				case DotNetAstNodeId.StructureBody:
					createdChildSymbols = true;
					break;
				case DotNetAstNodeId.ClassDeclaration:
				case DotNetAstNodeId.DelegateDeclaration:
				case DotNetAstNodeId.EnumerationDeclaration:
				case DotNetAstNodeId.InterfaceDeclaration:
				case DotNetAstNodeId.StructureDeclaration: {
					var typeDecl = (node as TypeDeclaration);
					if (typeDecl != null) {
						if (typeDecl.StartOffset.HasValue &&
							typeDecl.EndOffset.HasValue &&
							typeDecl.Name != null) {

							INavigableSymbol symbol = CreateTypeSymbol(typeDecl, snapshot);
							if (symbol != null) {
								switch (typeDecl.Id) {
									case DotNetAstNodeId.ClassDeclaration:
									case DotNetAstNodeId.InterfaceDeclaration:
									case DotNetAstNodeId.StructureDeclaration:
										// The symbol type contains child symbols
										createdChildSymbols = true;
										break;
								}

								symbols.Add(symbol);
							}
						}
					}
					break;
				}
			}

			if (createdChildSymbols && node.HasChildren) {
				foreach (IAstNode childNode in node.Children)
					AddTypeSymbols(symbols, snapshot, childNode);
			}
		}

		internal static string ModifiersToText(Modifiers modifiers) {
			if ((modifiers & Modifiers.Public) == Modifiers.Public)
				return ResourceStrings.LookupString(5466);
			else if ((modifiers & Modifiers.Internal) == Modifiers.Internal)
				return ResourceStrings.LookupString(5853);
			else if ((modifiers & Modifiers.Family) == Modifiers.Family)
				return ResourceStrings.LookupString(5492);
			else if ((modifiers & Modifiers.FamilyOrAssembly) == Modifiers.FamilyOrAssembly)
				return ResourceStrings.LookupString(5492);
			else
				return ResourceStrings.LookupString(5505);
		}
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal static QualifiedName BuildQualifiedName(IAstNode node) {
			if (node == null)
				return null;

			var qualifiedName = new QualifiedName();

			// Walk up the node chain inserting the parent context from outer to inner
			for (; node != null; node = node.Parent) {
				switch (node.Id) {
					case DotNetAstNodeId.ClassDeclaration:
						var classDecl = (node as ClassDeclaration);
						if ((classDecl != null) &&
							(classDecl.Name != null)) {

							var name = classDecl.Name.Clone();
							qualifiedName.Identifiers.Insert(0, name);

							// Look for type parameters
							if (classDecl.HasTypeParameters) {
								foreach (TypeParameter param in classDecl.TypeParameters) {
									if (param != null) {
										name.TypeArguments.Add(new QualifiedName(null, false, new SimpleName(param.Name)));
									}
								}
							}
						}
						break;
					case DotNetAstNodeId.EnumerationDeclaration:
						var enumDecl = (node as EnumerationDeclaration);
						if ((enumDecl != null) && (enumDecl.Name != null))
							qualifiedName.Identifiers.Insert(0, enumDecl.Name.Clone());
						break;
					case DotNetAstNodeId.DelegateDeclaration:
						var delegateDecl = (node as DelegateDeclaration);
						if ((delegateDecl != null) &&
							(delegateDecl.Name != null)) {

							var name = delegateDecl.Name.Clone();
							qualifiedName.Identifiers.Insert(0, name);

							// Look for type parameters
							if (delegateDecl.HasTypeParameters) {
								foreach (TypeParameter param in delegateDecl.TypeParameters) {
									if (param != null) {
										name.TypeArguments.Add(new QualifiedName(null, false, new SimpleName(param.Name)));
									}
								}
							}
						}
						break;
					case DotNetAstNodeId.InterfaceDeclaration:
						var interfaceDecl = (node as InterfaceDeclaration);
						if ((interfaceDecl != null) &&
							(interfaceDecl.Name != null)) {

							var name = interfaceDecl.Name.Clone();
							qualifiedName.Identifiers.Insert(0, name);

							// Look for type parameters
							if (interfaceDecl.HasTypeParameters) {
								foreach (TypeParameter param in interfaceDecl.TypeParameters) {
									if (param != null) {
										name.TypeArguments.Add(new QualifiedName(null, false, new SimpleName(param.Name)));
									}
								}
							}
						}
						break;
					case DotNetAstNodeId.NamespaceDeclaration:
						var namespaceDecl = (node as NamespaceDeclaration);
						if ((namespaceDecl != null) && (namespaceDecl.Name != null) && namespaceDecl.Name.HasIdentifiers) {
							int index = 0;
							foreach (SimpleName identifier in namespaceDecl.Name.Identifiers)
								qualifiedName.Identifiers.Insert(index++, identifier.Clone());
						}
						break;
					case DotNetAstNodeId.StructureDeclaration:
						var structDecl = (node as StructureDeclaration);
						if ((structDecl != null) &&
							(structDecl.Name != null)) {

							var name = structDecl.Name.Clone();
							qualifiedName.Identifiers.Insert(0, name);

							// Look for type parameters
							if (structDecl.HasTypeParameters) {
								foreach (TypeParameter param in structDecl.TypeParameters) {
									if (param != null) {
										name.TypeArguments.Add(new QualifiedName(null, false, new SimpleName(param.Name)));
									}
								}
							}
						}
						break;
				}
			}

			return qualifiedName;
		}

		/// <summary>
		/// Gets the navigable symbol items for the specified <see cref="ITextSnapshot" /> instance.
		/// </summary>
		/// <param name="context">A given <see cref="INavigableRequestContext" />.</param>
		/// <param name="snapshot">A specific snapshot for which navigable symbol items will be gathered.</param>
		/// <param name="parentSymbol">The <see cref="INavigableSymbol" /> that parents the query for additional navigable symbols.</param>
		/// <returns>A <see cref="IEnumerable{T}" /> of <see cref="INavigableSymbol" /> instances.</returns>
		public virtual IEnumerable<INavigableSymbol> GetSymbols(INavigableRequestContext context, ITextSnapshot snapshot, INavigableSymbol parentSymbol) {
			if (context == null)
				throw new ArgumentNullException(ResourceStrings.LookupString(4125));
			if (snapshot == null)
				throw new ArgumentNullException(ResourceStrings.LookupString(6315));
			
			if (context == NavigableRequestContexts.NavigableSymbolSelector) {
				var document = (snapshot.Document as ICodeDocument);
				if (document != null) {
					var parseData = (document.ParseData as IDotNetParseData);
					if ((parseData != null) && (parseData.Ast != null)) {
						var symbols = new List<INavigableSymbol>();
						if (parentSymbol != null) {
							AddTypeMemberSymbols(symbols, parseData.Snapshot ?? snapshot, parseData.Ast, parentSymbol);
						} else {
							AddTypeSymbols(symbols, parseData.Snapshot ?? snapshot, parseData.Ast);
						}
						return symbols;
					}
				}
			} 
			
			return new INavigableSymbol[0];
		}
	}
}

#if CODE_ANALYSIS
#pragma warning restore 1591
#endif

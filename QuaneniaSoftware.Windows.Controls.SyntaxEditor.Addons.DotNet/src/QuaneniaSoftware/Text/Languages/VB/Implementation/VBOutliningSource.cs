using System;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using Outlining;
using Support;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>
	/// Represents an outlining source for Visual Basic .NET.
	/// </summary>
	public class VBOutliningSource : RangeOutliningSourceBase {

		private static OutliningNodeDefinition documentationOutliningNodeDefinition;
		private static OutliningNodeDefinition regionOutliningNodeDefinition;
		private static OutliningNodeDefinition namespaceOutliningNodeDefinition;
		private static OutliningNodeDefinition importsStatementOutliningNodeDefinition;
		private static OutliningNodeDefinition classOutliningNodeDefinition;
		private static OutliningNodeDefinition interfaceOutliningNodeDefinition;
		private static OutliningNodeDefinition structureOutliningNodeDefinition;
		private static OutliningNodeDefinition enumerationOutliningNodeDefinition;
		private static OutliningNodeDefinition eventOutliningNodeDefinition;
		private static OutliningNodeDefinition methodOutliningNodeDefinition;
		private static OutliningNodeDefinition propertyOutliningNodeDefinition;
		private static OutliningNodeDefinition constructorOutliningNodeDefinition;
		private static OutliningNodeDefinition operatorOutliningNodeDefinition;
		private static OutliningNodeDefinition accessorOutliningNodeDefinition;

		/// <summary>
		/// Initializes the <see cref="VBOutliningSource"/> class.
		/// </summary>
		static VBOutliningSource() {

			// Documentation comments use the implementation-style definition, so they behave like
			// member bodies rather than like type outlines.
			documentationOutliningNodeDefinition = new ImplementationOutlineNode();

			// Setup the standard #Region definitions
			regionOutliningNodeDefinition = new CollapsedOutlineNode();

			namespaceOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(6893));
			// Imports are marked as implementation, and their collapsed text comes from a resource
			// string and not from the source.
			importsStatementOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(6922)) { IsImplementation = true };
			importsStatementOutliningNodeDefinition.DefaultCollapsedContent = ResourceStrings.LookupString(8744);
			classOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(6951));
			interfaceOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7009));
			structureOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7038));
			enumerationOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(6976));

			// Every member body with code (events, methods, accessors, properties, operators,
			// constructors) is marked as implementation. Namespaces and type declarations are not.
			eventOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7100)) { IsImplementation = true };
			methodOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7125)) { IsImplementation = true };
			accessorOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7208)) { IsImplementation = true };
			propertyOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7179)) { IsImplementation = true };
			operatorOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7150)) { IsImplementation = true };
			constructorOutliningNodeDefinition = new OutliningNodeDefinition(ResourceStrings.LookupString(7067)) { IsImplementation = true };

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VBOutliningSource"/> class.
		/// </summary>
		/// <param name="snapshot">An <see cref="ITextSnapshot"/>.</param>
		public VBOutliningSource(ITextSnapshot snapshot)
			: base(snapshot) {
		}

		/// <summary>
		/// Adds a node to the outlining source.
		/// </summary>
		/// <param name="startOffset">The start offset for the range containing the node.</param>
		/// <param name="endOffset">The end offset for the range containing the node.</param>
		/// <param name="definition">The outlining node's definition.</param>
		private void AddNodeByStartAndEndOffset(int? startOffset, int? endOffset, IOutliningNodeDefinition definition) {
			// A null start offset adds nothing. A negative start also adds nothing, which guards
			// against nodes the parser could not place.
			if (startOffset.HasValue) {
				if (startOffset.Value < 0)
					return;

				if (definition == null)
					return;

				// With an end offset, only a non-empty forward range is kept. For example, start
				// 40 and end 40 adds nothing. Without an end offset, an open node runs from the
				// start to the end of the document.
				if (endOffset.HasValue) {
					if (startOffset.Value < endOffset.Value)
						this.AddNode(new TextRange(startOffset.Value, endOffset.Value), definition);
				}
				else
					base.AddOpenNode(startOffset.Value, definition);

			}
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="AccessorDeclaration"/> node.
		/// </summary>
		/// <param name="accessorDeclaration">An <see cref="AccessorDeclaration"/>.</param>
		private void AddNodeFromAst(AccessorDeclaration accessorDeclaration) {
			// Accessors without a body, such as abstract or interface accessors, add no range.
			AccessorBody body = accessorDeclaration.Body;
			if (body != null)
				this.AddNodeByStartAndEndOffset(body.StartOffset, body.EndOffset, accessorOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="ClassDeclaration"/> node.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		/// <param name="classDeclaration">A <see cref="ClassDeclaration"/>.</param>
		private void AddNodeFromAst(ITextBufferReader reader, ClassDeclaration classDeclaration) {
			ClassBody body = classDeclaration.Body;
			if (body != null) {
				TypeParameter lastTypeParameter;
				char character;

				// Adjust the start offset to account for type parameters
				int? startOffset = classDeclaration.Name?.EndOffset;
				// The fold starts after the last type parameter when one exists, so the header
				// text, including the generic part, stays visible when collapsed. For example, a
				// name ending at 20 with a last type parameter ending at 25 gives a start of 26.
				if (classDeclaration.HasTypeParameters) {
					lastTypeParameter = classDeclaration.TypeParameters.LastOrDefault();
					if ((lastTypeParameter != null) && (lastTypeParameter.EndOffset != null))
						startOffset = lastTypeParameter.EndOffset + 1;
				}

				// Adjust to move past any whitespace that isn't a line break, if possible
				if (startOffset.HasValue && (startOffset >= 0) && (reader != null) && (startOffset < reader.Length)) {
					// Only one character is checked, so at most one space or tab is skipped. A
					// '\n' is kept so that the collapsed text stays on the header line.
					character = reader.GetSubstring(startOffset.Value, 1)[0];
					if ((character != '\n') && Char.IsWhiteSpace(character))
						startOffset += 1;
				}
				else
					startOffset = classDeclaration.StartOffset;

				this.AddNodeByStartAndEndOffset(startOffset, body.EndOffset, classOutliningNodeDefinition);
			}
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="ConstructorDeclaration"/> node.
		/// </summary>
		/// <param name="constructorDeclaration">An <see cref="ConstructorDeclaration"/>.</param>
		private void AddNodeFromAst(ConstructorDeclaration constructorDeclaration) {
			ConstructorBody body = constructorDeclaration.Body;
			if (body != null)
				this.AddNodeByStartAndEndOffset(body.StartOffset, body.EndOffset, constructorOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="DocumentationComment"/> node.
		/// </summary>
		/// <param name="documentationComment">A <see cref="DocumentationComment"/>.</param>
		private void AddNodeFromAst(DocumentationComment documentationComment) {
			// A null comment is ignored here as well, since the caller's cast can also hand over
			// null.
			if (documentationComment != null)
				this.AddNodeByStartAndEndOffset(documentationComment.StartOffset, documentationComment.EndOffset, documentationOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="EnumerationDeclaration"/> node.
		/// </summary>
		/// <param name="enumerationDeclaration">An <see cref="EnumerationDeclaration"/>.</param>
		private void AddNodeFromAst(EnumerationDeclaration enumerationDeclaration) {
			EnumerationBody body = enumerationDeclaration.Body;
			if (body != null)
				this.AddNodeByStartAndEndOffset(body.StartOffset, body.EndOffset, enumerationOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="EventDeclaration"/> node.
		/// </summary>
		/// <param name="eventDeclaration">An <see cref="EventDeclaration"/>.</param>
		private void AddNodeFromAst(EventDeclaration eventDeclaration) {
			EventBody body = eventDeclaration.Body;
			if (body != null)
				this.AddNodeByStartAndEndOffset(body.StartOffset, body.EndOffset, eventOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="InterfaceDeclaration"/> node.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		/// <param name="interfaceDeclaration">An <see cref="InterfaceDeclaration"/>.</param>
		private void AddNodeFromAst(ITextBufferReader reader, InterfaceDeclaration interfaceDeclaration) {
			InterfaceBody body = interfaceDeclaration.Body;
			if (body != null) {
				TypeParameter lastTypeParameter;
				char character;

				// Adjust the start offset to account for type parameters
				int? startOffset = interfaceDeclaration.Name?.EndOffset;
				if (interfaceDeclaration.HasTypeParameters) {
					lastTypeParameter = interfaceDeclaration.TypeParameters.LastOrDefault();
					if ((lastTypeParameter != null) && (lastTypeParameter.EndOffset != null))
						startOffset = lastTypeParameter.EndOffset + 1;
				}

				// Adjust to move past any whitespace that isn't a line break, if possible
				if (startOffset.HasValue && (startOffset >= 0) && (reader != null) && (startOffset < reader.Length)) {
					character = reader.GetSubstring(startOffset.Value, 1)[0];
					if ((character != '\n') && Char.IsWhiteSpace(character))
						startOffset += 1;
				}
				else
					startOffset = interfaceDeclaration.StartOffset;

				this.AddNodeByStartAndEndOffset(startOffset, body.EndOffset, interfaceOutliningNodeDefinition);
			}
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="MethodDeclaration"/> node.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		/// <param name="methodDeclaration">An <see cref="MethodDeclaration"/>.</param>
		private void AddNodeFromAst(ITextBufferReader reader, MethodDeclaration methodDeclaration) {
			MethodBody body = methodDeclaration.Body;
			if (body != null) {
				TypeParameter lastTypeParameter;
				ParameterDeclaration lastParameter;
				char character;

				// Adjust the start offset to account for type parameters
				int? startOffset = methodDeclaration.Name?.EndOffset;
				// The start offset is overwritten in a fixed order: name, then type parameters,
				// then parameters, then return type. Each later one that exists wins, so the fold
				// begins after the right-most part of the signature. Changing this order moves
				// where the fold begins.
				if (methodDeclaration.HasTypeParameters) {
					lastTypeParameter = methodDeclaration.TypeParameters.LastOrDefault();
					if ((lastTypeParameter != null) && (lastTypeParameter.EndOffset != null))
						startOffset = lastTypeParameter.EndOffset + 1;
				}

				// Adjust the start offset to account for parameters
				if (methodDeclaration.HasParameters) {
					lastParameter = methodDeclaration.Parameters.LastOrDefault();
					if ((lastParameter != null) && (lastParameter.EndOffset != null))
						startOffset = lastParameter.EndOffset + 1;
				}

				// Copy the start from the end of the corresponding type name
				if (methodDeclaration.ReturnType != null) {
					if (methodDeclaration.ReturnType.EndOffset != null)
						startOffset = methodDeclaration.ReturnType.EndOffset;
				}

				// Adjust to move past any whitespace that isn't a line break, if possible
				if (startOffset.HasValue && (startOffset >= 0) && (reader != null) && (startOffset < reader.Length)) {
					character = reader.GetSubstring(startOffset.Value, 1)[0];
					if ((character != '\n') && Char.IsWhiteSpace(character))
						startOffset += 1;
				}
				else
					startOffset = methodDeclaration.StartOffset;

				this.AddNodeByStartAndEndOffset(startOffset, body.EndOffset, methodOutliningNodeDefinition);
			}
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="NamespaceDeclaration"/> node.
		/// </summary>
		/// <param name="namespaceDeclaration">A <see cref="NamespaceDeclaration"/>.</param>
		private void AddNodeFromAst(NamespaceDeclaration namespaceDeclaration) {
			NamespaceBody body = namespaceDeclaration.Body;
			if (body != null)
				this.AddNodeByStartAndEndOffset(body.StartOffset, body.EndOffset, namespaceOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="OperatorDeclaration"/> node.
		/// </summary>
		/// <param name="operatorDeclaration">An <see cref="OperatorDeclaration"/>.</param>
		private void AddNodeFromAst(OperatorDeclaration operatorDeclaration) {
			OperatorBody body = operatorDeclaration.Body;
			if (body != null)
				this.AddNodeByStartAndEndOffset(body.StartOffset, body.EndOffset, operatorOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="PropertyDeclaration"/> node.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		/// <param name="propertyDeclaration">An <see cref="PropertyDeclaration"/>.</param>
		private void AddNodeFromAst(ITextBufferReader reader, PropertyDeclaration propertyDeclaration) {
			PropertyBody body = propertyDeclaration.Body;
			if (body != null) {
				ParameterDeclaration lastParameter;
				char character;

				// Adjust the start offset to account for parameters
				int? startOffset = propertyDeclaration.Name?.EndOffset;
				// Properties follow the same order as methods, minus type parameters: name, then
				// parameters, then the declared type. The last one present sets the start.
				if (propertyDeclaration.HasParameters) {
					lastParameter = propertyDeclaration.Parameters.LastOrDefault();
					if ((lastParameter != null) && (lastParameter.EndOffset != null))
						startOffset = lastParameter.EndOffset + 1;
				}

				// Copy the start from the end of the corresponding type name
				if (propertyDeclaration.Type != null) {
					if (propertyDeclaration.Type.EndOffset != null)
						startOffset = propertyDeclaration.Type.EndOffset;
				}

				// Adjust to move past any whitespace that isn't a line break, if possible
				if (startOffset.HasValue && (startOffset >= 0) && (reader != null) && (startOffset < reader.Length)) {
					character = reader.GetSubstring(startOffset.Value, 1)[0];
					if ((character != '\n') && Char.IsWhiteSpace(character))
						startOffset += 1;
				}
				else
					startOffset = propertyDeclaration.StartOffset;

				this.AddNodeByStartAndEndOffset(startOffset, body.EndOffset, propertyOutliningNodeDefinition);
			}
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="RegionPreprocessorDirective"/> node.
		/// </summary>
		/// <param name="regionPreprocessorDirective">A <see cref="RegionPreprocessorDirective"/>.</param>
		private void AddNodeFromAst(RegionPreprocessorDirective regionPreprocessorDirective) {
			// The caller passes the result of an 'as' cast, so null is possible and is skipped.
			if (regionPreprocessorDirective != null)
				this.AddNodeByStartAndEndOffset(regionPreprocessorDirective.StartOffset, regionPreprocessorDirective.EndOffset, regionOutliningNodeDefinition);
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="StructureDeclaration"/> node.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		/// <param name="structureDeclaration">An <see cref="StructureDeclaration"/>.</param>
		private void AddNodeFromAst(ITextBufferReader reader, StructureDeclaration structureDeclaration) {
			StructureBody body = structureDeclaration.Body;
			if (body != null) {
				TypeParameter lastTypeParameter;
				char character;

				// Adjust the start offset to account for type parameters
				int? startOffset = structureDeclaration.Name?.EndOffset;
				if (structureDeclaration.HasTypeParameters) {
					lastTypeParameter = structureDeclaration.TypeParameters.LastOrDefault();
					if ((lastTypeParameter != null) && (lastTypeParameter.EndOffset != null))
						startOffset = lastTypeParameter.EndOffset + 1;
				}

				// Adjust to move past any whitespace that isn't a line break, if possible
				if (startOffset.HasValue && (startOffset >= 0) && (reader != null) && (startOffset < reader.Length)) {
					character = reader.GetSubstring(startOffset.Value, 1)[0];
					if ((character != '\n') && Char.IsWhiteSpace(character))
						startOffset += 1;
				}
				else
					startOffset = structureDeclaration.StartOffset;

				this.AddNodeByStartAndEndOffset(startOffset, body.EndOffset, structureOutliningNodeDefinition);
			}
		}

		/// <summary>
		/// Adds a node to the outlining source for the specified <see cref="UsingDirectiveSection"/> node.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		/// <param name="usingDirectiveSection">A <see cref="UsingDirectiveSection"/>.</param>
		private void AddNodeFromAst(ITextBufferReader reader, UsingDirectiveSection usingDirectiveSection) {
			int? endOffset = null;

			// A section with zero or one directive gets no fold, because folding a single line
			// gains nothing.
			if ((!usingDirectiveSection.HasDirectives) || (usingDirectiveSection.Directives.Count <= 1))
				return;

			endOffset = usingDirectiveSection.EndOffset;

			// The reader is only moved when the end lies inside the buffer. An end equal to
			// reader.Length is allowed, since reading backward from there still reads a real
			// character.
			if (endOffset.HasValue && (endOffset.Value >= 0) && (reader != null) && (endOffset.Value <= reader.Length)) {
				// Move to the end offset and exclude a trailing line break
				reader.Offset = endOffset.Value;
				// Stepping back over a final '\n' makes the fold end on the last import line, so
				// the next line stays visible. For example, with an end of 120 and a '\n' at 119,
				// the end becomes 119.
				if ((!reader.IsAtStart) && (reader.ReadReverse() == '\n'))
					endOffset = reader.Offset;
			}

			// If endOffset is null here, the section is added as an open node that runs to the end
			// of the document.
			this.AddNodeByStartAndEndOffset(usingDirectiveSection.StartOffset, endOffset, importsStatementOutliningNodeDefinition);
		}

		/// <summary>
		///	Adds nodes to the outlining source from the specified <see cref="IDotNetParseData"/>.
		/// </summary>
		/// <param name="parseData">An <see cref="IDotNetParseData"/>.</param>
		public virtual void AddNodesFromParseData(IDotNetParseData parseData) {
			if (parseData == null)
				throw new ArgumentNullException(ResourceStrings.LookupString(6839));

			// Create the snapshot reader
			ITextBufferReader reader = (parseData.Snapshot != null ? parseData.Snapshot.GetReader(0).BufferReader : null);

			// Now add nodes from the parse data
			this.AddNodesFromParseData(parseData, reader);
		}

		/// <summary>
		///	Adds nodes to the outlining source from the specified <see cref="IDotNetParseData"/>.
		/// </summary>
		/// <param name="parseData">An <see cref="IDotNetParseData"/>.</param>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		protected void AddNodesFromParseData(IDotNetParseData parseData, ITextBufferReader reader) {
			// The reader may be null here. Only parseData is required.
			if (parseData == null)
				throw new ArgumentNullException(ResourceStrings.LookupString(6839));

			// First process the AST
			if (parseData.Ast != null) {
				foreach (IAstNode astNode in parseData.Ast.Children)
					this.AddNodesRecursive(reader, astNode);
			}

			// Next process the preprocessor directives
			if (parseData.PreprocessorDirectives != null) {
				foreach (PreprocessorDirective directive in parseData.PreprocessorDirectives) {
					if (directive != null) {
						// Only #Region directives make ranges. Other directive ids are ignored.
						switch (directive.Id) {
							case DotNetAstNodeId.RegionPreprocessorDirective:
								this.AddNodeFromAst(directive as RegionPreprocessorDirective);
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds nodes to the outlining source from the specified <see cref="IAstNode"/> recursively.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
		/// <param name="astNode">An <see cref="IAstNode"/>.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected virtual void AddNodesRecursive(ITextBufferReader reader, IAstNode astNode) {
			if (astNode == null)
				return;
			else {
				int nodeId = astNode.Id;

				// Only the cases that end in break go on to visit the node's children.
				// Documentation comments, accessors, using sections and unlisted ids return at
				// once, so nothing nested inside them is outlined. Moving a case from break to
				// return, or the reverse, changes which nested ranges appear.
				switch (nodeId) {
					case DotNetAstNodeId.ClassDeclaration:
						ClassDeclaration classDeclaration = astNode as ClassDeclaration;
						if (classDeclaration != null)
							this.AddNodeFromAst(reader, classDeclaration);
						break;
					case DotNetAstNodeId.EnumerationDeclaration:
						EnumerationDeclaration enumerationDeclaration = astNode as EnumerationDeclaration;
						if (enumerationDeclaration != null)
							this.AddNodeFromAst(enumerationDeclaration);
						break;
					case DotNetAstNodeId.EventDeclaration:
						EventDeclaration eventDeclaration = astNode as EventDeclaration;
						if (eventDeclaration != null)
							this.AddNodeFromAst(eventDeclaration);
						break;
					case DotNetAstNodeId.ConstructorDeclaration:
						ConstructorDeclaration constructorDeclaration = astNode as ConstructorDeclaration;
						if (constructorDeclaration != null)
							this.AddNodeFromAst(constructorDeclaration);
						break;
					case DotNetAstNodeId.DocumentationComment:
						DocumentationComment documentationComment = astNode as DocumentationComment;
						if (documentationComment != null)
							this.AddNodeFromAst(documentationComment);
						return;

					// Nodes whose children are processed
					case DotNetAstNodeId.ClassBody:
					// Delegate, field and interface member declarations are matched here only so that their children are visited.
					// No node is added for them.
					case DotNetAstNodeId.DelegateDeclaration:
					case DotNetAstNodeId.EnumerationBody:
					case DotNetAstNodeId.EnumerationMemberDeclaration:
					case DotNetAstNodeId.EventBody:
					case DotNetAstNodeId.FieldDeclaration:
					case DotNetAstNodeId.InterfaceBody:
					case DotNetAstNodeId.InterfaceEventDeclaration:
					case DotNetAstNodeId.InterfaceMethodDeclaration:
					case DotNetAstNodeId.InterfacePropertyDeclaration:
					case DotNetAstNodeId.NamespaceBody:
					case DotNetAstNodeId.PropertyBody:
					case DotNetAstNodeId.StructureBody:
						// Nothing
						break;

					// Accessors return rather than break, so an accessor's body produces one range
					// and none of its nested content is visited.
					case DotNetAstNodeId.AccessorDeclaration:
						AccessorDeclaration accessorDeclaration = astNode as AccessorDeclaration;
						if (accessorDeclaration != null)
							this.AddNodeFromAst(accessorDeclaration);
						return;
					case DotNetAstNodeId.InterfaceDeclaration:
						InterfaceDeclaration interfaceDeclaration = astNode as InterfaceDeclaration;
						if (interfaceDeclaration != null)
							this.AddNodeFromAst(reader, interfaceDeclaration);
						break;
					case DotNetAstNodeId.MethodDeclaration:
						MethodDeclaration methodDeclaration = astNode as MethodDeclaration;
						if (methodDeclaration != null)
							this.AddNodeFromAst(reader, methodDeclaration);
						break;
					case DotNetAstNodeId.NamespaceDeclaration:
						NamespaceDeclaration namespaceDeclaration = astNode as NamespaceDeclaration;
						if (namespaceDeclaration != null)
							this.AddNodeFromAst(namespaceDeclaration);
						break;
					case DotNetAstNodeId.OperatorDeclaration:
						OperatorDeclaration operatorDeclaration = astNode as OperatorDeclaration;
						if (operatorDeclaration != null)
							this.AddNodeFromAst(operatorDeclaration);
						break;
					case DotNetAstNodeId.PropertyDeclaration:
						PropertyDeclaration propertyDeclaration = astNode as PropertyDeclaration;
						if (propertyDeclaration != null)
							this.AddNodeFromAst(reader, propertyDeclaration);
						break;
					case DotNetAstNodeId.StructureDeclaration:
						StructureDeclaration structureDeclaration = astNode as StructureDeclaration;
						if (structureDeclaration != null)
							this.AddNodeFromAst(reader, structureDeclaration);
						break;
					case DotNetAstNodeId.UsingDirectiveSection:
						UsingDirectiveSection usingDirectiveSection = astNode as UsingDirectiveSection;
						if (usingDirectiveSection != null)
							this.AddNodeFromAst(reader, usingDirectiveSection);
						// Returning here keeps the walk out of the individual import directives
						// once the section range has been added.
						return;
					default:
						// Other nodes are not processed further
						return;
				}
			}

			// Handle child nodes
			if (astNode.HasChildren) {
				foreach (IAstNode childAstNode in astNode.Children)
					this.AddNodesRecursive(reader, childAstNode);
			}
		}
	}
}

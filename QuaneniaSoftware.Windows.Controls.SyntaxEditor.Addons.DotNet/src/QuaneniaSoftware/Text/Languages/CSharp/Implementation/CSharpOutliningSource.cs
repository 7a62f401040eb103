using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using Outlining;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// An implementation of <see cref="OutliningSourceBase"/> that performs C# parsing to retrieve nodes for outlining.
	/// </summary>
	public class CSharpOutliningSource : RangeOutliningSourceBase {

	    // Private members
	    private static OutliningNodeDefinition ClassNodeDefinition = new OutliningNodeDefinition("Class");
	    /// <summary>
	    /// Documentation comments and regions use their own definition types instead of a named
	    /// OutliningNodeDefinition.
	    /// </summary>
	    private static OutliningNodeDefinition CommentNodeDefinition = new ImplementationOutlineNode();
	    /// <summary>
	    /// Definitions marked IsImplementation tag regions for implementation details such as
	    /// member bodies and directive groups, as opposed to namespaces and type bodies.
	    /// </summary>
	    private static OutliningNodeDefinition ExternalAliasDirectiveSectionNodeDefinition = new OutliningNodeDefinition("ExternalAliasDirectives") { IsImplementation = true };
	    private static OutliningNodeDefinition NamespaceNodeDefinition = new OutliningNodeDefinition("Namespace");
	    private static OutliningNodeDefinition UsingDirectiveSectionNodeDefinition = new OutliningNodeDefinition("UsingDirectives") { IsImplementation = true };
        private static OutliningNodeDefinition EnumerationNodeDefinition = new OutliningNodeDefinition("Enumeration");
        private static OutliningNodeDefinition EventNodeDefinition = new OutliningNodeDefinition("Event") { IsImplementation = true };
	    private static OutliningNodeDefinition InterfaceNodeDefinition = new OutliningNodeDefinition("Interface");
	    private static OutliningNodeDefinition MethodNodeDefinition = new OutliningNodeDefinition("Method") { IsImplementation = true };
        private static OutliningNodeDefinition RegionPreprocessorDirectiveNodeDefinition = new CollapsedOutlineNode();
	    private static OutliningNodeDefinition StructureNodeDefinition = new OutliningNodeDefinition("Structure");
	    private static OutliningNodeDefinition ConstructorNodeDefinition = new OutliningNodeDefinition("Constructor") { IsImplementation = true };
        private static OutliningNodeDefinition AccessorNodeDefinition = new OutliningNodeDefinition("Accessor") { IsImplementation = true };
	    private static OutliningNodeDefinition OperatorNodeDefinition = new OutliningNodeDefinition("Operator") { IsImplementation = true };
	    private static OutliningNodeDefinition PropertyNodeDefinition = new OutliningNodeDefinition("Property") { IsImplementation = true };
    #region Constructor and Destructor
    /// <summary>
    /// Initializes a new instance of the <see cref="CSharpOutliningSource"/> class.
    /// </summary>
    /// <param name="snapshot">The <see cref="ITextSnapshot"/> that contains the text to perform parsing on.</param>
	public CSharpOutliningSource(ITextSnapshot snapshot)
		: base(snapshot) {
	}
    #endregion

    #region Protected Methods

    /// <summary>
    /// Recursively adds nodes.
    /// </summary>
    /// <param name="reader">An <see cref="ITextBufferReader"/> used to view the text.</param>
    /// <param name="astNode">An <see cref="IAstNode"/> to begin from.</param>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    protected virtual void AddNodesRecursive(ITextBufferReader reader, IAstNode astNode) {
      // Children of a node may be null; those are skipped.
      if (astNode == null) return;
      switch (astNode.Id) {
        // Accessors return rather than recurse, so the walk stops at an accessor body.
        case DotNetAstNodeId.AccessorDeclaration:
          var accessorDeclaration = astNode as AccessorDeclaration;
          if (accessorDeclaration != null) AddAccessorDeclarationNodes(reader, accessorDeclaration);
          return;
        case DotNetAstNodeId.ClassDeclaration:
          var classDeclaration = astNode as ClassDeclaration;
          if (classDeclaration != null) AddClassDeclarationNodes(reader, classDeclaration);
          break;
        case DotNetAstNodeId.DocumentationComment:
          var documentationComment = astNode as DocumentationComment;
          if (documentationComment != null) AddDocumentationCommentNodes(documentationComment);
          return;
        case DotNetAstNodeId.EnumerationDeclaration:
          var enumerationDeclaration = astNode as EnumerationDeclaration;
          if (enumerationDeclaration != null) AddEnumerationDeclarationNodes(reader, enumerationDeclaration);
          break;
        case DotNetAstNodeId.EventDeclaration:
          var eventDeclaration = astNode as EventDeclaration;
          if (eventDeclaration != null) AddEventDeclarationNodes(reader, eventDeclaration);
          break;
        case DotNetAstNodeId.ExternalAliasDirectiveSection:
          var externalAliasDirectiveSection = astNode as ExternalAliasDirectiveSection;
          if (externalAliasDirectiveSection != null) AddExternalAliasDirectiveSectionNodes(externalAliasDirectiveSection);
          return;
        case DotNetAstNodeId.InterfaceDeclaration:
          var interfaceDeclaration = astNode as InterfaceDeclaration;
          if (interfaceDeclaration != null) AddInterfaceDeclarationNodes(reader, interfaceDeclaration);
          break;
        case DotNetAstNodeId.MethodDeclaration:
          var methodDeclaration = astNode as MethodDeclaration;
          if (methodDeclaration != null) AddMethodDeclarationNodes(reader, methodDeclaration);
          break;
        case DotNetAstNodeId.NamespaceDeclaration:
          var namespaceDeclaration = astNode as NamespaceDeclaration;
          if (namespaceDeclaration != null) AddNamespaceDeclarationNodes(reader, namespaceDeclaration);
          break;
        case DotNetAstNodeId.OperatorDeclaration:
          var operatorDeclaration = astNode as OperatorDeclaration;
          if (operatorDeclaration != null) AddOperatorDeclarationNodes(reader, operatorDeclaration);
          break;
        case DotNetAstNodeId.PropertyDeclaration:
          var propertyDeclaration = astNode as PropertyDeclaration;
          if (propertyDeclaration != null) AddPropertyDeclarationNodes(reader, propertyDeclaration);
          break;
        case DotNetAstNodeId.RegionPreprocessorDirective:
          var regionPreprocessorDirective = astNode as RegionPreprocessorDirective;
          if (regionPreprocessorDirective != null) AddRegionPreprocessorDirectiveNodes(regionPreprocessorDirective);
          break;
        case DotNetAstNodeId.ConstructorDeclaration:
          var constructorDeclaration = astNode as ConstructorDeclaration;
          if (constructorDeclaration != null) AddConstructorDeclarationNodes(reader, constructorDeclaration);
          break;
        case DotNetAstNodeId.StructureDeclaration:
          var structDeclaration = astNode as StructureDeclaration;
          if (structDeclaration != null) AddStructDeclarationNodes(reader, structDeclaration);
          break;
        case DotNetAstNodeId.UsingDirectiveSection:
          var usingDirectiveSection = astNode as UsingDirectiveSection;
          if (usingDirectiveSection != null) AddUsingDirectiveSectionNodes(usingDirectiveSection);
          return;
        // These container and member kinds add no region themselves but are walked so nested
        // declarations inside them are still found.
        case DotNetAstNodeId.ClassBody:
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
          break;
        // Any other node kind, such as statements and expressions, ends the walk, which keeps
        // method bodies from being searched.
        default:
          return;
      }
      // Only cases that break out of the switch reach here; accessors, documentation comments and
      // directive sections return early, so nothing beneath them is visited, and unlisted node
      // kinds are skipped along with their children.
      if (astNode.HasChildren) {
        foreach (var childNode in astNode.Children) AddNodesRecursive(reader, childNode);
      }
    }

    #endregion

    #region Private Methods

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddAccessorDeclarationNodes(ITextBufferReader reader, AccessorDeclaration node) {
		AccessorBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, AccessorNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddClassDeclarationNodes(ITextBufferReader reader, ClassDeclaration node) {
		ClassBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, ClassNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddConstructorDeclarationNodes(ITextBufferReader reader, ConstructorDeclaration node) {
		ConstructorBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, ConstructorNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddDocumentationCommentNodes(DocumentationComment node) {
		if (node != null) {
			// A null reader skips the backward whitespace scan, so the region starts exactly at
			// the comment.
			this.AddNode(null, node.StartOffset, node.EndOffset, CommentNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddEnumerationDeclarationNodes(ITextBufferReader reader, EnumerationDeclaration node) {
		EnumerationBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, EnumerationNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddEventDeclarationNodes(ITextBufferReader reader, EventDeclaration node) {
		EventBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, EventNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddExternalAliasDirectiveSectionNodes(ExternalAliasDirectiveSection node) {
		// Only sections of two or more extern alias directives get a region; a single line has
		// nothing to fold.
		if ((node.HasDirectives) && (node.Directives.Count > 1)) {
			if (node.StartOffset.HasValue)
				this.AddNode(null, node.StartOffset.Value + 7, node.EndOffset, ExternalAliasDirectiveSectionNodeDefinition);  // Start after "extern " token
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddInterfaceDeclarationNodes(ITextBufferReader reader, InterfaceDeclaration node) {
		InterfaceBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, InterfaceNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddMethodDeclarationNodes(ITextBufferReader reader, MethodDeclaration node) {
		MethodBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, MethodNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddNamespaceDeclarationNodes(ITextBufferReader reader, NamespaceDeclaration node) {
		NamespaceBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, NamespaceNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddOperatorDeclarationNodes(ITextBufferReader reader, OperatorDeclaration node) {
		OperatorBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, OperatorNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddPropertyDeclarationNodes(ITextBufferReader reader, PropertyDeclaration node) {
		PropertyBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, PropertyNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddRegionPreprocessorDirectiveNodes(RegionPreprocessorDirective node) {
		if (node != null) {
			// No reader is passed, so a region spans exactly the directive's offsets without
			// moving its start back over whitespace.
			this.AddNode(null, node.StartOffset, node.EndOffset, RegionPreprocessorDirectiveNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddStructDeclarationNodes(ITextBufferReader reader, StructureDeclaration node) {
		StructureBody body = node.Body;
		if (body != null) {
			this.AddNode(reader, body.StartOffset, body.EndOffset, StructureNodeDefinition);
		}
	}

	/// <summary>
	/// Adds nodes from the specified node.
	/// </summary>
	/// <param name="node">A <see cref="IAstNode"/> whose nodes to add.</param>
	private void AddUsingDirectiveSectionNodes(UsingDirectiveSection node) {
		// Only sections of two or more using directives get a region; a single directive is left
		// unfolded.
		if ((node.HasDirectives) && (node.Directives.Count > 1)) {
			if (node.StartOffset.HasValue)
				this.AddNode(null, node.StartOffset.Value + 6, node.EndOffset, UsingDirectiveSectionNodeDefinition);	// Start after "using " token
		}
	}

  /// <summary>
  /// Adds a node starting from the specified start offset and ending at the specified end offset.
  /// </summary>
  /// <param name="reader">An <see cref="ITextBufferReader"/> used to view the text.</param>
  /// <param name="startOffset">The start offset.  If null, no node is added.</param>
  /// <param name="endOffset">The end offset.  If null, an open node is added.</param>
  /// <param name="definition">An <see cref="IOutliningNodeDefinition"/> instance that defines the node.</param>
	private void AddNode(ITextBufferReader reader, int? startOffset, int? endOffset, IOutliningNodeDefinition definition) {
		// No node is added for a missing or negative start, or without a definition.
		if ((!startOffset.HasValue) || (startOffset.Value < 0) || (definition == null)) return;

		if (reader != null) {
			// A start at or past the end of the text cannot be scanned backward from, so no node
			// is added.
			if (startOffset.Value >= reader.Length) return;

			// Keep moving backwards while whitespace is found
			reader.Offset = startOffset.Value;
			// Moves the start back over any whitespace before the body so the region begins on the
			// previous line; stops at the first non-whitespace character or the buffer start.
			while (!reader.IsAtStart) {
				char ch = reader.ReadReverse();
				if (!Char.IsWhiteSpace(ch)) break;
				// The start only moves when a newline is crossed, so it lands just after the
				// previous line's newline. For "x;\n    {" with the body at offset 7, reading back
				// over four spaces and the newline sets the start to 2, the offset of the newline.
				if (ch == '\n') startOffset = reader.Offset;
			}
		}

		// A null end offset, or one beyond the text length when a reader is present, yields an
		// open node from the start offset instead of a closed range; an empty or inverted range is
		// dropped.
		if ((endOffset != null) && ((reader == null) || (endOffset.Value <= reader.Length))) {
			if (startOffset.Value >= endOffset.Value) return;
			this.AddNode(new TextRange(startOffset.Value, endOffset.Value), definition);
		} else {
			this.AddOpenNode(startOffset.Value, definition);
		}
	}
    #endregion

    #region Public Methods

    /// <summary>
    /// Adds parse nodes for outlining.
    /// </summary>
    /// <param name="parseData">The <see cref="IDotNetParseData"/> to add nodes from.</param>
    public virtual void AddNodesFromParseData(IDotNetParseData parseData) {
			// Throws when parseData is null, before any node is added.
			if (parseData == null) throw new ArgumentNullException("parseData");
			ITextSnapshot snapshot = parseData.Snapshot;
			// Without a snapshot the reader is null, and every region then keeps its exact parsed
			// start with no whitespace adjustment and no length check on its end.
			ITextBufferReader reader = (snapshot != null ? snapshot.GetReader(0).BufferReader : null);
			this.AddNodesFromParseData(parseData, reader);
		}

    /// <summary>
    /// Adds parse nodes for outlining.
    /// </summary>
    /// <param name="parseData">The <see cref="IDotNetParseData"/> to add nodes from.</param>
    protected void AddNodesFromParseData(IDotNetParseData parseData, ITextBufferReader reader) {
			if (parseData == null) throw new ArgumentNullException("parseData");

			// Add dynamic nodes from the AST
			if (parseData.Ast != null) {
				// The root itself is not outlined; each top-level child starts its own walk.
				foreach (IAstNode astNode in parseData.Ast.Children) this.AddNodesRecursive(reader, astNode);
			}

			// Add dynamic nodes from the preprocessor (but avoid duplicating preprocessor regions from the scanner)
			if (parseData.PreprocessorDirectives != null) {
				foreach (PreprocessorDirective preprocessorDirective in parseData.PreprocessorDirectives) {
					// Only region directives are outlined; other preprocessor directives and null
					// entries are ignored.
					if ((preprocessorDirective != null) &&
							(preprocessorDirective.Id == DotNetAstNodeId.RegionPreprocessorDirective)) {
						this.AddRegionPreprocessorDirectiveNodes((preprocessorDirective as RegionPreprocessorDirective));
					}
				}
			}
		}
    #endregion
	}
}

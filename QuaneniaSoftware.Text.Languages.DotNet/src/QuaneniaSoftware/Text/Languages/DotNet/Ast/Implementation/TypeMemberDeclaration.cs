namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	
	/// <summary>
	/// Represents the base for a type member declaration.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public abstract class TypeMemberDeclaration : QuaneniaSoftware.Text.Parsing.Implementation.AstNodeBase, QuaneniaSoftware.Text.Parsing.IAstNode, IDecoratedMember {
		
		private System.Collections.Generic.IList<AttributeSection> attributeSections;
		
		private DocumentationComment documentationComment;
		
		private Modifiers modifiers;
		
		public abstract QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind Kind {
			get;
		}
		
		/// <summary>
		/// Gets the ID for use with help files and other resources.
		/// </summary>
		public override int Id {
			get {
				return 10116;
			}
		}
		
		/// <summary>
		/// Gets the collection of attribute sections.
		/// </summary>
		public System.Collections.Generic.IList<AttributeSection> AttributeSections {
			get {
				if ((this.attributeSections == null)) {
					this.attributeSections = new System.Collections.Generic.List<AttributeSection>();
				}
				return this.attributeSections;
			}
		}
		
		/// <summary>
		/// Gets whether this node has AttributeSections.
		/// </summary>
		public bool HasAttributeSections {
			get {
				return ((((this.attributeSections == null) 
							== false) 
							&& (this.attributeSections.Count > 0)) 
							== true);
			}
		}
		
		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		public DocumentationComment DocumentationComment {
			get {
				return this.documentationComment;
			}
			set {
				this.documentationComment = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the modifiers.
		/// </summary>
		public Modifiers Modifiers {
			get {
				return this.modifiers;
			}
			set {
				this.modifiers = value;
			}
		}
		
		/// <summary>
		/// Returns an enumerator that can be used to iterate through all child nodes.
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through all child nodes.</returns>
		protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
			// Implement enumerator through iterator (compiler-generated state machine)
			System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> tempEnumerator = null;
			if ((this.HasAttributeSections == true)) {
				tempEnumerator = this.AttributeSections.GetEnumerator();
				try {
					while (tempEnumerator.MoveNext()) {
						QuaneniaSoftware.Text.Parsing.IAstNode tempChildNode = tempEnumerator.Current;
						if ((tempChildNode != null)) {
							yield return tempChildNode;
						}
					}
				}
				finally {
					if ((tempEnumerator != null)) {
						tempEnumerator.Dispose();
					}
				}
			}

			{
				System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> tempEnumerable = base.GetChildrenEnumerator();
				tempEnumerator = tempEnumerable;
				if ((tempEnumerator != null)) {
					try {
						while (tempEnumerator.MoveNext()) {
							QuaneniaSoftware.Text.Parsing.IAstNode tempChildNode = tempEnumerator.Current;
							if ((tempChildNode != null)) {
								yield return tempChildNode;
							}
						}
					}
					finally {
						if ((tempEnumerator != null)) {
							tempEnumerator.Dispose();
						}
					}
				}
			}
		}

	}

}

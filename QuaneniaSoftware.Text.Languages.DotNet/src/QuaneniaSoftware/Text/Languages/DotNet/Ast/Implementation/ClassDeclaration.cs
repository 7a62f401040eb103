namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	
	
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ClassDeclaration : TypeDeclaration {
		
		private System.Collections.Generic.IList<QualifiedName> baseTypes;
		
		private ClassBody body;
		
		private System.Collections.Generic.IList<TypeParameter> typeParameters;
		
		/// <summary>
		/// Gets a value indicating if this class declaration represents a standard module.
		/// </summary>
		public bool IsStandardModule {
			get {
				if (((this.Modifiers & Modifiers.Final) 
							== Modifiers.Final)) {
					if ((this.HasAttributeSections == true)) {
						foreach (AttributeSection tempSection in this.AttributeSections) {
							if (((tempSection != null) 
										&& (tempSection.HasAttributes == true))) {
								foreach (Attribute tempAttribute in tempSection.Attributes) {
									if (((tempAttribute != null) 
												&& ((tempAttribute.Type != null) 
												&& ((tempAttribute.Type.HasIdentifiers == true) 
												&& (tempAttribute.Type.Identifiers.Count > 0))))) {
										if ((tempAttribute.Type.Identifiers[(tempAttribute.Type.Identifiers.Count - 1)].Text == Resources2.ResourceStrings.GetStringAt(19551))) {
											return true;
										}
									}
								}
							}
						}
					}
				}
				return false;
			}
		}
		
		public sealed override QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind.Class;
			}
		}
		
		public override int Id {
			get {
				return 10022;
			}
		}
		
		/// <summary>
		/// Gets the collection of base types.
		/// </summary>
		public System.Collections.Generic.IList<QualifiedName> BaseTypes {
			get {
				if ((this.baseTypes == null)) {
					this.baseTypes = new System.Collections.Generic.List<QualifiedName>();
				}
				return this.baseTypes;
			}
		}
		
		/// <summary>
		/// Gets whether this node has BaseTypes.
		/// </summary>
		public bool HasBaseTypes {
			get {
				return ((((this.baseTypes == null) 
							== false) 
							&& (this.baseTypes.Count > 0)) 
							== true);
			}
		}
		
		/// <summary>
		/// Gets or sets the body.
		/// </summary>
		public ClassBody Body {
			get {
				return this.body;
			}
			set {
				this.body = value;
			}
		}
		
		/// <summary>
		/// Gets the collection of type parameters.
		/// </summary>
		public System.Collections.Generic.IList<TypeParameter> TypeParameters {
			get {
				if ((this.typeParameters == null)) {
					this.typeParameters = new System.Collections.Generic.List<TypeParameter>();
				}
				return this.typeParameters;
			}
		}
		
		/// <summary>
		/// Gets whether this node has TypeParameters.
		/// </summary>
		public bool HasTypeParameters {
			get {
				return ((((this.typeParameters == null) 
							== false) 
							&& (this.typeParameters.Count > 0)) 
							== true);
			}
		}
		
		/// <summary>
		/// Returns an enumerator that can be used to iterate through all child nodes.
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through all child nodes.</returns>
		protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
			// Implement enumerator through iterator (compiler-generated state machine)
			System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> tempEnumerator = null;
			if ((this.HasTypeParameters == true)) {
				tempEnumerator = this.TypeParameters.GetEnumerator();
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
			if ((this.HasBaseTypes == true)) {
				tempEnumerator = this.BaseTypes.GetEnumerator();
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
			if ((this.Body != null)) {
				yield return this.Body;
			}
		}
	}
}

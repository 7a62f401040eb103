namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	
	
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ConstructorDeclaration : TypeMemberDeclaration {
		
		private ConstructorBody body;
		
		private System.Collections.Generic.IList<Argument> initializerArguments;
		
		private ConstructorInitializerKind initializerKind;
		
		private SimpleName name;
		
		private System.Collections.Generic.IList<ParameterDeclaration> parameters;
		
		public sealed override QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind.Constructor;
			}
		}
		
		public override int Id {
			get {
				return 10027;
			}
		}
		
		/// <summary>
		/// Gets or sets the body.
		/// </summary>
		public ConstructorBody Body {
			get {
				return this.body;
			}
			set {
				this.body = value;
			}
		}
		
		/// <summary>
		/// Gets the collection of initializer arguments.
		/// </summary>
		public System.Collections.Generic.IList<Argument> InitializerArguments {
			get {
				if ((this.initializerArguments == null)) {
					this.initializerArguments = new System.Collections.Generic.List<Argument>();
				}
				return this.initializerArguments;
			}
		}
		
		/// <summary>
		/// Gets whether this node has InitializerArguments.
		/// </summary>
		public bool HasInitializerArguments {
			get {
				return ((((this.initializerArguments == null) 
							== false) 
							&& (this.initializerArguments.Count > 0)) 
							== true);
			}
		}
		
		/// <summary>
		/// Gets or sets the initializer kind.
		/// </summary>
		public ConstructorInitializerKind InitializerKind {
			get {
				return this.initializerKind;
			}
			set {
				this.initializerKind = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public SimpleName Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}
		
		/// <summary>
		/// Gets the collection of parameters.
		/// </summary>
		public System.Collections.Generic.IList<ParameterDeclaration> Parameters {
			get {
				if ((this.parameters == null)) {
					this.parameters = new System.Collections.Generic.List<ParameterDeclaration>();
				}
				return this.parameters;
			}
		}
		
		/// <summary>
		/// Gets whether this node has Parameters.
		/// </summary>
		public bool HasParameters {
			get {
				return ((((this.parameters == null) 
							== false) 
							&& (this.parameters.Count > 0)) 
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
			if ((this.HasParameters == true)) {
				tempEnumerator = this.Parameters.GetEnumerator();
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
			if ((this.HasInitializerArguments == true)) {
				tempEnumerator = this.InitializerArguments.GetEnumerator();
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
			if ((this.Name != null)) {
				yield return this.Name;
			}
		}
	}

}

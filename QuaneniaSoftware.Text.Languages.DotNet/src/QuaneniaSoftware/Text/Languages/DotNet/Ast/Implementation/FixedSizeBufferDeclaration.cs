namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	
	
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class FixedSizeBufferDeclaration : TypeMemberDeclaration {
		
		private System.Collections.Generic.IList<FixedSizeBufferDeclarator> declarators;
		
		public sealed override QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind.FixedSizeBuffer;
			}
		}
		
		public override int Id {
			get {
				return 10047;
			}
		}
		
		/// <summary>
		/// Gets the collection of declarators.
		/// </summary>
		public System.Collections.Generic.IList<FixedSizeBufferDeclarator> Declarators {
			get {
				if ((this.declarators == null)) {
					this.declarators = new System.Collections.Generic.List<FixedSizeBufferDeclarator>();
				}
				return this.declarators;
			}
		}
		
		/// <summary>
		/// Gets whether this node has Declarators.
		/// </summary>
		public bool HasDeclarators {
			get {
				return ((((this.declarators == null) 
							== false) 
							&& (this.declarators.Count > 0)) 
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
			if ((this.HasDeclarators == true)) {
				tempEnumerator = this.Declarators.GetEnumerator();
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

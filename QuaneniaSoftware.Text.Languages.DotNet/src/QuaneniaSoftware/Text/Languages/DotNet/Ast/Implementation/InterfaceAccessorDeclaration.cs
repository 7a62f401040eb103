namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Languages;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Utility;
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class InterfaceAccessorDeclaration : AstNodeBase {
		private IList<AttributeSection> attributeSections;
		private AccessorKind kind;
		
		public override int Id {
			get {
				return 10058;
			}
		}
		
		public IList<AttributeSection> AttributeSections {
			get {
				if (this.attributeSections == null) {
					this.attributeSections = new List<AttributeSection>();
				}
				return this.attributeSections;
			}
		}
		
		public bool HasAttributeSections {
			get {
				if ((this.attributeSections != null)) {
					return (this.attributeSections.Count > 0);
				}
				return ((0 > 0));
			}
		}
		
		public AccessorKind Kind {
			get {
				return this.kind;
			}
			set {
				this.kind = value;
			}
		}
		
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext()) {
				yield return baseEnumerator.Current;
			}
			if (this.attributeSections != null) {
				foreach (IAstNode currentNode in this.attributeSections) {
					yield return currentNode;
				}
			}
		}
	}
}

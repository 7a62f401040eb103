namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Languages;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Utility;
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class InitializerExpression : Expression {
		private IList<Expression> initializers;
		
		public override int Id {
			get {
				return 10056;
			}
		}
		
		public IList<Expression> Initializers {
			get {
				if (this.initializers == null) {
					this.initializers = new List<Expression>();
				}
				return this.initializers;
			}
		}
		
		public bool HasInitializers {
			get {
				if ((this.initializers != null)) {
					return (this.initializers.Count > 0);
				}
				return ((0 > 0));
			}
		}
		
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext()) {
				yield return baseEnumerator.Current;
			}
			if (this.initializers != null) {
				foreach (IAstNode currentNode in this.initializers) {
					yield return currentNode;
				}
			}
		}
	}
}

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Languages;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Utility;
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class InvocationExpression : Expression {
		private IList<Argument> arguments;
		private Expression targetExpression;
		
		public override int Id {
			get {
				return 10065;
			}
		}
		
		public IList<Argument> Arguments {
			get {
				if (this.arguments == null) {
					this.arguments = new List<Argument>();
				}
				return this.arguments;
			}
		}
		
		public bool HasArguments {
			get {
				if ((this.arguments != null)) {
					return (this.arguments.Count > 0);
				}
				return ((0 > 0));
			}
		}
		
		public Expression TargetExpression {
			get {
				return this.targetExpression;
			}
			set {
				this.targetExpression = value;
			}
		}
		
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext()) {
				yield return baseEnumerator.Current;
			}
			if (this.targetExpression != null) {
				yield return this.targetExpression;
			}
			if (this.arguments != null) {
				foreach (IAstNode currentNode in this.arguments) {
					yield return currentNode;
				}
			}
		}
	}
}

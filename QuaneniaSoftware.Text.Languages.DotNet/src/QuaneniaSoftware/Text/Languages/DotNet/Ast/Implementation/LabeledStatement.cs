namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Languages;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Utility;
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class LabeledStatement : Statement {
		private Statement childStatement;
		
		private Expression label;
		
		public override int Id {
			get {
				return 10068;
			}
		}
		
		public Statement ChildStatement {
			get {
				return this.childStatement;
			}
			set {
				this.childStatement = value;
			}
		}
		
		public Expression Label {
			get {
				return this.label;
			}
			set {
				this.label = value;
			}
		}
		
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext()) {
				yield return baseEnumerator.Current;
			}
			if (this.label != null)
				yield return this.label;
			if (this.childStatement != null)
				yield return this.childStatement;
		}
	}
}

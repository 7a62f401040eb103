namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using System;
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Languages;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Utility;
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class IsTypeOfExpression : Expression {
		private Expression childExpression;
		
		private QualifiedName type;
		
		public override int Id {
			get {
				return 10066;
			}
		}
		
		public Expression ChildExpression {
			get {
				return this.childExpression;
			}
			set {
				this.childExpression = value;
			}
		}
		
		public QualifiedName Type {
			get {
				return this.type;
			}
			set {
				this.type = value;
			}
		}
		
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext()) {
				yield return baseEnumerator.Current;
			}
			if ((this.childExpression != null)) {
				yield return this.childExpression;
			}
			if ((this.type != null)) {
				yield return this.type;
			}
		}
	}
}

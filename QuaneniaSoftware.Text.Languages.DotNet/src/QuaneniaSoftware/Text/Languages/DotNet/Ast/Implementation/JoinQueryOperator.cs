namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Languages;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Utility;
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class JoinQueryOperator : QueryOperator {
		private JoinQueryOperator childJoin;
		
		private RangeVariableDeclarator declarator;
		
		private Expression leftKeyExpression;
		
		private RangeVariableDeclaration projection;
		
		private Expression rightKeyExpression;
		
		public override int Id {
			get {
				return 10067;
			}
		}
		
		public JoinQueryOperator ChildJoin {
			get {
				return this.childJoin;
			}
			set {
				this.childJoin = value;
			}
		}
		
		public RangeVariableDeclarator Declarator {
			get {
				return this.declarator;
			}
			set {
				this.declarator = value;
			}
		}
		
		public Expression LeftKeyExpression {
			get {
				return this.leftKeyExpression;
			}
			set {
				this.leftKeyExpression = value;
			}
		}
		
		public RangeVariableDeclaration Projection {
			get {
				return this.projection;
			}
			set {
				this.projection = value;
			}
		}
		
		public Expression RightKeyExpression {
			get {
				return this.rightKeyExpression;
			}
			set {
				this.rightKeyExpression = value;
			}
		}
		
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext()) {
				yield return baseEnumerator.Current;
			}
			if (this.declarator != null)
				yield return this.declarator;
			if (this.childJoin != null)
				yield return this.childJoin;
			if (this.leftKeyExpression != null)
				yield return this.leftKeyExpression;
			if (this.rightKeyExpression != null)
				yield return this.rightKeyExpression;
			if (this.projection != null)
				yield return this.projection;
		}
	}
}

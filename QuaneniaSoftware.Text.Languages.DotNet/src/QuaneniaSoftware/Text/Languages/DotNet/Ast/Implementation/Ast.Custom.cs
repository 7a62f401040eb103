using System.CodeDom.Compiler;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	#region UsingStatement
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class UsingStatement : Statement {
			
		#region Fields/Constants
		
		private Statement childStatement;
		private Expression resourceAcquisition;
		
		#endregion
		
		#region Public Properties/Indexers

		public override int Id {
			get { return 10128; }
		}
		
		/// <summary>
		/// Gets or sets the child Statement
		/// </summary>
		public Statement ChildStatement {
			get { return this.childStatement; }
			set { this.childStatement = value; }
		}
		
		/// <summary>
		/// Gets or sets the Resource Acquisition Expression
		/// </summary>
		public Expression ResourceAcquisition {
			get { return this.resourceAcquisition; }
			set { this.resourceAcquisition = value; }
		}

		#endregion

		#region Protected Methods

		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;
			if (this.childStatement != null) yield return this.childStatement;
			if (this.resourceAcquisition != null) yield return this.resourceAcquisition;
		}

		#endregion

	}
	
	#endregion
	
	#region VariableDeclarationExpression
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class VariableDeclarationExpression : Expression {
			
		#region Fields/Constants
		
		private IList<VariableDeclarator> declarators;
		
		#endregion
		
		#region Public Properties/Indexers

		public override int Id {
			get { return 10129; }
		}
		
		/// <summary>
		/// Gets the Declarators list.
		/// </summary>
		public IList<VariableDeclarator> Declarators {
			get { 
				if (this.declarators == null) this.declarators = new List<VariableDeclarator>();
				return this.declarators; 
			}
		}
		
		/// <summary>
		/// Gets whether there are declarators.
		/// </summary>
		public bool HasDeclarators {
			get { return (((this.declarators != null) && (this.declarators.Count > 0))); }
		}
		
		#endregion

		#region Protected Methods

		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;
			foreach (IAstNode declarator in this.Declarators)
				yield return declarator;
		}
		
		#endregion

	}
	
	#endregion

	#region VariableDeclarator
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class VariableDeclarator : AstNodeBase {
			
		#region Fields/Constants
		
		private Expression initializerExpression;
		private VariableDeclaratorKind variableDeclaratorKind;
		private SimpleName identifier;
		private QualifiedName type;
		
		#endregion
		
		#region Public Properties/Indexers

		public override int Id {
			get { return 10130; }
		}
		
		/// <summary>
		/// Gets or sets the Initializer Expression.
		/// </summary>
		public Expression Initializer {
			get { return this.initializerExpression; }
			set { this.initializerExpression = value; }
		}
		
		/// <summary>
		/// Gets or sets the variable declarator kind.
		/// </summary>
		public VariableDeclaratorKind Kind {
			get { return this.variableDeclaratorKind; }
			set { this.variableDeclaratorKind = value; }
		}
		
		/// <summary>
		/// Gets or sets the variable name.
		/// </summary>
		public SimpleName Name {
			get { return this.identifier; }
			set { this.identifier = value; }
		}
		
		/// <summary>
		/// Gets or sets the variable Type.
		/// </summary>
		public QualifiedName Type {
			get { return this.type; }
			set { this.type = value; }
		}

		#endregion

		#region Protected Methods

		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;
			if (this.Name != null) yield return this.Name;
			if (this.Initializer != null) yield return this.Initializer;
		}

		#endregion

	}
	
	#endregion

	#region WhereQueryOperator
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class WhereQueryOperator : QueryOperator {
			
		#region Fields/Constants
		
		private Expression conditionExpression;
		
		#endregion
		
		#region Public Properties/Indexers

		public override int Id {
			get { return 10131; }
		}
		
		/// <summary>
		/// Gets or sets the condition Expression.
		/// </summary>
		public Expression ConditionExpression {
			get { return this.conditionExpression; }
			set { this.conditionExpression = value; }
		}

		#endregion

		#region Protected Methods

		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;
			if (this.ConditionExpression != null) yield return this.ConditionExpression;
		}
		
		#endregion

	}
	
	#endregion

	#region WhileStatement
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class WhileStatement : Statement {
			
		#region Fields/Constants
		
		private Statement childStatement;
		private Expression conditionExpression;
		
		#endregion
		
		#region Public Properties/Indexers

		public override int Id {
			get { return 10132; }
		}
		
		/// <summary>
		/// Gets or sets the child Statement
		/// </summary>
		public Statement ChildStatement {
			get { return this.childStatement; }
			set { this.childStatement = value; }
		}
		
		/// <summary>
		/// Gets or sets the condition Expression.
		/// </summary>
		public Expression ConditionExpression {
			get { return this.conditionExpression; }
			set { this.conditionExpression = value; }
		}

		#endregion

		#region Protected Methods

		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;
			if (this.childStatement != null) yield return this.childStatement;
			if (this.conditionExpression != null) yield return this.conditionExpression;
		}

		#endregion

	}
	
	#endregion

	#region YieldStatement
	
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class YieldStatement : Statement {
			
		#region Fields/Constants
		
		private Expression expression;
		
		#endregion
		
		#region Public Properties/Indexers

		public override int Id {
			get { return 10136; }
		}
		
		/// <summary>
		/// Gets or sets the child Expression
		/// </summary>
		public Expression Expression {
			get { return this.expression; }
			set { this.expression = value; }
		}

		#endregion
		
		#region Protected Methods

		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;
			if (this.expression != null) yield return this.expression;
		}

		#endregion

	}
	
	#endregion
		
}

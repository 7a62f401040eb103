using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>Represents an anonymous method expression.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class AnonymousMethodExpression : Expression
	{

		/// <inheritdoc/>
		public override int Id
		{
			get
			{
				return 10004;
			}
		}
		/// <summary>Gets the modifiers.</summary>
		public Modifiers Modifiers
		{
			get
			{
				return this.modifiers;
			}
			set
			{
				this.modifiers = value;
			}
		}
		/// <summary>Gets the params.</summary>
		public IList<ParameterDeclaration> Parameters
		{
			get
			{
				if (this.parameters == null)
					this.parameters = new List<ParameterDeclaration>();
				return this.parameters;
			}
		}
		/// <summary>Gets a value indicating whether the collection has any children.</summary>
		public bool HasParameters
		{
			get
			{
				if (this.parameters != null && this.parameters.Count > 0)
					return true;
				return 0 != 0;
			}
		}
		/// <summary>Gets the statements.</summary>
		public IList<Statement> Statements
		{
			get
			{
				if (this.statements == null)
					this.statements = new List<Statement>();
				return this.statements;
			}
		}
		/// <summary>Gets a value indicating whether the collection has any children.</summary>
		public bool HasStatements
		{
			get
			{
				if (this.statements != null && this.statements.Count > 0)
					return true;
				return 0 != 0;
			}
		}

private Modifiers modifiers;
private IList<ParameterDeclaration> parameters;
private IList<Statement> statements;
}
}

using System;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Utility;
namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>Generated AST node TryStatement</summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class TryStatement : Statement
	{
		private IList<CatchClause> catchClauses;
		private BlockStatement finallyBlock;
		private BlockStatement tryBlock;
		public override int Id
		{get
{return 10114;}}
		public IList<CatchClause> CatchClauses
		{get
{if (this.catchClauses == null)
this.catchClauses = new List<CatchClause>();
return this.catchClauses;}}
		public bool HasCatchClauses
		{get
{return ((this.catchClauses != null) && (this.catchClauses.Count > 0));}}
		public BlockStatement FinallyBlock
		{get
{return this.finallyBlock;}
set
{this.finallyBlock = (value);}}
		public BlockStatement TryBlock
		{get
{return this.tryBlock;}
set
{this.tryBlock = (value);}}
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{{
{// Yield children of base
System.Collections.Generic.IEnumerator<IAstNode> __base = base.GetChildrenEnumerator();
while (__base.MoveNext())
yield return __base.Current;}{
if (this.catchClauses != null) // Yield node
{
{
System.Collections.Generic.IEnumerator<CatchClause> __array2;
{__array2 = this.catchClauses.GetEnumerator();
// Yield list items
try {
while (__array2.MoveNext())
yield return __array2.Current;
} finally {__array2.Dispose();}}}}}
if (this.finallyBlock != null) // Yield node
yield return this.finallyBlock;
if (this.tryBlock != null) // Yield node
yield return this.tryBlock;yield break;}
		}
		public TryStatement()
		{
		}
	}

	/// <summary>Generated AST node TypeOfExpression</summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class TypeOfExpression : Expression
	{
		private QualifiedName type;
		public override int Id
		{get
{return 10117;}}
		public QualifiedName Type
		{get
{return this.type;}
set
{this.type = (value);}}
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{{
{// Yield children of base
System.Collections.Generic.IEnumerator<IAstNode> __base = base.GetChildrenEnumerator();
while (__base.MoveNext())
yield return __base.Current;}{
if (this.type != null) // Yield node
yield return this.type;}yield break;}
		}
		public TypeOfExpression()
		{
		}
	}

	/// <summary>Generated AST node TypeParameter</summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class TypeParameter : AstNodeBase
	{
		private IList<AttributeSection> attributeSections;
		private bool hasDefaultConstructorConstraint;
		private bool hasNotNullableValueTypeConstraint;
		private bool hasReferenceTypeConstraint;
		private string name;
		private IList<QualifiedName> typeConstraints;
		private VarianceAnnotation varianceAnnotation;
		public override int Id
		{get
{return 10118;}}
		public IList<AttributeSection> AttributeSections
		{get
{if (this.attributeSections == null)
this.attributeSections = new List<AttributeSection>();
return this.attributeSections;}}
		public bool HasAttributeSections
		{get
{return ((this.attributeSections != null) && (this.attributeSections.Count > 0));}}
		public bool HasDefaultConstructorConstraint
		{get
{return this.hasDefaultConstructorConstraint;}
set
{this.hasDefaultConstructorConstraint = (value);}}
		public bool HasNotNullableValueTypeConstraint
		{get
{return this.hasNotNullableValueTypeConstraint;}
set
{this.hasNotNullableValueTypeConstraint = (value);}}
		public bool HasReferenceTypeConstraint
		{get
{return this.hasReferenceTypeConstraint;}
set
{this.hasReferenceTypeConstraint = (value);}}
		public string Name
		{get
{return this.name;}
set
{this.name = (value);}}
		public IList<QualifiedName> TypeConstraints
		{get
{if (this.typeConstraints == null)
this.typeConstraints = new List<QualifiedName>();
return this.typeConstraints;}}
		public bool HasTypeConstraints
		{get
{return ((this.typeConstraints != null) && (this.typeConstraints.Count > 0));}}
		public VarianceAnnotation VarianceAnnotation
		{get
{return this.varianceAnnotation;}
set
{this.varianceAnnotation = (value);}}
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{{
{// Yield children of base
System.Collections.Generic.IEnumerator<IAstNode> __base = base.GetChildrenEnumerator();
while (__base.MoveNext())
yield return __base.Current;}{
if (this.attributeSections != null) // Yield node
{
{
System.Collections.Generic.IEnumerator<AttributeSection> __array3;
{__array3 = this.attributeSections.GetEnumerator();
// Yield list items
try
{while (__array3.MoveNext())
yield return __array3.Current;} finally {__array3.Dispose();}}}}}
if (this.typeConstraints != null) // Yield node
{
{
System.Collections.Generic.IEnumerator<QualifiedName> __array4;
{__array4 = this.typeConstraints.GetEnumerator();
// Yield list items
try {
while (__array4.MoveNext())
yield return __array4.Current;
} finally {__array4.Dispose();}}}}
yield break;}
		}
		public TypeParameter()
		{
		}
	}

	/// <summary>Generated AST node UnaryOperatorExpression</summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class UnaryOperatorExpression : Expression
	{
		private Expression childExpression;
		private OperatorKind operatorKind = default(OperatorKind);
		public override int Id
		{get
{return 10119;}}
		public Expression ChildExpression
		{get
{return this.childExpression;}
set
{this.childExpression = (value);}}
		public OperatorKind Operator
		{get
{return this.operatorKind;}
set
{this.operatorKind = (value);}}
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{{
{// Yield children of base
System.Collections.Generic.IEnumerator<IAstNode> __base = base.GetChildrenEnumerator();
while (__base.MoveNext())
yield return __base.Current;}{
if (this.childExpression != null) // Yield node
yield return this.childExpression;}yield break;}
		}
		public UnaryOperatorExpression()
		{
		}
	}

	/// <summary>Generated AST node UncheckedExpression</summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class UncheckedExpression : Expression
	{
		private Expression childExpression;
		public override int Id
		{get
{return 10120;}}
		public Expression ChildExpression
		{get
{return this.childExpression;}
set
{this.childExpression = (value);}}
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{{
{// Yield children of base
System.Collections.Generic.IEnumerator<IAstNode> __base = base.GetChildrenEnumerator();
while (__base.MoveNext())
yield return __base.Current;}{
if (this.childExpression != null) // Yield node
yield return this.childExpression;}yield break;}
		}
		public UncheckedExpression()
		{
		}
	}

	/// <summary>Generated AST node UncheckedStatement</summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class UncheckedStatement : Statement
	{
		private Statement childStatement;
		public override int Id
		{get
{return 10121;}}
		public Statement ChildStatement
		{get
{return this.childStatement;}
set
{this.childStatement = (value);}}
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{{
{// Yield children of base
System.Collections.Generic.IEnumerator<IAstNode> __base = base.GetChildrenEnumerator();
while (__base.MoveNext())
yield return __base.Current;}{
if (this.childStatement != null) // Yield node
yield return this.childStatement;}yield break;}
		}
		public UncheckedStatement()
		{
		}
	}

	/// <summary>Generated AST node UsingDirective</summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class UsingDirective : AstNodeBase
	{
		private string alias;
		private QualifiedName name;
		private string xmlNamespace;
		public override int Id
		{get
{return 10126;}}
		public string Alias
		{get
{return this.alias;}
set
{this.alias = (value);}}
		public QualifiedName Name
		{get
{return this.name;}
set
{this.name = (value);}}
		public string XmlNamespace
		{get
{return this.xmlNamespace;}
set
{this.xmlNamespace = (value);}}
		protected override System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{{
{// Yield children of base
System.Collections.Generic.IEnumerator<IAstNode> __base = base.GetChildrenEnumerator();
while (__base.MoveNext())
yield return __base.Current;}{
if (this.name != null) // Yield node
yield return this.name;}yield break;}
		}
		public UsingDirective()
		{
		}
	}
}

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System;
  using System.Collections.Generic;
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Represents a stack allocation initializer.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class StackAllocationInitializer : Expression
  {
    private Expression sizeExpression;
    private QualifiedName type;

    /// <summary>
    /// Gets a unique numeric identifier that represents the node.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10103;
      }
    }
    /// <summary>
    /// Gets or sets the size.
    /// </summary>
    public Expression SizeExpression
    {
      get { return this.sizeExpression; }
      set { this.sizeExpression = value; }
    }
    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    public QualifiedName Type
    {
      get { return this.type; }
      set { this.type = value; }
    }

    /// <summary>
    /// Returns an enumerator for this node's children.
    /// </summary>
    /// <returns>An enumerator for this node's children.</returns>
    protected override IEnumerator<IAstNode> GetChildrenEnumerator()
    {
      foreach (IAstNode node in base.GetChildrenEnumerator())
        yield return node;

      if (this.sizeExpression != null)
        yield return this.sizeExpression;

      if (this.type != null)
        yield return this.type;

    }
  }
}

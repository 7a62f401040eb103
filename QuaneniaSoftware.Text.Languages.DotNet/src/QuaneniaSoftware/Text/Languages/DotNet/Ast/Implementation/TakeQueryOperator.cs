namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Represents a Take query operator.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class TakeQueryOperator : QueryOperator
  {
    private Expression countExpression;

    /// <summary>
    /// Gets a unique numeric identifier that represents the node.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10110;
      }
    }
    /// <summary>
    /// Gets or sets the count.
    /// </summary>
    public Expression CountExpression
    {
      get { return this.countExpression; }
      set { this.countExpression = value; }
    }

    /// <summary>
    /// Returns an enumerator for this node's children.
    /// </summary>
    /// <returns>An enumerator for this node's children.</returns>
    protected override IEnumerator<IAstNode> GetChildrenEnumerator()
    {
      foreach (IAstNode node in base.GetChildrenEnumerator())
        yield return node;

      if (this.countExpression != null)
        yield return this.countExpression;
    }
  }
}

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Represents an ordering.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class Ordering : AstNodeBase
  {
    private OrderingDirection direction;
    private Expression expression;

    /// <summary>
    /// Gets a unique numeric identifier that represents the node.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10083;
      }
    }
    /// <summary>
    /// Gets or sets the direction.
    /// </summary>
    public OrderingDirection Direction
    {
      get { return this.direction; }
      set { this.direction = value; }
    }
    /// <summary>
    /// Gets or sets the expression.
    /// </summary>
    public Expression Expression
    {
      get { return this.expression; }
      set { this.expression = value; }
    }

    /// <summary>
    /// Returns an enumerator for this node's children.
    /// </summary>
    /// <returns>An enumerator for this node's children.</returns>
    protected override IEnumerator<IAstNode> GetChildrenEnumerator()
    {
      foreach (IAstNode node in base.GetChildrenEnumerator())
        yield return node;

      if (this.expression != null)
        yield return this.expression;
    }
  }
}

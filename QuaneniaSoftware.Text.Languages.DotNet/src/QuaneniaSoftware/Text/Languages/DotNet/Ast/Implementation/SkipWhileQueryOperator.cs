namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Represents a SkipWhile query operator.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class SkipWhileQueryOperator : QueryOperator
  {
    private Expression conditionExpression;

    /// <summary>
    /// Gets a unique numeric identifier that represents the node.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10102;
      }
    }
    /// <summary>
    /// Gets or sets the condition.
    /// </summary>
    public Expression ConditionExpression
    {
      get { return this.conditionExpression; }
      set { this.conditionExpression = value; }
    }

    /// <summary>
    /// Returns an enumerator for this node's children.
    /// </summary>
    /// <returns>An enumerator for this node's children.</returns>
    protected override IEnumerator<IAstNode> GetChildrenEnumerator()
    {
      foreach (IAstNode node in base.GetChildrenEnumerator())
        yield return node;

      if (this.conditionExpression != null)
        yield return this.conditionExpression;
    }
  }
}

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements an <c>ElseIf</c> section AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class ElseIfSection : AstNodeBase
  {
  
    #region Fields
    
    private Expression conditionExpression;
    private Statement statement;

    #endregion
    
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10034;
      }
    }
    
    /// <summary>
    /// Gets or sets the value indicating the condition <see cref="Expression"/>
    /// <see cref="IAstNode"/> of the section.
    /// </summary>
    public Expression ConditionExpression
    {
      get
      {
        return this.conditionExpression;
      }
      set
      {
        this.conditionExpression = value;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating the <see cref="Statement"/> to be
    /// executed when the condition is met.
    /// </summary>
    public Statement Statement
    {
      get
      {
        return this.statement;
      }
      set
      {
        this.statement = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Gets an <see cref="IEnumerator{T}"/> for enumerating all child nodes.
    /// </summary>
    /// <returns>The <see cref="IEnumerator{T}"/>.</returns>
    protected override IEnumerator<IAstNode> GetChildrenEnumerator()
    {
      IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
      if (baseEnumerator != null)
      {
        while (baseEnumerator.MoveNext())
          yield return baseEnumerator.Current;
      }

      if (this.conditionExpression != null)
        yield return this.conditionExpression;
      if (this.statement != null)
        yield return this.statement;
    }
    
    #endregion
  }
}

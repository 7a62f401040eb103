namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements a <c>With</c> statement AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class WithStatement : Statement
  {
  
    #region Fields
    
    private Statement childStatement;
    private Expression expression;

    #endregion
    
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10133;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating the <see cref="Statement"/> to be
    /// executed within the context of a <c>WithStatement</c>.
    /// </summary>
    public Statement ChildStatement
    {
      get
      {
        return this.childStatement;
      }
      set
      {
        this.childStatement = value;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating the <see cref="Expression"/>
    /// <see cref="IAstNode"/> that evaluates to an object reference.
    /// </summary>
    public Expression Expression
    {
      get
      {
        return this.expression;
      }
      set
      {
        this.expression = value;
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

      if (this.childStatement != null)
        yield return this.childStatement;
      if (this.expression != null)
        yield return this.expression;
    }
    
    #endregion
  }
}

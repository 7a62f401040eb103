namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements an <c>AddressOf</c> expression AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class AddressOfExpression : Expression
  {
  
    #region Fields
    
    private Expression childExpression;

    #endregion
    
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10002;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating the child <see cref="Expression"/>
    /// <see cref="IAstNode"/>.
    /// </summary>
    public Expression ChildExpression
    {
      get
      {
        return this.childExpression;
      }
      set
      {
        this.childExpression = value;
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

      if (this.childExpression != null)
        yield return this.childExpression;
    }
    
    #endregion
  }
}

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements an unstructured error resume statement AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class UnstructuredErrorResumeStatement : Statement
  {
  
    #region Fields
    
    private Expression label;

    #endregion
    
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10124;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating the <see cref="Expression"/>
    /// <see cref="IAstNode"/> identifying the label to which to resume or
    /// <c>Nothing</c> to resume at the exact <see cref="Statement"/> that
    /// generated the error.
    /// </summary>
    public Expression Label
    {
      get
      {
        return this.label;
      }
      set
      {
        this.label = value;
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

      if (this.label != null)
        yield return this.label;
    }
    
    #endregion
  }
}

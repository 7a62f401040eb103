namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements an <c>Order By</c> query operator AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class OrderByQueryOperator : QueryOperator
  {
  
    #region Fields
    
    private IList<Ordering> orderings;

    #endregion
    
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10082;
      }
    }

    /// <summary>
    /// Gets the value indicating the collection of <see cref="Ordering"/>
    /// <see cref="IAstNode"/> objects.
    /// </summary>
    public IList<Ordering> Orderings
    {
      get
      {
        if (this.orderings == null) this.orderings = new List<Ordering>();
        return this.orderings;
      }
    }

    /// <summary>
    /// <c>True</c> if the <see cref="Orderings"/> collection exists and
    /// contains items; otherwise, <c>False</c>.
    /// </summary>
    public bool HasOrderings
    {
      get
      {
        if (this.orderings != null)
        {
          int count = this.orderings.Count;
          if (count > 0) return true;
        }
        
        return false;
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

      if (this.orderings != null)
      {
        foreach (IAstNode ordering in this.orderings)
        {
          if (ordering != null)
            yield return ordering;
        }
      }
    }
    
    #endregion
  }
}

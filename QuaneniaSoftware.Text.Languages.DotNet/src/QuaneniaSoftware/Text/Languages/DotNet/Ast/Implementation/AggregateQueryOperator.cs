namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements an <c>Aggregate</c> query operator AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class AggregateQueryOperator : QueryOperator
  {
  
    #region Fields
    
    private IList<QueryOperator> childQueryOperators;
    private RangeVariableDeclarator declarator;
    private RangeVariableDeclaration projection;

    #endregion
    
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10003;
      }
    }

    /// <summary>
    /// Gets the value indicating the preceding <see cref="QueryOperator"/>
    /// <see cref="IAstNode"/> collection.
    /// </summary>
    public IList<QueryOperator> ChildQueryOperators
    {
      get
      {
        if (this.childQueryOperators == null) this.childQueryOperators = new List<QueryOperator>();
        return this.childQueryOperators;
      }
    }

    /// <summary>
    /// <c>True</c> if the <see cref="ChildQueryOperators"/> collection exists and
    /// contains items; otherwise, <c>False</c>.
    /// </summary>
    public bool HasChildQueryOperators
    {
      get
      {
        if (this.childQueryOperators != null)
        {
          int count = this.childQueryOperators.Count;
          if (count > 0) return true;
        }
        
        return false;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating the declarator clause.
    /// </summary>
    public RangeVariableDeclarator Declarator
    {
      get
      {
        return this.declarator;
      }
      set
      {
        this.declarator = value;
      }
    }

    /// <summary>
    /// Gets or sets the value indicating the optional projection clause.
    /// </summary>
    public RangeVariableDeclaration Projection
    {
      get
      {
        return this.projection;
      }
      set
      {
        this.projection = value;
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

      if (this.childQueryOperators != null)
      {
        foreach (IAstNode queryOperator in this.childQueryOperators)
        {
          if (queryOperator != null)
            yield return queryOperator;
        }
      }

      if (this.declarator != null)
        yield return this.declarator;
      if (this.projection != null)
        yield return this.projection;
    }
    
    #endregion
  }
}

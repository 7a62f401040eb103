namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Represents a range variable declaration.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class RangeVariableDeclaration : AstNodeBase
  {
    private IList<RangeVariableDeclarator> declarators;
    /// <summary>
    /// Gets a unique numeric identifier that represents the node.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10092;
      }
    }
    /// <summary>
    /// Gets the declarators.
    /// </summary>
    public IList<RangeVariableDeclarator> Declarators
    {
      get { return this.declarators ?? (this.declarators = new List<RangeVariableDeclarator>()); }
    }
    /// <summary>
    /// Gets whether any Declarators has items.
    /// </summary>
    public bool HasDeclarators
    {
      get { return ((this.declarators != null) && (this.declarators.Count > 0)); }
    }
    /// <summary>
    /// Returns an enumerator for this node's children.
    /// </summary>
    /// <returns>An enumerator for this node's children.</returns>
    protected override IEnumerator<IAstNode> GetChildrenEnumerator()
    {
      foreach (IAstNode node in base.GetChildrenEnumerator())
        yield return node;

      if (this.declarators != null)
        foreach (IAstNode node in this.declarators)
          yield return node;

    }
  }
}

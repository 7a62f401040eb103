namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using System;
  using System.Collections.Generic;
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Represents a range variable declarator.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class RangeVariableDeclarator : AstNodeBase
  {
    private SimpleName name;
    private Expression source;
    private QualifiedName type;

    /// <summary>
    /// Gets a unique numeric identifier that represents the node.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10093;
      }
    }
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public SimpleName Name
    {
      get { return this.name; }
      set { this.name = value; }
    }
    /// <summary>
    /// Gets or sets the source.
    /// </summary>
    public Expression Source
    {
      get { return this.source; }
      set { this.source = value; }
    }
    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    public QualifiedName Type
    {
      get { return this.type; }
      set { this.type = value; }
    }

    /// <summary>
    /// Returns an enumerator for this node's children.
    /// </summary>
    /// <returns>An enumerator for this node's children.</returns>
    protected override IEnumerator<IAstNode> GetChildrenEnumerator()
    {
      foreach (IAstNode node in base.GetChildrenEnumerator())
        yield return node;

      if (this.name != null)
        yield return this.name;

      if (this.source != null)
        yield return this.source;

      if (this.type != null)
        yield return this.type;

    }
  }
}

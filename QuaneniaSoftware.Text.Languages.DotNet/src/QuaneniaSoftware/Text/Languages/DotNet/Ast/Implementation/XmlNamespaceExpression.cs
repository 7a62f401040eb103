namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Represents an Xml namespace expression.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class XmlNamespaceExpression : Expression
  {
    private string alias;

    /// <summary>
    /// Gets a unique numeric identifier that represents the node.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10135;
      }
    }
    /// <summary>
    /// Gets or sets the alias.
    /// </summary>
    public string Alias
    {
      get { return this.alias; }
      set { this.alias = value; }
    }
  }
}

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements an instance expression AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class InstanceExpression : Expression
  {
  
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10057;
      }
    }

    #endregion
  }
}

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
  using QuaneniaSoftware.Text.Parsing;
  using QuaneniaSoftware.Text.Parsing.Implementation;

  /// <summary>
  /// Implements a query operator AST node.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
  public class QueryOperator : AstNodeBase
  {
  
    #region Properties

    /// <summary>
    /// Gets an <see cref="int"/> identifier indicating the node type.
    /// </summary>
    public override int Id
    {
      get
      {
        return 10091;
      }
    }

    #endregion
  }
}

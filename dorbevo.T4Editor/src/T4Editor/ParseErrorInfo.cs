namespace T4Editor
{
  using Microsoft.VisualStudio.Text;
  
  /// <summary>Represents an error in a code file.</summary>
  internal partial class ParseErrorInfo {
    /// <summary>The error description.</summary>
    private string description;

    /// <summary>The span of text with the issue.</summary>
    private Span span;

    /// <summary>The severity level.</summary>
    private RenderMode severity;

    /// <summary>The error type.</summary>
    private ScanMode type;

    /// <summary>Gets the error description.</summary>
    public string Description { get { return this.description; } private set { this.description = value; } }

    /// <summary>Gets the error type.</summary>
    public ScanMode Type { get { return this.type; } private set { this.type = value; } }

    #region ParseErrorInfo
    /// <summary>Initializes a new instance of the <see cref="ParseErrorInfo"/> class.</summary>
    /// <param name="span">The span of text with the issue.</param>
    /// <param name="description">The error description.</param>
    public ParseErrorInfo(Span span, string description) {
      // This constructor defaults to an error of type SyntaxError; the longer constructor calls it
      // first and then overwrites both values.
      this.Span = span;
      this.Description = description;
      this.Severity = RenderMode.Error;
      this.Type = ScanMode.SyntaxError;
    }
    #endregion ParseErrorInfo

    #region ParseErrorInfo
    /// <summary>Initializes a new instance of the <see cref="ParseErrorInfo"/> class.</summary>
    /// <param name="span">The span of text with the issue.</param>
    /// <param name="description">The error description.</param>
    /// <param name="severity">The severity level.</param>
    /// <param name="type">The error type.</param>
    public ParseErrorInfo(Span span, string description, RenderMode severity, ScanMode type)
      : this(span, description) {
      // These assignments must follow the chained constructor, or its defaults would replace the
      // given severity and type.
      this.Severity = severity;
      this.Type = type;
    }
    #endregion ParseErrorInfo
  }
}

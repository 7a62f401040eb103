namespace T4Editor
{
  using Microsoft.VisualStudio.Text;
  using QuaneniaSoftware.Text.Parsing;

  internal partial class ParseErrorInfo {
    /// <summary>Gets the span of text with the issue.</summary>
    public Span Span { get { return this.span; } private set { this.span = value; } }

    /// <summary>Gets the severity level.</summary>
    public RenderMode Severity { get { return this.severity; } private set { this.severity = value; } }

    /// <summary>Gives the severity of a parse error level; information is shown as a message.</summary>
    internal static RenderMode ConvertLevel(ParseErrorLevel level) {
      switch (level) {
        case ParseErrorLevel.Warning:
          return RenderMode.Warning;
        case ParseErrorLevel.Information:
          return RenderMode.Message;
      }
      return RenderMode.Error;
    }
  }
}

namespace T4Editor
{
  using System;
  using Controls;
  using Microsoft.VisualStudio.Shell;
  using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

  internal partial class TemplateErrorManager {
    /// <summary>Updates the error list and squiggles from new parse data, on the UI thread.</summary>
    private void DoUpdateTasks(object parseData) {
      var dotNetParseData = parseData as DotNetParseData;
      if (dotNetParseData == null) {
        return;
      }
      try {
        ThreadHelper.Generic.Invoke(() => {
          lock (this.textView.TextBuffer) {
            this.UpdateTasks(dotNetParseData.Snapshot);
          }
        });
      }
      catch (Exception e) {
        AppDataLocation.Log("Error: {0}", new object[] { e.Message });
      }
    }
  }

  /// <summary>The key of the outlining nodes of template directives.</summary>
  internal static class TemplateLanguage {
    internal const string Key = "TemplateDirective";
  }
}

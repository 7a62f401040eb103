// Stand-in for the IDE's text templating service interfaces (assembly
// Microsoft.VisualStudio.TextTemplating.Interfaces.10.0, not served by any registry): the members the suite calls.
namespace Microsoft.VisualStudio.TextTemplating.VSHost
{
    /// <summary>The service type under which the IDE offers its text templating components.</summary>
    public interface STextTemplating
    {
    }

    /// <summary>The IDE's templating engine host, the template file being transformed and its project.</summary>
    public interface ITextTemplatingComponents
    {
        ITextTemplatingEngineHost Host { get; }

        ITextTemplatingEngine Engine { get; }

        string InputFile { get; set; }

        object Hierarchy { get; set; }
    }
}

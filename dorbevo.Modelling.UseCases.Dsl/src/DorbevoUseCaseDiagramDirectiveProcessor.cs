using Microsoft.VisualStudio.TextTemplating;

namespace dorbevo.Modelling.UseCases
{
  /// <summary>
  /// A custom directive processor.
  /// </summary>
  public sealed class DorbevoUseCaseDiagramDirectiveProcessor : DorbevoUseCaseDiagramDirectiveProcessorBase
  {
    /// <summary>
    /// Initialises an instance of the class.
    /// </summary>
    public DorbevoUseCaseDiagramDirectiveProcessor()
    {
    }

    /// <summary>
    /// Gets a value indicating whether or not we should try to load all the diagram data.
    /// </summary>
    /// <value>
    /// <see langword="true"/> always.
    /// </value>
    override protected bool LoadDiagramData
    {
      // Makes the generated code load the model together with its companion "Diagram" file through
      // LoadModelAndDiagram.
      get { return true; }
    }
  }
}

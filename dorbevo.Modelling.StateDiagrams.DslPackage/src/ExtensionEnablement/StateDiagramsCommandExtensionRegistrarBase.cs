/*
 * Registers the designer's command extensions under the package's command set, numbering them from
 * a fixed start id and loading only extensions that pass the shared metadata filter.
 */
using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;

namespace dorbevo.Modelling.StateDiagrams.DslPackage.ExtensionEnablement
{
  internal abstract class StateDiagramsCommandExtensionRegistrarBase : CommandExtensionRegistrar
  {
    private readonly Guid commandSetGuid = new Guid(Constants.StateDiagramsCommandSetId);

    protected override Guid CommandSetGuid
    {
      get { return this.commandSetGuid; }
    }

    protected override int CommandExtensionDefaultStartId
    {
      // Extension ids start at 0x4000, clear of the package's own command ids 0x1 to 0x300 and of
      // its menu ids from 0x10000.
      get { return 0x4000; }
    }

    protected override string MetadataFilter
    {
      // Only extensions whose metadata carries the key StateDiagramsCommandExtensionAttribute
      // publishes are loaded.
      get { return global::dorbevo.Modelling.StateDiagrams.ExtensionEnablement.StateDiagramsExtensionFilter.MefMetadataFilter; }
    }
  }

  internal class StateDiagramsCommandExtensionRegistrar : StateDiagramsCommandExtensionRegistrarBase
  {
  }
}

/*
 * Two outlining node definitions, each named from the resource string table: one flags its nodes
 * as implementation nodes, and the other makes its nodes start collapsed.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using Support;

namespace Outlining
{
  internal class ImplementationOutlineNode : OutliningNodeDefinition
  {
    public ImplementationOutlineNode()
      : base(ResourceStrings.LookupString(7358))
    {
      this.IsImplementation = true;
    }
  }
}

namespace Outlining
{
  internal class CollapsedOutlineNode : OutliningNodeDefinition
  {
    public CollapsedOutlineNode()
      : base(ResourceStrings.LookupString(7706))
    {
      this.IsDefaultCollapsed = true;
    }
  }
}

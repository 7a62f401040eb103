using System;
using System.ComponentModel.Design;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
  #region Constants class.

  /// <summary>
  /// Constants definitions.
  /// </summary>
  static class Constants
  {

    /// <summary>
    /// Designer file extension.
    /// </summary>
    public const string DesignerFileExtension = @"tastate";

    /// <summary>
    /// These strings are the product, company and version names that this package reports about
    /// itself.
    /// </summary>
    public const string ProductName = @"Contoso modelling tools state diagrams";
    public const string CompanyName = @"Contoso Software Ltd";
    public const string ProductVersion = @"1.0.0.0";

    /// <summary>
    /// Guid of the package.
    /// </summary>
    public const string StateDiagramsPackageId = "f002d4d3-3252-48a4-a1d8-40593823ff62";

    /// <summary>
    /// Guid of the editor factory.
    /// </summary>
    public const string StateDiagramsEditorFactoryId = "0ad2e013-fdf0-4132-937b-eea4b38cd76a";

    /// <summary>
    /// Default extension for a diagram file.
    /// </summary>
    public const string DefaultDiagramExtension = ".diagram";

    /// <summary>
    /// Guid of the DSL ModelExplorerToolWindow
    /// </summary>
    public const string StateDiagramsModelExplorerToolWindowId = "0f930304-2dc6-4fab-a877-244291f3eaec";

    /// <summary>
    /// Guid of the DSL CommandSet.
    /// </summary>
    public const string StateDiagramsCommandSetId = "bbcb9057-ff77-4363-a690-4c7d2cda07e3";

    /// <summary>
    /// The Export Image command.
    /// </summary>
    public static readonly CommandID ExportImageCommandId = new CommandID(new Guid(StateDiagramsCommandSetId), 0x200);

    /// <summary>
    /// The Layout Diagram command.
    /// </summary>
    public static readonly CommandID LayoutDiagramCommandId = new CommandID(new Guid(StateDiagramsCommandSetId), 0x300);


    /// <summary>
    /// The Diagram menu CommandID
    /// </summary>
    public static readonly CommandID StateDiagramsDiagramMenu = new CommandID(new Guid(StateDiagramsCommandSetId), 0x10000);

    /// <summary>
    /// The Explorer menu CommandID
    /// </summary>
    public static readonly CommandID StateDiagramsExplorerMenu = new CommandID(new Guid(StateDiagramsCommandSetId), 0x10001);

    /// <summary>
    /// The command that shows the explorer
    /// </summary>
    public static readonly CommandID ViewStateDiagramsExplorerCommand = new CommandID(new Guid(StateDiagramsCommandSetId), 0x1);

  }
  #endregion
}

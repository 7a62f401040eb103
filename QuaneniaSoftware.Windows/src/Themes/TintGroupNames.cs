using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Defines tint group names that ship with the theme assets.
	/// </summary>
	[GeneratedCode("Quanenia Theme Manager", "1.0.0.0")]
	public static class TintGroupNames {
		/// <summary>
		/// A group for  all elements that announce themselves as an "action popup."
		/// </summary>
		public static string ActionPopup { get { return "TintGroup_ActionPopup"; } }
		/// <summary>
		/// A group for the <see cref="ApplicationButton"/> controls.
		/// </summary>
		public static string ApplicationButton { get { return "TintGroup_ApplicationButton"; } }
		/// <summary>
		/// A group for the <see cref="ApplicationButton"/> controls in round mode.
		/// </summary>
		public static string ApplicationButtonRound { get { return "TintGroup_ApplicationButtonRound"; } }
		/// <summary>
		/// A group for the states of <see cref="ApplicationButton"/> controls when in round mode.
		/// </summary>
		public static string ApplicationButtonRoundState { get { return "TintGroup_ApplicationButtonRoundState"; } }
		/// <summary>
		/// A group for the <see cref="Menu"/> controls when being used as application menus.
		/// </summary>
		public static string ApplicationMenu { get { return "TintGroup_ApplicationMenu"; } }
		/// <summary>
		/// A group for the <see cref="DocumentTabControl"/> controls in auto-hide mode.
		/// </summary>
		public static string AutoHideTabControl { get { return "TintGroup_AutoHideTabControl"; } }
		/// <summary>
		/// A group for the <see cref="DocumentTabItem"/> controls in auto-hide mode.
		/// </summary>
		public static string AutoHideTabItem { get { return "TintGroup_AutoHideTabItem"; } }
		/// <summary>
		/// A group for the <see cref="BackstageButton"/> controls.
		/// </summary>
		public static string BackstageButton { get { return "TintGroup_BackstageButton"; } }
		/// <summary>
		/// A group for the <see cref="ContentControl"/> used underneath the header <see cref="TextBlock"/> within a backstage.
		/// </summary>
		public static string BackstageHeaderSeparator { get { return "TintGroup_BackstageHeaderSeparator"; } }
		/// <summary>
		/// A group for the <see cref="BackstageTabControl"/> controls.
		/// </summary>
		public static string BackstageTabControl { get { return "TintGroup_BackstageTabControl"; } }
		/// <summary>
		/// A group for the <see cref="BackstageTabItem"/> controls.
		/// </summary>
		public static string BackstageTabItem { get { return "TintGroup_BackstageTabItem"; } }
		/// <summary>
		/// A group for the <see cref="System.Windows.Shapes.Ellipse"/> controls found in a bullet.
		/// </summary>
		public static string Bullet { get { return "TintGroup_Bullet"; } }
		/// <summary>
		/// A group for the <see cref="System.Windows.Shapes.Ellipse"/>'s "glyph" <see cref="System.Windows.Shapes.Shape"/> controls found in a bullet.
		/// </summary>
		public static string BulletGlyph { get { return "TintGroup_BulletGlyph"; } }
		/// <summary>
		/// A group for the states of <see cref="System.Windows.Shapes.Ellipse"/> controls found in a bullet.
		/// </summary>
		public static string BulletState { get { return "TintGroup_BulletState"; } }
		/// <summary>
		/// A group for the <see cref="ButtonBase"/> controls.
		/// </summary>
		public static string Button { get { return "TintGroup_Button"; } }
		/// <summary>
		/// A group for the states of <see cref="ButtonBase"/> controls.
		/// </summary>
		public static string ButtonState { get { return "TintGroup_ButtonState"; } }
		/// <summary>
		/// A group for the <see cref="System.Windows.Shapes.Shape"/> controls used in charts.
		/// </summary>
		public static string Chart { get { return "TintGroup_Chart"; } }
		/// <summary>
		/// A group for the <see cref="Border"/> controls that act as containers for docking windows.
		/// </summary>
		public static string Container { get { return "TintGroup_Container"; } }
		/// <summary>
		/// A group for the <see cref="Control"/> controls.
		/// </summary>
		public static string Control { get { return "TintGroup_Control"; } }
		/// <summary>
		/// A group for the <see cref="DockingWindowContainer"/> controls.
		/// </summary>
		public static string DockingWindowContainer { get { return "TintGroup_DockingWindowContainer"; } }
		/// <summary>
		/// A group for the <see cref="Border"/> controls that act as title bars of docking windows.
		/// </summary>
		public static string DockingWindowContainerTitleBar { get { return "TintGroup_DockingWindowContainerTitleBar"; } }
		/// <summary>
		/// A group for the <see cref="DockingWindowPreview"/> controls.
		/// </summary>
		public static string DockingWindowPreview { get { return "TintGroup_DockingWindowPreview"; } }
		/// <summary>
		/// A group for the <see cref="DocumentViewer"/> controls.
		/// </summary>
		public static string DocumentViewer { get { return "TintGroup_DocumentViewer"; } }
		/// <summary>
		/// A group for the elements that appear within drop-down animations.
		/// </summary>
		public static string DropDown { get { return "TintGroup_DropDown"; } }
		/// <summary>
		/// A group for the states of elements that appear within drop-down animations.
		/// </summary>
		public static string DropDownState { get { return "TintGroup_DropDownState"; } }
		/// <summary>
		/// A group for the <see cref="TextBox"/> and <see cref="EditControl"/> controls.
		/// </summary>
		public static string Edit { get { return "TintGroup_Edit"; } }
		/// <summary>
		/// A group for the selected text displayed within <see cref="Edit"/> controls.
		/// </summary>
		public static string EditSelection { get { return "TintGroup_EditSelection"; } }
		/// <summary>
		/// A group for the <see cref="Expander"/> controls.
		/// </summary>
		public static string Expander { get { return "TintGroup_Expander"; } }
		/// <summary>
		/// A group for the states of <see cref="Expander"/> controls.
		/// </summary>
		public static string ExpanderState { get { return "TintGroup_ExpanderState"; } }
		/// <summary>
		/// A group for the <see cref="Expander"/> controls when being used as explorer bar group headers.
		/// </summary>
		public static string ExplorerBarExpander { get { return "TintGroup_ExplorerBarExpander"; } }
		/// <summary>
		/// A group for the <see cref="GridSplitter"/> controls.
		/// </summary>
		public static string GridSplitter { get { return "TintGroup_GridSplitter"; } }
		/// <summary>
		/// A group for the <see cref="Gripper"/> controls.
		/// </summary>
		public static string Gripper { get { return "TintGroup_Gripper"; } }
		/// <summary>
		/// A group for the <see cref="GroupBox"/> controls.
		/// </summary>
		public static string GroupBox { get { return "TintGroup_GroupBox"; } }
		/// <summary>
		/// A group for the <see cref="Hyperlink"/> controls.
		/// </summary>
		public static string Hyperlink { get { return "TintGroup_Hyperlink"; } }
		/// <summary>
		/// A group for the <see cref="ListBox"/> and <see cref="ListControl"/> controls.
		/// </summary>
		public static string List { get { return "TintGroup_List"; } }
		/// <summary>
		/// A group for the <see cref="ListColumnHeader"/> controls.
		/// </summary>
		public static string ListColumnHeader { get { return "TintGroup_ListColumnHeader"; } }
		/// <summary>
		/// A group for the states of <see cref="ListColumnHeader"/> controls.
		/// </summary>
		public static string ListColumnHeaderState { get { return "TintGroup_ListColumnHeaderState"; } }
		/// <summary>
		/// A group for the <see cref="ListBoxItem"/> and <see cref="ListControlItem"/> controls.
		/// </summary>
		public static string ListItem { get { return "TintGroup_ListItem"; } }
		/// <summary>
		/// A group for the states of <see cref="ListBoxItem"/> and <see cref="ListControlItem"/> controls.
		/// </summary>
		public static string ListItemState { get { return "TintGroup_ListItemState"; } }
		/// <summary>
		/// A group for the <see cref="ListRowHeader"/> controls.
		/// </summary>
		public static string ListRowHeader { get { return "TintGroup_ListRowHeader"; } }
		/// <summary>
		/// A group for the states of <see cref="ListRowHeader"/> controls.
		/// </summary>
		public static string ListRowHeaderState { get { return "TintGroup_ListRowHeaderState"; } }
		/// <summary>
		/// A group for the <see cref="Menu"/> controls when being used in the main menu area of a window.
		/// </summary>
		public static string Menu { get { return "TintGroup_Menu"; } }
		/// <summary>
		/// A group for the <see cref="Menu"/> controls when used to contain edit items within a <see cref="MenuItem"/>.
		/// </summary>
		public static string MenuEdit { get { return "TintGroup_MenuEdit"; } }
		/// <summary>
		/// A group for the <see cref="MenuItem"/> controls.
		/// </summary>
		public static string MenuItem { get { return "TintGroup_MenuItem"; } }
		/// <summary>
		/// A group for the states of <see cref="MenuItem"/> controls.
		/// </summary>
		public static string MenuItemState { get { return "TintGroup_MenuItemState"; } }
		/// <summary>
		/// A group for the <see cref="GridSplitter"/> controls used in navigation bars.
		/// </summary>
		public static string NavigationBarSplitter { get { return "TintGroup_NavigationBarSplitter"; } }
		/// <summary>
		/// A group for the <see cref="NavigationPaneHeader"/> controls.
		/// </summary>
		public static string NavigationPaneHeader { get { return "TintGroup_NavigationPaneHeader"; } }
		/// <summary>
		/// A group for the states of <see cref="NavigationPaneHeader"/> controls.
		/// </summary>
		public static string NavigationPaneHeaderState { get { return "TintGroup_NavigationPaneHeaderState"; } }
		/// <summary>
		/// A group for the all elements that never receive a tint.
		/// </summary>
		public static string NoTint { get { return "TintGroup_NoTint"; } }
		/// <summary>
		/// A group for the elements that host popup content.
		/// </summary>
		public static string Popup { get { return "TintGroup_Popup"; } }
		/// <summary>
		/// A group for the <see cref="PopupGalleryFilter"/> controls.
		/// </summary>
		public static string PopupGalleryFilter { get { return "TintGroup_PopupGalleryFilter"; } }
		/// <summary>
		/// A group for the states of <see cref="PopupGalleryFilter"/> controls.
		/// </summary>
		public static string PopupGalleryFilterState { get { return "TintGroup_PopupGalleryFilterState"; } }
		/// <summary>
		/// A group for the <see cref="PopupGripper"/> controls.
		/// </summary>
		public static string PopupGripper { get { return "TintGroup_PopupGripper"; } }
		/// <summary>
		/// A group for the <see cref="ProgressBar"/> controls.
		/// </summary>
		public static string ProgressBar { get { return "TintGroup_ProgressBar"; } }
		/// <summary>
		/// A group for the states of <see cref="ProgressBar"/> controls.
		/// </summary>
		public static string ProgressBarState { get { return "TintGroup_ProgressBarState"; } }
		/// <summary>
		/// A group for the raft windows.
		/// </summary>
		public static string RaftingWindow { get { return "TintGroup_RaftingWindow"; } }
		/// <summary>
		/// A group for the <see cref="Ribbon"/> controls.
		/// </summary>
		public static string Ribbon { get { return "TintGroup_Ribbon"; } }
		/// <summary>
		/// A group for the <see cref="RibbonSeparator"/> controls.
		/// </summary>
		public static string RibbonSeparator { get { return "TintGroup_RibbonSeparator"; } }
		/// <summary>
		/// A group for the <see cref="RibbonTabControl"/> controls.
		/// </summary>
		public static string RibbonTabControl { get { return "TintGroup_RibbonTabControl"; } }
		/// <summary>
		/// A group for the <see cref="RibbonTabItem"/> controls.
		/// </summary>
		public static string RibbonTabItem { get { return "TintGroup_RibbonTabItem"; } }
		/// <summary>
		/// A group for the states of <see cref="RibbonTabItem"/> controls.
		/// </summary>
		public static string RibbonTabItemState { get { return "TintGroup_RibbonTabItemState"; } }
		/// <summary>
		/// A group for the <see cref="ToolBarTray"/> controls when within a <see cref="Ribbon"/>.
		/// </summary>
		public static string RibbonToolBarTray { get { return "TintGroup_RibbonToolBarTray"; } }
		/// <summary>
		/// A group for the <see cref="ScrollBar"/> controls.
		/// </summary>
		public static string ScrollBar { get { return "TintGroup_ScrollBar"; } }
		/// <summary>
		/// A group for the <see cref="ScrollBar"/> controls.
		/// </summary>
		public static string ScrollBarButton { get { return "TintGroup_ScrollBarButton"; } }
		/// <summary>
		/// A group for the <see cref="Thumb"/> controls within <see cref="ScrollBar"/> controls.
		/// </summary>
		public static string ScrollBarThumb { get { return "TintGroup_ScrollBarThumb"; } }
		/// <summary>
		/// A group for the <see cref="Separator"/> controls.
		/// </summary>
		public static string Separator { get { return "TintGroup_Separator"; } }
		/// <summary>
		/// A group for the <see cref="Slider"/> controls.
		/// </summary>
		public static string Slider { get { return "TintGroup_Slider"; } }
		/// <summary>
		/// A group for the selection ranges of <see cref="Slider"/> controls.
		/// </summary>
		public static string SliderSelection { get { return "TintGroup_SliderSelection"; } }
		/// <summary>
		/// A group for the <see cref="Thumb"/> controls within <see cref="Slider"/> controls.
		/// </summary>
		public static string SliderThumb { get { return "TintGroup_SliderThumb"; } }
		/// <summary>
		/// A group for the states of <see cref="Thumb"/> controls within <see cref="Slider"/> controls.
		/// </summary>
		public static string SliderThumbState { get { return "TintGroup_SliderThumbState"; } }
		/// <summary>
		/// A group for the <see cref="System.Windows.Shapes.Rectangle"/> controls within <see cref="Slider"/> controls.
		/// </summary>
		public static string SliderTrack { get { return "TintGroup_SliderTrack"; } }
		/// <summary>
		/// A group for the tab controls within standard MDI areas.
		/// </summary>
		public static string StandardMdi { get { return "TintGroup_StandardMdi"; } }
		/// <summary>
		/// A group for the <see cref="StatusBar"/> controls.
		/// </summary>
		public static string StatusBar { get { return "TintGroup_StatusBar"; } }
		/// <summary>
		/// A group for the <see cref="Thumb"/> controls within <see cref="StatusBarSlider"/> controls.
		/// </summary>
		public static string StatusBarSliderThumb { get { return "TintGroup_StatusBarSliderThumb"; } }
		/// <summary>
		/// A group for the <see cref="System.Windows.Shapes.Rectangle"/> controls within <see cref="StatusBarSlider"/> controls.
		/// </summary>
		public static string StatusBarSliderTrack { get { return "TintGroup_StatusBarSliderTrack"; } }
		/// <summary>
		/// A group for the <see cref="TabbedMdiContainerTabControl"/> controls.
		/// </summary>
		public static string TabbedMdiContainerTabControl { get { return "TintGroup_TabbedMdiContainerTabControl"; } }
		/// <summary>
		/// A group for the states of <see cref="TabbedMdiContainerTabControl"/> controls.
		/// </summary>
		public static string TabbedMdiContainerTabControlState { get { return "TintGroup_TabbedMdiContainerTabControlState"; } }
		/// <summary>
		/// A group for the <see cref="TabbedMdiContainerTabItem"/> controls.
		/// </summary>
		public static string TabbedMdiContainerTabItem { get { return "TintGroup_TabbedMdiContainerTabItem"; } }
		/// <summary>
		/// A group for the states of <see cref="TabbedMdiContainerTabItem"/> controls.
		/// </summary>
		public static string TabbedMdiContainerTabItemState { get { return "TintGroup_TabbedMdiContainerTabItemState"; } }
		/// <summary>
		/// A group for the <see cref="TabControl"/> controls.
		/// </summary>
		public static string TabControl { get { return "TintGroup_TabControl"; } }
		/// <summary>
		/// A group for the <see cref="TabItem"/> controls.
		/// </summary>
		public static string TabItem { get { return "TintGroup_TabItem"; } }
		/// <summary>
		/// A group for the states of <see cref="TabItem"/> controls.
		/// </summary>
		public static string TabItemState { get { return "TintGroup_TabItemState"; } }
		/// <summary>
		/// A group for the <see cref="Thumb"/> controls.
		/// </summary>
		public static string Thumb { get { return "TintGroup_Thumb"; } }
		/// <summary>
		/// A group for the <see cref="ToolBar"/> controls.
		/// </summary>
		public static string ToolBar { get { return "TintGroup_ToolBar"; } }
		/// <summary>
		/// A group for the <see cref="ButtonBase"/> controls within a <see cref="ToolBar"/>.
		/// </summary>
		public static string ToolBarButton { get { return "TintGroup_ToolBarButton"; } }
		/// <summary>
		/// A group for the states of <see cref="ButtonBase"/> controls within a <see cref="ToolBar"/>.
		/// </summary>
		public static string ToolBarButtonState { get { return "TintGroup_ToolBarButtonState"; } }
		/// <summary>
		/// A group for the <see cref="TextBox"/> and <see cref="EditControl"/> controls within a <see cref="ToolBar"/>.
		/// </summary>
		public static string ToolBarEdit { get { return "TintGroup_ToolBarEdit"; } }
		/// <summary>
		/// A group for the drop-downs display on buttons within a <see cref="ToolBar"/>.
		/// </summary>
		public static string ToolBarGallery { get { return "TintGroup_ToolBarGallery"; } }
		/// <summary>
		/// A group for the <see cref="ToolTip"/> controls.
		/// </summary>
		public static string ToolTip { get { return "TintGroup_ToolTip"; } }
		/// <summary>
		/// A group for the tab items within a <see cref="ToolWindowContainer"/>.
		/// </summary>
		public static string ToolWindowContainerTabItem { get { return "TintGroup_ToolWindowContainerTabItem"; } }
		/// <summary>
		/// A group for the <see cref="Window"/> controls.
		/// </summary>
		public static string Window { get { return "TintGroup_Window"; } }
		/// <summary>
		/// A group for the title bars.
		/// </summary>
		public static string WindowTitleBar { get { return "TintGroup_WindowTitleBar"; } }
		/// <summary>
		/// A group for the buttons within title bars.
		/// </summary>
		public static string WindowTitleBarButton { get { return "TintGroup_WindowTitleBarButton"; } }
		/// <summary>
		/// A group for the buttons within title bars when displayed above nav buttons.
		/// </summary>
		public static string WindowTitleBarButtonAlternate { get { return "TintGroup_WindowTitleBarButtonAlternate"; } }
		/// <summary>
		/// A group for the backgrounds in backstages.
		/// </summary>
		public static string Workspace { get { return "TintGroup_Workspace"; } }
		/// <summary>
		/// A group for the <see cref="ScrollBar"/> controls in backstages.
		/// </summary>
		public static string WorkspaceScrollBar { get { return "TintGroup_WorkspaceScrollBar"; } }
		/// <summary>
		/// A group for the controls that exist in <see cref="ScrollBar"/> controls within backstages.
		/// </summary>
		public static string WorkspaceScrollBarButton { get { return "TintGroup_WorkspaceScrollBarButton"; } }
		/// <summary>
		/// A group for the thumbs that exist in <see cref="ScrollBar"/> controls within backstages.
		/// </summary>
		public static string WorkspaceScrollBarThumb { get { return "TintGroup_WorkspaceScrollBarThumb"; } }
		/// <summary>
		/// A group for the <see cref="ToolBarTray"/> controls within backstages.
		/// </summary>
		public static string WorkspaceToolBarTray { get { return "TintGroup_WorkspaceToolBarTray"; } }
	}
}

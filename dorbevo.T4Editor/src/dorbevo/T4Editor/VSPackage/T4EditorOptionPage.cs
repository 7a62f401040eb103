/*
 * A Tools > Options page for the T4 editor: a property grid of on/off switches grouped by
 * category, plus a background color for T4 blocks. The switches are plain stored values that
 * DialogPage persists. The color works differently. On activation it is read from the editor's
 * classification format map, so the grid shows the color editors really use. On apply it is
 * written both to that format map and to Visual Studio's font and color storage, and only then is
 * the package told that options changed. A failure in either direction is logged and swallowed.
 */
using Controls;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Formatting;
using Support;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using FontsAndColorsCategory = Microsoft.VisualStudio.Editor.FontsAndColorsCategory;

namespace dorbevo.T4Editor.VSPackage
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("F9F8D812-07C0-4143-B31C-89D9F4718BB6")]
    public class T4EditorOptionPage : DialogPage
    {
        /// <summary>
        /// Parsed once in the static constructor; passed as the first of the three GUIDs that build
        /// the fonts-and-colors category the background color is read from and written to.
        /// </summary>
        internal static readonly Guid PageGuid;

        /// <summary>
        /// Backing fields. The bools start false, which matches each property's DefaultValue, while
        /// the color starts as Color.Empty.
        /// </summary>
        private bool mvarHideMainMenu;

        private bool mvarDisableT4Regions;

        private bool mvarDisableT4Background;

        private Color mvarT4BackgroundColor;

        private bool mvarDisableBraceMatchHighlighting;

        private bool mvarDisableCurrentWordHighlighting;

        private bool mvarDisableQuickInfo;

        private bool mvarDisableSignatureHelp;

        private bool mvarDisableStatementCompletion;

        private bool mvarDisableDropdownBar;

        private bool mvarDisableErrorReporting;

        private bool mvarDisableF1Help;

        private bool mvarShowLineNumbers;

        private bool mvarDisableTransformOnBuild;

        /// <summary>
        /// Each bool property here only stores its value. DefaultValue(false) affects how the grid
        /// marks and resets a property, not the field itself. What a true value turns off is
        /// decided by the code that reads it.
        /// </summary>
        [DisplayName("Hide main menu")]
        [DefaultValue(false)]
        [Description("Hides the 'dorbevo t4' entry in the main menu bar.")]
        [Category("Menu")]
        public bool HideMainMenu
        {
            get
            {
                return mvarHideMainMenu;
            }
            set
            {
                mvarHideMainMenu = value;
            }
        }

        [Category("Editor")]
        [Description("Disables outlining for T4 code and class blocks.")]
        [DefaultValue(false)]
        [DisplayName("Disable T4 regions")]
        public bool DisableT4Regions
        {
            get
            {
                return mvarDisableT4Regions;
            }
            set
            {
                mvarDisableT4Regions = value;
            }
        }

        [DisplayName("Disable T4 background coloring")]
        [Category("Editor")]
        [Description("Disables background coloring for T4 blocks.")]
        [DefaultValue(false)]
        public bool DisableT4Background
        {
            get
            {
                return mvarDisableT4Background;
            }
            set
            {
                mvarDisableT4Background = value;
            }
        }

        /// <summary>
        /// There is no DefaultValue here, so the grid never treats this value as default. An edit
        /// takes effect only through OnApply. OnActivate overwrites the field with the editor's
        /// current color each time the page is activated, which discards any edit that was not
        /// applied.
        /// </summary>
        [DisplayName("T4 Background Color")]
        [Description("Background color for T4 blocks.")]
        [Category("Editor")]
        [Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Color T4BackgroundColor
        {
            get
            {
                return mvarT4BackgroundColor;
            }
            set
            {
                mvarT4BackgroundColor = value;
            }
        }

        [Description("Disables highlighting of matching braces.")]
        [DefaultValue(false)]
        [DisplayName("Disable brace match highlighting")]
        [Category("Editor")]
        public bool DisableBraceMatchHighlighting
        {
            get
            {
                return mvarDisableBraceMatchHighlighting;
            }
            set
            {
                mvarDisableBraceMatchHighlighting = value;
            }
        }

        [DefaultValue(false)]
        [Category("Editor")]
        [DisplayName("Disable current word highlighting")]
        [Description("Disables highlighting the current word under the cursor.")]
        public bool DisableCurrentWordHighlighting
        {
            get
            {
                return mvarDisableCurrentWordHighlighting;
            }
            set
            {
                mvarDisableCurrentWordHighlighting = value;
            }
        }

        [Description("Disables QuickInfo popup on mousehover for t4 directives and template code.")]
        [DisplayName("Disable quickinfo")]
        [DefaultValue(false)]
        [Category("Editor")]
        public bool DisableQuickInfo
        {
            get
            {
                return mvarDisableQuickInfo;
            }
            set
            {
                mvarDisableQuickInfo = value;
            }
        }

        [Category("Intellisense")]
        [DefaultValue(false)]
        [DisplayName("Disable signature help")]
        [Description("Disables signature help popup inside template code.")]
        public bool DisableSignatureHelp
        {
            get
            {
                return mvarDisableSignatureHelp;
            }
            set
            {
                mvarDisableSignatureHelp = value;
            }
        }

        [Description("Disables statement completion for t4 tags, directives, parameters and template code.")]
        [DisplayName("Disable statement completion")]
        [Category("Intellisense")]
        [DefaultValue(false)]
        public bool DisableStatementCompletion
        {
            get
            {
                return mvarDisableStatementCompletion;
            }
            set
            {
                mvarDisableStatementCompletion = value;
            }
        }

        [Description("Disables the dropdowns on top of the editor that allow jumping to types and members.")]
        [DisplayName("Disable type and member dropdown")]
        [Category("Editor")]
        [DefaultValue(false)]
        public bool DisableDropdownBar
        {
            get
            {
                return mvarDisableDropdownBar;
            }
            set
            {
                mvarDisableDropdownBar = value;
            }
        }

        [DefaultValue(false)]
        [Description("Disables the squiggles and task items for syntax errors, include file and assembly loading problems.")]
        [Category("Editor")]
        [DisplayName("Disable error reporting")]
        public bool DisableErrorReporting
        {
            get
            {
                return mvarDisableErrorReporting;
            }
            set
            {
                mvarDisableErrorReporting = value;
            }
        }

        [DefaultValue(false)]
        [Description("Disables the F1 help command that opens a browser with help for T4 directives or any templates language construct.")]
        [DisplayName("Disable F1 Help")]
        [Category("Editor")]
        public bool DisableF1Help
        {
            get
            {
                return mvarDisableF1Help;
            }
            set
            {
                mvarDisableF1Help = value;
            }
        }

        [Category("Editor")]
        [DisplayName("Show line numbers")]
        [DefaultValue(false)]
        [Description("Show line numbers for all t4 template files.")]
        public bool ShowLineNumbers
        {
            get
            {
                return mvarShowLineNumbers;
            }
            set
            {
                mvarShowLineNumbers = value;
            }
        }

        [Description("Disables scanning for templates when a project is build.")]
        [DefaultValue(false)]
        [DisplayName("Disable Transform on Build")]
        [Category("Integration")]
        public bool DisableTransformOnBuild
        {
            get
            {
                return mvarDisableTransformOnBuild;
            }
            set
            {
                mvarDisableTransformOnBuild = value;
            }
        }

        protected override void OnActivate(CancelEventArgs e)
        {
            base.OnActivate(e);
            // Replaces whatever color the field held with the one editors currently use; if that
            // lookup fails, the grid shows the getter's fallback 234,240,244.
            T4BackgroundColor = TranslatedT4BackgroundColor;
        }

        protected override void OnApply(PageApplyEventArgs e)
        {
            base.OnApply(e);
            // Copies the grid color into the format map and the font storage on every apply,
            // whether or not the color was edited.
            TranslatedT4BackgroundColor = T4BackgroundColor;
            // Raised last, after both the switches and the color are updated, so handlers see the
            // new values.
            EditorPackage.RaiseOptionsChanged();
        }

        /// <summary>
        /// Reads or writes the T4 background color in the editor's live formatting, converting
        /// between WPF colors and System.Drawing colors, with alpha dropped in both directions. For
        /// example, a brush of ARGB 80,17,34,51 reads back as opaque 17,34,51.
        /// </summary>
        private Color TranslatedT4BackgroundColor
        {
            get
            {
                Color result;
                try
                {
                    // Any broken link in this chain ends in an exception that the catch turns into
                    // the fallback color: a missing service, an unknown classification name, or a
                    // brush that is not a SolidColorBrush (the as-cast then gives null).
                    IComponentModel componentModel = GetService(typeof(SComponentModel)) as IComponentModel;
                    IClassificationFormatMapService formatMapService = componentModel.GetService<IClassificationFormatMapService>();
                    IClassificationTypeRegistryService typeRegistry = componentModel.GetService<IClassificationTypeRegistryService>();
                    IClassificationType classificationType = typeRegistry.GetClassificationType(StringResolver.ResolveString(1596));
                    // The same resolved GUID is passed as both the second and third arguments;
                    // only AppearanceCategory is used, and it picks which format map to read.
                    FontsAndColorsCategory fontsAndColorsCategory = new FontsAndColorsCategory(PageGuid, new Guid(StringResolver.ResolveString(101890)), new Guid(StringResolver.ResolveString(101890)));
                    IClassificationFormatMap classificationFormatMap = formatMapService.GetClassificationFormatMap(fontsAndColorsCategory.AppearanceCategory);
                    // Explicit properties are the ones set on this classification itself, not
                    // merged with those it inherits.
                    TextFormattingRunProperties explicitTextProperties = classificationFormatMap.GetExplicitTextProperties(classificationType);
                    System.Windows.Media.SolidColorBrush backgroundBrush = explicitTextProperties.BackgroundBrush as System.Windows.Media.SolidColorBrush;
                    result = Color.FromArgb(backgroundBrush.Color.R, backgroundBrush.Color.G, backgroundBrush.Color.B);
                }
                catch (Exception ex)
                {
                    AppDataLocation.Log(StringResolver.ResolveString(101943), new object[1] { ex.Message });
                    // The fallback still gives OnActivate a usable color; the log call receives
                    // the exception message as its single argument.
                    result = Color.FromArgb(234, 240, 244);
                }
                return result;
            }
            set
            {
                try
                {
                    // Repeats the getter's lookup, then writes the color to two places: the live
                    // format map that open editors render from, and the font and color storage of
                    // the resolved category.
                    IComponentModel componentModel = GetService(typeof(SComponentModel)) as IComponentModel;
                    IClassificationFormatMapService formatMapService = componentModel.GetService<IClassificationFormatMapService>();
                    IClassificationTypeRegistryService typeRegistry = componentModel.GetService<IClassificationTypeRegistryService>();
                    IClassificationType classificationType = typeRegistry.GetClassificationType(StringResolver.ResolveString(1596));
                    FontsAndColorsCategory fontsAndColorsCategory = new FontsAndColorsCategory(PageGuid, new Guid(StringResolver.ResolveString(101890)), new Guid(StringResolver.ResolveString(101890)));
                    IClassificationFormatMap classificationFormatMap = formatMapService.GetClassificationFormatMap(fontsAndColorsCategory.AppearanceCategory);
                    TextFormattingRunProperties explicitTextProperties = classificationFormatMap.GetExplicitTextProperties(classificationType);
                    // Batching groups the change so the map announces it only once, when
                    // EndBatchUpdate runs.
                    classificationFormatMap.BeginBatchUpdate();
                    // SetBackground returns a new properties object instead of changing the
                    // existing one, so the result has to be stored back with SetTextProperties;
                    // the alpha of value is not used.
                    TextFormattingRunProperties textFormattingRunProperties = explicitTextProperties.SetBackground(System.Windows.Media.Color.FromRgb(value.R, value.G, value.B));
                    classificationFormatMap.SetTextProperties(classificationType, textFormattingRunProperties);
                    classificationFormatMap.EndBatchUpdate();
                    // GetItem and SetItem pass items through an array; one slot is enough for the
                    // single item read and written here.
                    ColorableItemInfo[] array = new ColorableItemInfo[1];
                    IVsFontAndColorStorage fontAndColorStorage = GetService(typeof(SVsFontAndColorStorage)) as IVsFontAndColorStorage;
                    Guid rguidCategory = new Guid(StringResolver.ResolveString(101890));
                    // LOADDEFAULTS fills in unsaved values from their defaults so GetItem returns
                    // a complete item. NOAUTOCOLORS returns real colors instead of automatic
                    // placeholders. With both set, only crBackground needs replacing.
                    fontAndColorStorage.OpenCategory(ref rguidCategory, (uint)(__FCSTORAGEFLAGS.FCSF_LOADDEFAULTS | __FCSTORAGEFLAGS.FCSF_NOAUTOCOLORS));
                    fontAndColorStorage.GetItem(StringResolver.ResolveString(101996), array);
                    // ToWin32 produces a COLORREF laid out as 0x00BBGGRR, so RGB 234,240,244
                    // becomes 0x00F4F0EA. The foreground and other fields read by GetItem are
                    // kept.
                    array[0].crBackground = (uint)ColorTranslator.ToWin32(value);
                    fontAndColorStorage.SetItem(StringResolver.ResolveString(101996), array);
                    fontAndColorStorage.CloseCategory();
                }
                catch (Exception ex)
                {
                    // A failed write is only logged, so the apply still completes and listeners
                    // are still notified. The color may then be updated in the format map but not
                    // in storage.
                    AppDataLocation.Log(StringResolver.ResolveString(102025), new object[1] { ex.Message });
                }
            }
        }

        /// <summary>
        /// Runs before any use of the type; a resolved string that is not a valid GUID makes the
        /// page type unusable, through a TypeInitializationException.
        /// </summary>
        static T4EditorOptionPage()
        {
            PageGuid = new Guid(StringResolver.ResolveString(102078));
        }
    }
}

/*
 * Hands out a fixed set of WPF resource keys, one per public static property. Each key is a
 * ComponentResourceKey whose type is SharedResourceKeys and whose resource id is a string spelled
 * the same as the property. Every getter checks its own private static field, builds the key on
 * the first read, stores it, and returns the stored instance on later reads. No getter reads
 * another property or field, so the keys can be read in any order, and none is built until it is
 * asked for. Callers see only the ResourceKey base type, and a lookup finds a dictionary entry
 * keyed by an equal ComponentResourceKey.
 */
namespace QuaneniaSoftware.Windows.Themes
{
    using System.Windows;
    using System.Xaml;

    /// <summary>
    /// The class is static, so no instance ever exists. Its only state is the private fields below,
    /// each null until its own property is first read.
    /// </summary>
    public static class SharedResourceKeys
    {
        // Fields
        private static ComponentResourceKey buttonBaseStyleKey;
        /// <summary>
        /// The backing fields are typed ComponentResourceKey while the properties return
        /// ResourceKey. A field is written only by its own getter, and only while it is null, so
        /// once set it is never reassigned in this class.
        /// </summary>
        private static ComponentResourceKey checkBoxStyleKey;
        private static ComponentResourceKey comboBoxItemStyleKey;
        private static ComponentResourceKey comboBoxStyleKey;
        private static ComponentResourceKey contextMenuStyleKey;
        private static ComponentResourceKey documentViewerStyleKey;
        private static ComponentResourceKey expanderStyleKey;
        private static ComponentResourceKey gridSplitterStyleKey;
        private static ComponentResourceKey gridViewColumnHeaderStyleKey;
        private static ComponentResourceKey gridViewEmbeddedScrollViewerStyleKey;
        private static ComponentResourceKey groupBoxStyleKey;
        private static ComponentResourceKey hyperlinkStyleKey;
        private static ComponentResourceKey labelStyleKey;
        private static ComponentResourceKey listBoxItemStyleKey;
        private static ComponentResourceKey listBoxStyleKey;
        private static ComponentResourceKey listViewItemStyleKey;
        private static ComponentResourceKey listViewStyleKey;
        private static ComponentResourceKey menuEmbeddedSeparatorStyleKey;
        private static ComponentResourceKey menuEmbeddedScrollViewerStyleKey;
        private static ComponentResourceKey menuItemStyleKey;
        private static ComponentResourceKey menuItemSubmenuContentTemplateKey;
        private static ComponentResourceKey menuItemSubmenuHeaderTemplateKey;
        private static ComponentResourceKey menuItemSubmenuItemTemplateKey;
        private static ComponentResourceKey menuItemTopLevelHeaderTemplateKey;
        private static ComponentResourceKey menuItemTopLevelItemTemplateKey;
        private static ComponentResourceKey menuStyleKey;
        private static ComponentResourceKey passwordBoxStyleKey;
        private static ComponentResourceKey progressBarStyleKey;
        private static ComponentResourceKey radioButtonStyleKey;
        private static ComponentResourceKey resizeGripStyleKey;
        private static ComponentResourceKey scrollBarStyleKey;
        private static ComponentResourceKey scrollViewerStyleKey;
        private static ComponentResourceKey separatorStyleKey;
        private static ComponentResourceKey sliderStyleKey;
        private static ComponentResourceKey statusBarEmbeddedResizeGripStyleKey;
        private static ComponentResourceKey statusBarEmbeddedSeparatorStyleKey;
        private static ComponentResourceKey statusBarEmbeddedSliderDecreaseButtonBaseStyleKey;
        private static ComponentResourceKey statusBarEmbeddedSliderIncreaseButtonBaseStyleKey;
        private static ComponentResourceKey statusBarEmbeddedSliderStyleKey;
        private static ComponentResourceKey statusBarItemStyleKey;
        private static ComponentResourceKey statusBarStyleKey;
        private static ComponentResourceKey tabControlStyleKey;
        private static ComponentResourceKey tabItemStyleKey;
        private static ComponentResourceKey textBoxBaseStyleKey;
        private static ComponentResourceKey thumbStyleKey;
        private static ComponentResourceKey toggleButtonExpansionStyleKey;
        private static ComponentResourceKey toolBarEmbeddedButtonBaseStyleKey;
        private static ComponentResourceKey toolBarEmbeddedComboBoxStyleKey;
        private static ComponentResourceKey toolBarEmbeddedMenuStyleKey;
        private static ComponentResourceKey toolBarEmbeddedPopupButtonStyleKey;
        private static ComponentResourceKey toolBarEmbeddedSeparatorStyleKey;
        private static ComponentResourceKey toolBarEmbeddedTextBoxStyleKey;
        private static ComponentResourceKey toolBarStyleKey;
        private static ComponentResourceKey toolBarTrayStyleKey;
        private static ComponentResourceKey toolTipStyleKey;
        private static ComponentResourceKey treeViewItemStyleKey;
        private static ComponentResourceKey treeViewStyleKey;
        private static ComponentResourceKey windowStyleKey;
        private static ComponentResourceKey windowChromeStyleKey;
        private static ComponentResourceKey workspaceEmbeddedScrollViewerStyleKey;
        private static ComponentResourceKey toolWindowTitleBarButtonBaseStyleKey;
        private static ComponentResourceKey toolWindowTitleBarButtonBaseAlternateStyleKey;
        private static ComponentResourceKey windowTitleBarButtonBaseStyleKey;
        private static ComponentResourceKey windowTitleBarButtonBaseAlternateStyleKey;
        /// <summary>
        /// This field is declared before its non-Override partner, but the order of field
        /// declarations has no effect, since each field is touched only by its own getter.
        /// </summary>
        private static ComponentResourceKey embeddedButtonBaseOverrideStyleKey;
        private static ComponentResourceKey embeddedButtonBaseStyleKey;
        private static ComponentResourceKey embeddedPopupButtonOverrideStyleKey;
        private static ComponentResourceKey embeddedPopupButtonStyleKey;
        private static ComponentResourceKey closeGlyphTemplateKey;
        private static ComponentResourceKey dropDownArrowGlyphTemplateKey;
        private static ComponentResourceKey maximizeGlyphTemplateKey;
        private static ComponentResourceKey minimizeGlyphTemplateKey;
        private static ComponentResourceKey overflowDropDownArrowGlyphTemplateKey;
        private static ComponentResourceKey pinGlyphTemplateKey;
        private static ComponentResourceKey restoreGlyphTemplateKey;
        /// <summary>
        /// These title-bar glyph fields back keys with their own ids, such as
        /// ToolWindowTitleBarButtonCloseGlyphTemplateKey. Those keys are separate from the plain
        /// glyph keys like CloseGlyphTemplateKey and never compare equal to them.
        /// </summary>
        private static ComponentResourceKey toolWindowTitleBarButtonCloseGlyphTemplateKey;
        private static ComponentResourceKey toolWindowTitleBarButtonMaximizeGlyphTemplateKey;
        private static ComponentResourceKey toolWindowTitleBarButtonMinimizeGlyphTemplateKey;
        private static ComponentResourceKey toolWindowTitleBarButtonRestoreGlyphTemplateKey;
        private static ComponentResourceKey unpinGlyphTemplateKey;
        private static ComponentResourceKey windowTitleBarButtonCloseGlyphTemplateKey;
        private static ComponentResourceKey windowTitleBarButtonMaximizeGlyphTemplateKey;
        private static ComponentResourceKey windowTitleBarButtonMinimizeGlyphTemplateKey;
        private static ComponentResourceKey windowTitleBarButtonRestoreGlyphTemplateKey;

        // Properties
        public static ResourceKey ButtonBaseStyleKey
        {
            // Traced once: the first read finds buttonBaseStyleKey null, so it builds a key with
            // type SharedResourceKeys and id "ButtonBaseStyleKey", stores it, and returns it. A
            // second read skips the if and returns that same object.
            get
            {
                // A null field is the only sign that the key has not been built yet. No separate
                // flag exists, and nothing sets the field back to null.
                if (buttonBaseStyleKey == null)
                {
                    // A lookup compares the id string, not the property name. ComponentResourceKey
                    // equality compares the type and the id rather than object identity, so an
                    // entry keyed with type SharedResourceKeys and id ButtonBaseStyleKey matches
                    // this key.
                    buttonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ButtonBaseStyleKey");
                }
                // The key is returned as ResourceKey, so callers can pass it to any WPF API that
                // takes a resource key object, such as FindResource or SetResourceReference,
                // without knowing its concrete type.
                return buttonBaseStyleKey;
            }
        }

        /// <summary>
        /// Renaming this property leaves the id "CheckBoxStyleKey" unchanged, so existing
        /// dictionary keys still match. Editing the string breaks every entry keyed with the old
        /// id.
        /// </summary>
        public static ResourceKey CheckBoxStyleKey
        {
            get
            {
                if (checkBoxStyleKey == null)
                {
                    checkBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "CheckBoxStyleKey");
                }
                return checkBoxStyleKey;
            }
        }

        /// <summary>
        /// This key differs from ComboBoxStyleKey only by its id, ComboBoxItemStyleKey versus
        /// ComboBoxStyleKey. A resource stored under one is not found under the other.
        /// </summary>
        public static ResourceKey ComboBoxItemStyleKey
        {
            get
            {
                if (comboBoxItemStyleKey == null)
                {
                    comboBoxItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ComboBoxItemStyleKey");
                }
                return comboBoxItemStyleKey;
            }
        }

        /// <summary>
        /// The first read allocates one ComponentResourceKey. Every later read costs only a null
        /// check and a field load.
        /// </summary>
        public static ResourceKey ComboBoxStyleKey
        {
            get
            {
                if (comboBoxStyleKey == null)
                {
                    comboBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ComboBoxStyleKey");
                }
                return comboBoxStyleKey;
            }
        }

        /// <summary>
        /// Every getter here passes typeof(SharedResourceKeys) as the type argument. Moving this
        /// class to another assembly changes the assembly the key reports through its Assembly
        /// property, and WPF uses that assembly when it searches theme dictionaries.
        /// </summary>
        public static ResourceKey ContextMenuStyleKey
        {
            get
            {
                if (contextMenuStyleKey == null)
                {
                    contextMenuStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ContextMenuStyleKey");
                }
                return contextMenuStyleKey;
            }
        }

        /// <summary>
        /// Reading this property changes only documentViewerStyleKey. No other field or key is
        /// built or touched.
        /// </summary>
        public static ResourceKey DocumentViewerStyleKey
        {
            get
            {
                if (documentViewerStyleKey == null)
                {
                    documentViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "DocumentViewerStyleKey");
                }
                return documentViewerStyleKey;
            }
        }

        /// <summary>
        /// ResourceId is compared with string equality, so case matters: an entry keyed with
        /// "expanderStyleKey" in lower case would not match the id "ExpanderStyleKey".
        /// </summary>
        public static ResourceKey ExpanderStyleKey
        {
            get
            {
                if (expanderStyleKey == null)
                {
                    expanderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ExpanderStyleKey");
                }
                return expanderStyleKey;
            }
        }

        /// <summary>
        /// If two threads read this before the field is set, each may build its own instance, and
        /// the last write is kept. Both instances have the same type and id, so they are equal keys
        /// and resolve the same entry.
        /// </summary>
        public static ResourceKey GridSplitterStyleKey
        {
            get
            {
                if (gridSplitterStyleKey == null)
                {
                    gridSplitterStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GridSplitterStyleKey");
                }
                return gridSplitterStyleKey;
            }
        }

        /// <summary>
        /// The key is always built from the same two constant arguments, so its equality and hash
        /// code stay stable for the whole run. That stability is what lets it act as a dictionary
        /// key.
        /// </summary>
        public static ResourceKey GridViewColumnHeaderStyleKey
        {
            get
            {
                if (gridViewColumnHeaderStyleKey == null)
                {
                    gridViewColumnHeaderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GridViewColumnHeaderStyleKey");
                }
                return gridViewColumnHeaderStyleKey;
            }
        }

        /// <summary>
        /// This is one of several Embedded keys, for menu, status bar, tool bar, grid view and
        /// workspace. Each has its own id and field, and nothing in this class links them to
        /// ScrollViewerStyleKey.
        /// </summary>
        public static ResourceKey GridViewEmbeddedScrollViewerStyleKey
        {
            get
            {
                if (gridViewEmbeddedScrollViewerStyleKey == null)
                {
                    gridViewEmbeddedScrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GridViewEmbeddedScrollViewerStyleKey");
                }
                return gridViewEmbeddedScrollViewerStyleKey;
            }
        }

        /// <summary>
        /// Like every getter here, this one cannot return null. Either the field already holds a
        /// key, or it is assigned one just before the return.
        /// </summary>
        public static ResourceKey GroupBoxStyleKey
        {
            get
            {
                if (groupBoxStyleKey == null)
                {
                    groupBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "GroupBoxStyleKey");
                }
                return groupBoxStyleKey;
            }
        }

        /// <summary>
        /// Only a getter is declared, so callers cannot swap the key. The field is private and is
        /// written only inside this getter.
        /// </summary>
        public static ResourceKey HyperlinkStyleKey
        {
            get
            {
                if (hyperlinkStyleKey == null)
                {
                    hyperlinkStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "HyperlinkStyleKey");
                }
                return hyperlinkStyleKey;
            }
        }

        /// <summary>
        /// No argument is checked because both constructor arguments are fixed in the code: a
        /// typeof expression, which is never null, and a non-empty literal id.
        /// </summary>
        public static ResourceKey LabelStyleKey
        {
            get
            {
                if (labelStyleKey == null)
                {
                    labelStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "LabelStyleKey");
                }
                return labelStyleKey;
            }
        }

        /// <summary>
        /// This key is paired with ListBoxStyleKey below. The two ids differ only by the Item part,
        /// and each key is cached in its own field.
        /// </summary>
        public static ResourceKey ListBoxItemStyleKey
        {
            get
            {
                if (listBoxItemStyleKey == null)
                {
                    listBoxItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListBoxItemStyleKey");
                }
                return listBoxItemStyleKey;
            }
        }

        /// <summary>
        /// The key is cached in listBoxStyleKey. A matching dictionary entry must carry the id
        /// ListBoxStyleKey together with the type SharedResourceKeys.
        /// </summary>
        public static ResourceKey ListBoxStyleKey
        {
            get
            {
                if (listBoxStyleKey == null)
                {
                    listBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListBoxStyleKey");
                }
                return listBoxStyleKey;
            }
        }

        /// <summary>
        /// The ids ListViewItemStyleKey and ListBoxItemStyleKey differ, so these two keys never
        /// compare equal, even though both use SharedResourceKeys as their type.
        /// </summary>
        public static ResourceKey ListViewItemStyleKey
        {
            get
            {
                if (listViewItemStyleKey == null)
                {
                    listViewItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListViewItemStyleKey");
                }
                return listViewItemStyleKey;
            }
        }

        /// <summary>
        /// The key is not built at type load, because no static constructor or field initializer
        /// creates it. The first read of ListViewStyleKey does that.
        /// </summary>
        public static ResourceKey ListViewStyleKey
        {
            get
            {
                if (listViewStyleKey == null)
                {
                    listViewStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ListViewStyleKey");
                }
                return listViewStyleKey;
            }
        }

        /// <summary>
        /// The id starts with MenuEmbedded, which makes it a separate key from SeparatorStyleKey,
        /// StatusBarEmbeddedSeparatorStyleKey and ToolBarEmbeddedSeparatorStyleKey. All four
        /// resolve independently.
        /// </summary>
        public static ResourceKey MenuEmbeddedSeparatorStyleKey
        {
            get
            {
                if (menuEmbeddedSeparatorStyleKey == null)
                {
                    menuEmbeddedSeparatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuEmbeddedSeparatorStyleKey");
                }
                return menuEmbeddedSeparatorStyleKey;
            }
        }

        /// <summary>
        /// The word order in the id is Embedded then ScrollViewer, as in
        /// GridViewEmbeddedScrollViewerStyleKey. Only the prefix tells these keys apart.
        /// </summary>
        public static ResourceKey MenuEmbeddedScrollViewerStyleKey
        {
            get
            {
                if (menuEmbeddedScrollViewerStyleKey == null)
                {
                    menuEmbeddedScrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuEmbeddedScrollViewerStyleKey");
                }
                return menuEmbeddedScrollViewerStyleKey;
            }
        }

        /// <summary>
        /// The id "MenuItemStyleKey" shares its leading text with the five MenuItem template keys
        /// that follow. Equality is on the whole string, so a shared prefix creates no match.
        /// </summary>
        public static ResourceKey MenuItemStyleKey
        {
            get
            {
                if (menuItemStyleKey == null)
                {
                    menuItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemStyleKey");
                }
                return menuItemStyleKey;
            }
        }

        /// <summary>
        /// The name ends in TemplateKey rather than StyleKey, but it is built the same way. The
        /// getter does not check what kind of resource is stored under the key.
        /// </summary>
        public static ResourceKey MenuItemSubmenuContentTemplateKey
        {
            get
            {
                if (menuItemSubmenuContentTemplateKey == null)
                {
                    menuItemSubmenuContentTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemSubmenuContentTemplateKey");
                }
                return menuItemSubmenuContentTemplateKey;
            }
        }

        /// <summary>
        /// This key is cached separately from MenuItemSubmenuContentTemplateKey and
        /// MenuItemSubmenuItemTemplateKey. Each of the three submenu ids gets its own instance on
        /// first read.
        /// </summary>
        public static ResourceKey MenuItemSubmenuHeaderTemplateKey
        {
            get
            {
                if (menuItemSubmenuHeaderTemplateKey == null)
                {
                    menuItemSubmenuHeaderTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemSubmenuHeaderTemplateKey");
                }
                return menuItemSubmenuHeaderTemplateKey;
            }
        }

        /// <summary>
        /// Reading this property builds only this one submenu key. The other MenuItem template
        /// fields stay null until their own getters run.
        /// </summary>
        public static ResourceKey MenuItemSubmenuItemTemplateKey
        {
            get
            {
                if (menuItemSubmenuItemTemplateKey == null)
                {
                    menuItemSubmenuItemTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemSubmenuItemTemplateKey");
                }
                return menuItemSubmenuItemTemplateKey;
            }
        }

        /// <summary>
        /// The TopLevel keys mirror the Submenu keys in naming, but each is an independent
        /// ComponentResourceKey with its own id string.
        /// </summary>
        public static ResourceKey MenuItemTopLevelHeaderTemplateKey
        {
            get
            {
                if (menuItemTopLevelHeaderTemplateKey == null)
                {
                    menuItemTopLevelHeaderTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemTopLevelHeaderTemplateKey");
                }
                return menuItemTopLevelHeaderTemplateKey;
            }
        }

        /// <summary>
        /// This is the last of the five MenuItem template keys. Its id
        /// "MenuItemTopLevelItemTemplateKey" must match the dictionary entry exactly.
        /// </summary>
        public static ResourceKey MenuItemTopLevelItemTemplateKey
        {
            get
            {
                if (menuItemTopLevelItemTemplateKey == null)
                {
                    menuItemTopLevelItemTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuItemTopLevelItemTemplateKey");
                }
                return menuItemTopLevelItemTemplateKey;
            }
        }

        /// <summary>
        /// The id "MenuStyleKey" is distinct from "ToolBarEmbeddedMenuStyleKey", so the two keys
        /// can point at different entries.
        /// </summary>
        public static ResourceKey MenuStyleKey
        {
            get
            {
                if (menuStyleKey == null)
                {
                    menuStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MenuStyleKey");
                }
                return menuStyleKey;
            }
        }

        /// <summary>
        /// The key is created once and then shared by every caller for the rest of the run, since
        /// the static field outlives any single lookup.
        /// </summary>
        public static ResourceKey PasswordBoxStyleKey
        {
            get
            {
                if (passwordBoxStyleKey == null)
                {
                    passwordBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "PasswordBoxStyleKey");
                }
                return passwordBoxStyleKey;
            }
        }

        /// <summary>
        /// A lookup with this key succeeds only if some dictionary holds an entry with an equal
        /// ComponentResourceKey. This getter only produces the key and adds no entry.
        /// </summary>
        public static ResourceKey ProgressBarStyleKey
        {
            get
            {
                if (progressBarStyleKey == null)
                {
                    progressBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ProgressBarStyleKey");
                }
                return progressBarStyleKey;
            }
        }

        /// <summary>
        /// The id is the literal "RadioButtonStyleKey". Its field radioButtonStyleKey is the same
        /// text with the first letter lowered, as holds for every field and id in this class.
        /// </summary>
        public static ResourceKey RadioButtonStyleKey
        {
            get
            {
                if (radioButtonStyleKey == null)
                {
                    radioButtonStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "RadioButtonStyleKey");
                }
                return radioButtonStyleKey;
            }
        }

        /// <summary>
        /// This key is separate from StatusBarEmbeddedResizeGripStyleKey, because the ids differ by
        /// the StatusBarEmbedded prefix.
        /// </summary>
        public static ResourceKey ResizeGripStyleKey
        {
            get
            {
                if (resizeGripStyleKey == null)
                {
                    resizeGripStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ResizeGripStyleKey");
                }
                return resizeGripStyleKey;
            }
        }

        /// <summary>
        /// The cached key is never disposed or released. The static field keeps it alive for as
        /// long as the class's type stays loaded.
        /// </summary>
        public static ResourceKey ScrollBarStyleKey
        {
            get
            {
                if (scrollBarStyleKey == null)
                {
                    scrollBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ScrollBarStyleKey");
                }
                return scrollBarStyleKey;
            }
        }

        /// <summary>
        /// This is the base id that GridViewEmbedded, MenuEmbedded and WorkspaceEmbedded extend by
        /// prefix. They remain four unequal keys.
        /// </summary>
        public static ResourceKey ScrollViewerStyleKey
        {
            get
            {
                if (scrollViewerStyleKey == null)
                {
                    scrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ScrollViewerStyleKey");
                }
                return scrollViewerStyleKey;
            }
        }

        /// <summary>
        /// One id among four separator keys in this class. Only an exact match on
        /// "SeparatorStyleKey" resolves to the entry stored under this key.
        /// </summary>
        public static ResourceKey SeparatorStyleKey
        {
            get
            {
                if (separatorStyleKey == null)
                {
                    separatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "SeparatorStyleKey");
                }
                return separatorStyleKey;
            }
        }

        /// <summary>
        /// This key is separate from StatusBarEmbeddedSliderStyleKey. Reading one never builds the
        /// other.
        /// </summary>
        public static ResourceKey SliderStyleKey
        {
            get
            {
                if (sliderStyleKey == null)
                {
                    sliderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "SliderStyleKey");
                }
                return sliderStyleKey;
            }
        }

        /// <summary>
        /// The field and the property share the same name apart from the case of the first letter.
        /// A mistyped field name here would cache the key in another property's slot.
        /// </summary>
        public static ResourceKey StatusBarEmbeddedResizeGripStyleKey
        {
            get
            {
                if (statusBarEmbeddedResizeGripStyleKey == null)
                {
                    statusBarEmbeddedResizeGripStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedResizeGripStyleKey");
                }
                return statusBarEmbeddedResizeGripStyleKey;
            }
        }

        /// <summary>
        /// This status bar separator key has the id "StatusBarEmbeddedSeparatorStyleKey", which is
        /// unequal to the menu and tool bar separator ids.
        /// </summary>
        public static ResourceKey StatusBarEmbeddedSeparatorStyleKey
        {
            get
            {
                if (statusBarEmbeddedSeparatorStyleKey == null)
                {
                    statusBarEmbeddedSeparatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSeparatorStyleKey");
                }
                return statusBarEmbeddedSeparatorStyleKey;
            }
        }

        /// <summary>
        /// The Decrease and Increase keys below differ by one word in their ids, so each needs its
        /// own dictionary entry.
        /// </summary>
        public static ResourceKey StatusBarEmbeddedSliderDecreaseButtonBaseStyleKey
        {
            get
            {
                if (statusBarEmbeddedSliderDecreaseButtonBaseStyleKey == null)
                {
                    statusBarEmbeddedSliderDecreaseButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSliderDecreaseButtonBaseStyleKey");
                }
                return statusBarEmbeddedSliderDecreaseButtonBaseStyleKey;
            }
        }

        /// <summary>
        /// This is the counterpart of the Decrease key above. It has its own field, so the two are
        /// built and cached independently.
        /// </summary>
        public static ResourceKey StatusBarEmbeddedSliderIncreaseButtonBaseStyleKey
        {
            get
            {
                if (statusBarEmbeddedSliderIncreaseButtonBaseStyleKey == null)
                {
                    statusBarEmbeddedSliderIncreaseButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSliderIncreaseButtonBaseStyleKey");
                }
                return statusBarEmbeddedSliderIncreaseButtonBaseStyleKey;
            }
        }

        /// <summary>
        /// The id is shorter than the Decrease and Increase ids but shares their start. Equality is
        /// on the full string, so there is no overlap.
        /// </summary>
        public static ResourceKey StatusBarEmbeddedSliderStyleKey
        {
            get
            {
                if (statusBarEmbeddedSliderStyleKey == null)
                {
                    statusBarEmbeddedSliderStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarEmbeddedSliderStyleKey");
                }
                return statusBarEmbeddedSliderStyleKey;
            }
        }

        /// <summary>
        /// The first read stores the key in statusBarItemStyleKey, and later reads return that
        /// stored key without building a new one.
        /// </summary>
        public static ResourceKey StatusBarItemStyleKey
        {
            get
            {
                if (statusBarItemStyleKey == null)
                {
                    statusBarItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarItemStyleKey");
                }
                return statusBarItemStyleKey;
            }
        }

        /// <summary>
        /// The ids "StatusBarStyleKey" and "StatusBarItemStyleKey" differ only by Item, mirroring
        /// the TabControl and TabItem pair below.
        /// </summary>
        public static ResourceKey StatusBarStyleKey
        {
            get
            {
                if (statusBarStyleKey == null)
                {
                    statusBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "StatusBarStyleKey");
                }
                return statusBarStyleKey;
            }
        }

        /// <summary>
        /// The getter takes no arguments and reads no outside state, so its result depends only on
        /// the constant id and type.
        /// </summary>
        public static ResourceKey TabControlStyleKey
        {
            get
            {
                if (tabControlStyleKey == null)
                {
                    tabControlStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TabControlStyleKey");
                }
                return tabControlStyleKey;
            }
        }

        /// <summary>
        /// The id is "TabItemStyleKey". A dictionary entry keyed under the TabControl id would not
        /// be returned for this key.
        /// </summary>
        public static ResourceKey TabItemStyleKey
        {
            get
            {
                if (tabItemStyleKey == null)
                {
                    tabItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TabItemStyleKey");
                }
                return tabItemStyleKey;
            }
        }

        /// <summary>
        /// The id "TextBoxBaseStyleKey" differs from "ToolBarEmbeddedTextBoxStyleKey", so the two
        /// keys resolve separately.
        /// </summary>
        public static ResourceKey TextBoxBaseStyleKey
        {
            get
            {
                if (textBoxBaseStyleKey == null)
                {
                    textBoxBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TextBoxBaseStyleKey");
                }
                return textBoxBaseStyleKey;
            }
        }

        /// <summary>
        /// This key is cached after its first read, so repeated lookups with ThumbStyleKey reuse
        /// one allocation.
        /// </summary>
        public static ResourceKey ThumbStyleKey
        {
            get
            {
                if (thumbStyleKey == null)
                {
                    thumbStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ThumbStyleKey");
                }
                return thumbStyleKey;
            }
        }

        /// <summary>
        /// The id "ToggleButtonExpansionStyleKey" is matched in full. No shorter or partial id such
        /// as "ToggleButtonStyleKey" exists in this class.
        /// </summary>
        public static ResourceKey ToggleButtonExpansionStyleKey
        {
            get
            {
                if (toggleButtonExpansionStyleKey == null)
                {
                    toggleButtonExpansionStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToggleButtonExpansionStyleKey");
                }
                return toggleButtonExpansionStyleKey;
            }
        }

        /// <summary>
        /// This is the first of six ToolBarEmbedded keys. Each one pairs the ToolBarEmbedded prefix
        /// with its own suffix and is cached in its own field.
        /// </summary>
        public static ResourceKey ToolBarEmbeddedButtonBaseStyleKey
        {
            get
            {
                if (toolBarEmbeddedButtonBaseStyleKey == null)
                {
                    toolBarEmbeddedButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedButtonBaseStyleKey");
                }
                return toolBarEmbeddedButtonBaseStyleKey;
            }
        }

        /// <summary>
        /// This key is unequal to ComboBoxStyleKey because its id carries the ToolBarEmbedded
        /// prefix.
        /// </summary>
        public static ResourceKey ToolBarEmbeddedComboBoxStyleKey
        {
            get
            {
                if (toolBarEmbeddedComboBoxStyleKey == null)
                {
                    toolBarEmbeddedComboBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedComboBoxStyleKey");
                }
                return toolBarEmbeddedComboBoxStyleKey;
            }
        }

        /// <summary>
        /// The key is built on demand. If nothing reads ToolBarEmbeddedMenuStyleKey, its field
        /// stays null for the whole run.
        /// </summary>
        public static ResourceKey ToolBarEmbeddedMenuStyleKey
        {
            get
            {
                if (toolBarEmbeddedMenuStyleKey == null)
                {
                    toolBarEmbeddedMenuStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedMenuStyleKey");
                }
                return toolBarEmbeddedMenuStyleKey;
            }
        }

        /// <summary>
        /// The id "ToolBarEmbeddedPopupButtonStyleKey" is separate from
        /// "EmbeddedPopupButtonStyleKey" further down. The leading ToolBar makes them different
        /// strings.
        /// </summary>
        public static ResourceKey ToolBarEmbeddedPopupButtonStyleKey
        {
            get
            {
                if (toolBarEmbeddedPopupButtonStyleKey == null)
                {
                    toolBarEmbeddedPopupButtonStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedPopupButtonStyleKey");
                }
                return toolBarEmbeddedPopupButtonStyleKey;
            }
        }

        /// <summary>
        /// Of the four separator keys, this is the one with the ToolBarEmbedded prefix.
        /// </summary>
        public static ResourceKey ToolBarEmbeddedSeparatorStyleKey
        {
            get
            {
                if (toolBarEmbeddedSeparatorStyleKey == null)
                {
                    toolBarEmbeddedSeparatorStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedSeparatorStyleKey");
                }
                return toolBarEmbeddedSeparatorStyleKey;
            }
        }

        /// <summary>
        /// Once this getter has run, toolBarEmbeddedTextBoxStyleKey holds the only instance this
        /// class will hand out for this id.
        /// </summary>
        public static ResourceKey ToolBarEmbeddedTextBoxStyleKey
        {
            get
            {
                if (toolBarEmbeddedTextBoxStyleKey == null)
                {
                    toolBarEmbeddedTextBoxStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarEmbeddedTextBoxStyleKey");
                }
                return toolBarEmbeddedTextBoxStyleKey;
            }
        }

        /// <summary>
        /// The id "ToolBarStyleKey" is a prefix of the ToolBarEmbedded and ToolBarTray ids, but it
        /// is still compared as a whole string.
        /// </summary>
        public static ResourceKey ToolBarStyleKey
        {
            get
            {
                if (toolBarStyleKey == null)
                {
                    toolBarStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarStyleKey");
                }
                return toolBarStyleKey;
            }
        }

        /// <summary>
        /// This is its own key, with the id "ToolBarTrayStyleKey" and the field
        /// toolBarTrayStyleKey.
        /// </summary>
        public static ResourceKey ToolBarTrayStyleKey
        {
            get
            {
                if (toolBarTrayStyleKey == null)
                {
                    toolBarTrayStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolBarTrayStyleKey");
                }
                return toolBarTrayStyleKey;
            }
        }

        /// <summary>
        /// The id is "ToolTipStyleKey" with a capital T in Tip. A dictionary key spelled
        /// "TooltipStyleKey" would not match.
        /// </summary>
        public static ResourceKey ToolTipStyleKey
        {
            get
            {
                if (toolTipStyleKey == null)
                {
                    toolTipStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolTipStyleKey");
                }
                return toolTipStyleKey;
            }
        }

        /// <summary>
        /// Paired with TreeViewStyleKey below. As with the other Item pairs, the ids differ only by
        /// Item.
        /// </summary>
        public static ResourceKey TreeViewItemStyleKey
        {
            get
            {
                if (treeViewItemStyleKey == null)
                {
                    treeViewItemStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TreeViewItemStyleKey");
                }
                return treeViewItemStyleKey;
            }
        }

        /// <summary>
        /// The first read builds the key, and later reads return the cached instance from
        /// treeViewStyleKey.
        /// </summary>
        public static ResourceKey TreeViewStyleKey
        {
            get
            {
                if (treeViewStyleKey == null)
                {
                    treeViewStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "TreeViewStyleKey");
                }
                return treeViewStyleKey;
            }
        }

        /// <summary>
        /// The id "WindowStyleKey" is a prefix of several later ids, such as WindowChromeStyleKey
        /// and the WindowTitleBar keys. Those are all separate keys.
        /// </summary>
        public static ResourceKey WindowStyleKey
        {
            get
            {
                if (windowStyleKey == null)
                {
                    windowStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowStyleKey");
                }
                return windowStyleKey;
            }
        }

        /// <summary>
        /// This key is separate from WindowStyleKey. Reading either one leaves the other's field
        /// untouched.
        /// </summary>
        public static ResourceKey WindowChromeStyleKey
        {
            get
            {
                if (windowChromeStyleKey == null)
                {
                    windowChromeStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowChromeStyleKey");
                }
                return windowChromeStyleKey;
            }
        }

        /// <summary>
        /// Like the other Embedded scroll viewer keys, this one is distinct from
        /// ScrollViewerStyleKey.
        /// </summary>
        public static ResourceKey WorkspaceEmbeddedScrollViewerStyleKey
        {
            get
            {
                if (workspaceEmbeddedScrollViewerStyleKey == null)
                {
                    workspaceEmbeddedScrollViewerStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WorkspaceEmbeddedScrollViewerStyleKey");
                }
                return workspaceEmbeddedScrollViewerStyleKey;
            }
        }

        /// <summary>
        /// The ToolWindow and Window title-bar button keys below form two parallel groups. Keys
        /// from different groups never compare equal.
        /// </summary>
        public static ResourceKey ToolWindowTitleBarButtonBaseStyleKey
        {
            get
            {
                if (toolWindowTitleBarButtonBaseStyleKey == null)
                {
                    toolWindowTitleBarButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonBaseStyleKey");
                }
                return toolWindowTitleBarButtonBaseStyleKey;
            }
        }

        /// <summary>
        /// The Alternate key is a second id next to ToolWindowTitleBarButtonBaseStyleKey. Entries
        /// for both must exist separately if both keys are used.
        /// </summary>
        public static ResourceKey ToolWindowTitleBarButtonBaseAlternateStyleKey
        {
            get
            {
                if (toolWindowTitleBarButtonBaseAlternateStyleKey == null)
                {
                    toolWindowTitleBarButtonBaseAlternateStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonBaseAlternateStyleKey");
                }
                return toolWindowTitleBarButtonBaseAlternateStyleKey;
            }
        }

        /// <summary>
        /// The id lacks the ToolWindow prefix, so it does not match the tool-window key above, even
        /// though the rest of the id is the same.
        /// </summary>
        public static ResourceKey WindowTitleBarButtonBaseStyleKey
        {
            get
            {
                if (windowTitleBarButtonBaseStyleKey == null)
                {
                    windowTitleBarButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonBaseStyleKey");
                }
                return windowTitleBarButtonBaseStyleKey;
            }
        }

        /// <summary>
        /// This Alternate key has its own field. Reading it never builds the non-Alternate
        /// WindowTitleBarButtonBaseStyleKey.
        /// </summary>
        public static ResourceKey WindowTitleBarButtonBaseAlternateStyleKey
        {
            get
            {
                if (windowTitleBarButtonBaseAlternateStyleKey == null)
                {
                    windowTitleBarButtonBaseAlternateStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonBaseAlternateStyleKey");
                }
                return windowTitleBarButtonBaseAlternateStyleKey;
            }
        }

        /// <summary>
        /// This property appears before its Override partner, while the fields list the Override
        /// field first. Each getter still uses its own field, so the order does not matter.
        /// </summary>
        public static ResourceKey EmbeddedButtonBaseStyleKey
        {
            get
            {
                if (embeddedButtonBaseStyleKey == null)
                {
                    embeddedButtonBaseStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedButtonBaseStyleKey");
                }
                return embeddedButtonBaseStyleKey;
            }
        }

        /// <summary>
        /// The id "EmbeddedButtonBaseOverrideStyleKey" extends the previous id with Override. The
        /// two keys stay separate in every dictionary.
        /// </summary>
        public static ResourceKey EmbeddedButtonBaseOverrideStyleKey
        {
            get
            {
                if (embeddedButtonBaseOverrideStyleKey == null)
                {
                    embeddedButtonBaseOverrideStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedButtonBaseOverrideStyleKey");
                }
                return embeddedButtonBaseOverrideStyleKey;
            }
        }

        /// <summary>
        /// This key is unequal to ToolBarEmbeddedPopupButtonStyleKey, because this id has no
        /// ToolBar prefix.
        /// </summary>
        public static ResourceKey EmbeddedPopupButtonStyleKey
        {
            get
            {
                if (embeddedPopupButtonStyleKey == null)
                {
                    embeddedPopupButtonStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedPopupButtonStyleKey");
                }
                return embeddedPopupButtonStyleKey;
            }
        }

        /// <summary>
        /// The Override variant of the key above, cached in embeddedPopupButtonOverrideStyleKey.
        /// </summary>
        public static ResourceKey EmbeddedPopupButtonOverrideStyleKey
        {
            get
            {
                if (embeddedPopupButtonOverrideStyleKey == null)
                {
                    embeddedPopupButtonOverrideStyleKey = new ComponentResourceKey(typeof(SharedResourceKeys), "EmbeddedPopupButtonOverrideStyleKey");
                }
                return embeddedPopupButtonOverrideStyleKey;
            }
        }

        /// <summary>
        /// This is the first of the plain glyph template keys. It is separate from the
        /// ToolWindowTitleBarButton and WindowTitleBarButton close glyph keys that come later.
        /// </summary>
        public static ResourceKey CloseGlyphTemplateKey
        {
            get
            {
                if (closeGlyphTemplateKey == null)
                {
                    closeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "CloseGlyphTemplateKey");
                }
                return closeGlyphTemplateKey;
            }
        }

        /// <summary>
        /// The ids "DropDownArrowGlyphTemplateKey" and "OverflowDropDownArrowGlyphTemplateKey"
        /// differ by their Overflow prefix, so the two keys resolve independently.
        /// </summary>
        public static ResourceKey DropDownArrowGlyphTemplateKey
        {
            get
            {
                if (dropDownArrowGlyphTemplateKey == null)
                {
                    dropDownArrowGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "DropDownArrowGlyphTemplateKey");
                }
                return dropDownArrowGlyphTemplateKey;
            }
        }

        /// <summary>
        /// The key is built on first read and cached in maximizeGlyphTemplateKey. It is not shared
        /// with either title-bar maximize key.
        /// </summary>
        public static ResourceKey MaximizeGlyphTemplateKey
        {
            get
            {
                if (maximizeGlyphTemplateKey == null)
                {
                    maximizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MaximizeGlyphTemplateKey");
                }
                return maximizeGlyphTemplateKey;
            }
        }

        /// <summary>
        /// The id is "MinimizeGlyphTemplateKey". The title-bar variants of this key insert their
        /// own prefixes in front of it.
        /// </summary>
        public static ResourceKey MinimizeGlyphTemplateKey
        {
            get
            {
                if (minimizeGlyphTemplateKey == null)
                {
                    minimizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "MinimizeGlyphTemplateKey");
                }
                return minimizeGlyphTemplateKey;
            }
        }

        /// <summary>
        /// This key has its own field and id. Reading DropDownArrowGlyphTemplateKey does not build
        /// it.
        /// </summary>
        public static ResourceKey OverflowDropDownArrowGlyphTemplateKey
        {
            get
            {
                if (overflowDropDownArrowGlyphTemplateKey == null)
                {
                    overflowDropDownArrowGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "OverflowDropDownArrowGlyphTemplateKey");
                }
                return overflowDropDownArrowGlyphTemplateKey;
            }
        }

        /// <summary>
        /// Paired by name with UnpinGlyphTemplateKey further down. Each has a separate id and a
        /// separate cached instance.
        /// </summary>
        public static ResourceKey PinGlyphTemplateKey
        {
            get
            {
                if (pinGlyphTemplateKey == null)
                {
                    pinGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "PinGlyphTemplateKey");
                }
                return pinGlyphTemplateKey;
            }
        }

        /// <summary>
        /// This plain restore glyph key is unequal to both title-bar restore glyph keys, which
        /// carry their own prefixes.
        /// </summary>
        public static ResourceKey RestoreGlyphTemplateKey
        {
            get
            {
                if (restoreGlyphTemplateKey == null)
                {
                    restoreGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "RestoreGlyphTemplateKey");
                }
                return restoreGlyphTemplateKey;
            }
        }

        /// <summary>
        /// This is the first of the four ToolWindowTitleBarButton glyph keys. Each is built
        /// independently on its first read.
        /// </summary>
        public static ResourceKey ToolWindowTitleBarButtonCloseGlyphTemplateKey
        {
            get
            {
                if (toolWindowTitleBarButtonCloseGlyphTemplateKey == null)
                {
                    toolWindowTitleBarButtonCloseGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonCloseGlyphTemplateKey");
                }
                return toolWindowTitleBarButtonCloseGlyphTemplateKey;
            }
        }

        /// <summary>
        /// The id "ToolWindowTitleBarButtonMaximizeGlyphTemplateKey" must appear exactly as written
        /// on the matching dictionary entry.
        /// </summary>
        public static ResourceKey ToolWindowTitleBarButtonMaximizeGlyphTemplateKey
        {
            get
            {
                if (toolWindowTitleBarButtonMaximizeGlyphTemplateKey == null)
                {
                    toolWindowTitleBarButtonMaximizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonMaximizeGlyphTemplateKey");
                }
                return toolWindowTitleBarButtonMaximizeGlyphTemplateKey;
            }
        }

        /// <summary>
        /// Cached in toolWindowTitleBarButtonMinimizeGlyphTemplateKey, and separate from the Window
        /// and plain minimize keys.
        /// </summary>
        public static ResourceKey ToolWindowTitleBarButtonMinimizeGlyphTemplateKey
        {
            get
            {
                if (toolWindowTitleBarButtonMinimizeGlyphTemplateKey == null)
                {
                    toolWindowTitleBarButtonMinimizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonMinimizeGlyphTemplateKey");
                }
                return toolWindowTitleBarButtonMinimizeGlyphTemplateKey;
            }
        }

        /// <summary>
        /// This is the last of the ToolWindow glyph keys. Its cached instance is returned on every
        /// read after the first.
        /// </summary>
        public static ResourceKey ToolWindowTitleBarButtonRestoreGlyphTemplateKey
        {
            get
            {
                if (toolWindowTitleBarButtonRestoreGlyphTemplateKey == null)
                {
                    toolWindowTitleBarButtonRestoreGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "ToolWindowTitleBarButtonRestoreGlyphTemplateKey");
                }
                return toolWindowTitleBarButtonRestoreGlyphTemplateKey;
            }
        }

        /// <summary>
        /// Its id "UnpinGlyphTemplateKey" is unequal to "PinGlyphTemplateKey", so pin and unpin
        /// need separate entries.
        /// </summary>
        public static ResourceKey UnpinGlyphTemplateKey
        {
            get
            {
                if (unpinGlyphTemplateKey == null)
                {
                    unpinGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "UnpinGlyphTemplateKey");
                }
                return unpinGlyphTemplateKey;
            }
        }

        /// <summary>
        /// This is the first of the four WindowTitleBarButton glyph keys. They mirror the
        /// ToolWindow group, but every id differs from its ToolWindow counterpart.
        /// </summary>
        public static ResourceKey WindowTitleBarButtonCloseGlyphTemplateKey
        {
            get
            {
                if (windowTitleBarButtonCloseGlyphTemplateKey == null)
                {
                    windowTitleBarButtonCloseGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonCloseGlyphTemplateKey");
                }
                return windowTitleBarButtonCloseGlyphTemplateKey;
            }
        }

        /// <summary>
        /// The key is built once from the constant id and then cached in
        /// windowTitleBarButtonMaximizeGlyphTemplateKey.
        /// </summary>
        public static ResourceKey WindowTitleBarButtonMaximizeGlyphTemplateKey
        {
            get
            {
                if (windowTitleBarButtonMaximizeGlyphTemplateKey == null)
                {
                    windowTitleBarButtonMaximizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonMaximizeGlyphTemplateKey");
                }
                return windowTitleBarButtonMaximizeGlyphTemplateKey;
            }
        }

        /// <summary>
        /// This key is separate from the ToolWindow minimize key and from the plain
        /// MinimizeGlyphTemplateKey.
        /// </summary>
        public static ResourceKey WindowTitleBarButtonMinimizeGlyphTemplateKey
        {
            get
            {
                if (windowTitleBarButtonMinimizeGlyphTemplateKey == null)
                {
                    windowTitleBarButtonMinimizeGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonMinimizeGlyphTemplateKey");
                }
                return windowTitleBarButtonMinimizeGlyphTemplateKey;
            }
        }

        /// <summary>
        /// This is the last getter in the class and follows the same check, build, store and return
        /// steps as every getter above.
        /// </summary>
        public static ResourceKey WindowTitleBarButtonRestoreGlyphTemplateKey
        {
            get
            {
                if (windowTitleBarButtonRestoreGlyphTemplateKey == null)
                {
                    // The id matches the property name exactly. Changing this literal changes
                    // which dictionary entry the key finds.
                    windowTitleBarButtonRestoreGlyphTemplateKey = new ComponentResourceKey(typeof(SharedResourceKeys), "WindowTitleBarButtonRestoreGlyphTemplateKey");
                }
                return windowTitleBarButtonRestoreGlyphTemplateKey;
            }
        }
    }
}

namespace QuaneniaSoftware.Windows.Themes {
  using System.CodeDom.Compiler;
  using System.Windows;

  /// <summary>
  /// Provides static access to theme resource keys for Asset resources.
  /// </summary>
  public static partial class AssetResourceKeys {

    /// <summary>
    /// Each field stays null until its property is first read, then holds the key for the rest of
    /// the process. Nothing here ever resets a field to null. A key is therefore built at most once
    /// per field, except for the harmless race noted in the first getter.
    /// </summary>
    private static ResourceKey editBorderDisabledBrushKey;
    private static ResourceKey editBorderFocusedBrushKey;
    private static ResourceKey editBorderHoverBrushKey;
    private static ResourceKey editBorderNormalBrushKey;
    private static ResourceKey editBorderNormalCornerRadiusKey;
    private static ResourceKey editBorderNormalThicknessKey;
    private static ResourceKey editCaretBackgroundNormalBrushKey;
    private static ResourceKey editElementChromeBorderStyleKey;
    private static ResourceKey editIndicatorMarginBackgroundNormalBrushKey;
    private static ResourceKey editIsAnimationEnabledBooleanKey;
    private static ResourceKey editLineNumberMarginForegroundNormalBrushKey;
    private static ResourceKey editPaddingNormalThicknessKey;
    private static ResourceKey editRulerMarginBackgroundNormalBrushKey;
    private static ResourceKey editRulerMarginBorderNormalBrushKey;
    private static ResourceKey editRulerMarginForegroundNormalBrushKey;
    private static ResourceKey editSelectionBackgroundFocusedBrushKey;
    private static ResourceKey editSelectionForegroundFocusedBrushKey;
    private static ResourceKey editSelectionSemiTransparentBackgroundFocusedBrushKey;
    private static ResourceKey editSelectionSemiTransparentBackgroundNormalBrushKey;
    private static ResourceKey editSelectionSemiTransparentBorderFocusedBrushKey;
    private static ResourceKey editSelectionSemiTransparentBorderNormalBrushKey;
    private static ResourceKey editWhitespaceForegroundNormalBrushKey;
    private static ResourceKey editWordWrapGlyphMarginForegroundNormalBrushKey;
    private static ResourceKey expanderBackgroundNormalBrushKey;
    private static ResourceKey expanderBorderNormalThicknessKey;
    private static ResourceKey expanderGlyphBackgroundHoverBrushKey;
    private static ResourceKey expanderGlyphBackgroundNormalBrushKey;
    private static ResourceKey expanderGlyphBackgroundPressedBrushKey;
    private static ResourceKey expanderGlyphBorderHoverBrushKey;
    private static ResourceKey expanderGlyphBorderNormalBrushKey;
    private static ResourceKey expanderGlyphBorderPressedBrushKey;
    private static ResourceKey expanderGlyphForegroundHoverBrushKey;
    private static ResourceKey expanderGlyphForegroundNormalBrushKey;
    private static ResourceKey expanderGlyphForegroundPressedBrushKey;
    private static ResourceKey expanderGlyphHighlightHoverBrushKey;
    private static ResourceKey expanderGlyphHighlightNormalBrushKey;
    private static ResourceKey expanderGlyphHighlightPressedBrushKey;
    private static ResourceKey expanderGlyphInnerBorderHoverBrushKey;
    private static ResourceKey expanderGlyphInnerBorderNormalBrushKey;
    private static ResourceKey expanderGlyphInnerBorderPressedBrushKey;
    private static ResourceKey expanderHeaderBackgroundHoverBrushKey;
    private static ResourceKey expanderHeaderBackgroundNormalBrushKey;

    /// <summary>Gets the theme resource key for the 'Edit.BorderDisabledBrush' theme resource.</summary>
    public static ResourceKey EditBorderDisabledBrushKey {
      get {
        // Creation is lazy and has no lock, so two threads reading this property at the same
        // moment can each build a key, and the later write wins. That does no harm, because a
        // ComponentResourceKey compares equal to any other with the same type and resource id.
        // Resource lookups match on that equality, not on object identity, so either instance
        // finds the same theme entry.
        if (editBorderDisabledBrushKey == null) editBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderDisabledBrushKey");
        return editBorderDisabledBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.BorderFocusedBrush' theme resource.</summary>
    public static ResourceKey EditBorderFocusedBrushKey {
      get {
        if (editBorderFocusedBrushKey == null) editBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderFocusedBrushKey");
        return editBorderFocusedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.BorderHoverBrush' theme resource.</summary>
    public static ResourceKey EditBorderHoverBrushKey {
      get {
        if (editBorderHoverBrushKey == null) editBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderHoverBrushKey");
        return editBorderHoverBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.BorderNormalBrush' theme resource.</summary>
    public static ResourceKey EditBorderNormalBrushKey {
      get {
        if (editBorderNormalBrushKey == null) editBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderNormalBrushKey");
        return editBorderNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.BorderNormalCornerRadius' theme resource.</summary>
    public static ResourceKey EditBorderNormalCornerRadiusKey {
      get {
        // The value stored under this key is used where a CornerRadius is expected. Four corner
        // values, such as 2,2,2,2, are written the same way as a Thickness but mean radii, not
        // edge widths.
        if (editBorderNormalCornerRadiusKey == null) editBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderNormalCornerRadiusKey");
        return editBorderNormalCornerRadiusKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.BorderNormalThickness' theme resource.</summary>
    public static ResourceKey EditBorderNormalThicknessKey {
      get {
        // The value stored under this key is used where a Thickness is expected. For example, 1
        // gives all four edges a width of 1, and 1,0,1,0 sets only the left and right edges.
        if (editBorderNormalThicknessKey == null) editBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBorderNormalThicknessKey");
        return editBorderNormalThicknessKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.CaretBackgroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditCaretBackgroundNormalBrushKey {
      get {
        if (editCaretBackgroundNormalBrushKey == null) editCaretBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditCaretBackgroundNormalBrushKey");
        return editCaretBackgroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.ElementChromeBorderStyle' theme resource.</summary>
    public static ResourceKey EditElementChromeBorderStyleKey {
      get {
        // This key names a whole Style rather than a single value. A theme must store a Style here
        // whose TargetType fits the element that looks it up, or applying it throws.
        if (editElementChromeBorderStyleKey == null) editElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditElementChromeBorderStyleKey");
        return editElementChromeBorderStyleKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.IndicatorMarginBackgroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditIndicatorMarginBackgroundNormalBrushKey {
      get {
        if (editIndicatorMarginBackgroundNormalBrushKey == null) editIndicatorMarginBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditIndicatorMarginBackgroundNormalBrushKey");
        return editIndicatorMarginBackgroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.IsAnimationEnabled' theme resource.</summary>
    public static ResourceKey EditIsAnimationEnabledBooleanKey {
      get {
        // This key is named for a Boolean, unlike the brush, thickness and style keys around it.
        // Whatever resource is stored under it has to be of a type the consuming setter or binding
        // accepts. WPF does not check the type of a resource key, so a mismatch surfaces only when
        // the value is applied.
        if (editIsAnimationEnabledBooleanKey == null) editIsAnimationEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditIsAnimationEnabledBooleanKey");
        return editIsAnimationEnabledBooleanKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.LineNumberMarginForegroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditLineNumberMarginForegroundNormalBrushKey {
      get {
        if (editLineNumberMarginForegroundNormalBrushKey == null) editLineNumberMarginForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditLineNumberMarginForegroundNormalBrushKey");
        return editLineNumberMarginForegroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.PaddingNormalThickness' theme resource.</summary>
    public static ResourceKey EditPaddingNormalThicknessKey {
      get {
        // This padding is separate from the border thickness above, so a theme can change the
        // border width without moving the text inside it.
        if (editPaddingNormalThicknessKey == null) editPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditPaddingNormalThicknessKey");
        return editPaddingNormalThicknessKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.RulerMarginBackgroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditRulerMarginBackgroundNormalBrushKey {
      get {
        if (editRulerMarginBackgroundNormalBrushKey == null) editRulerMarginBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditRulerMarginBackgroundNormalBrushKey");
        return editRulerMarginBackgroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.RulerMarginBorderNormalBrush' theme resource.</summary>
    public static ResourceKey EditRulerMarginBorderNormalBrushKey {
      get {
        if (editRulerMarginBorderNormalBrushKey == null) editRulerMarginBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditRulerMarginBorderNormalBrushKey");
        return editRulerMarginBorderNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.RulerMarginForegroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditRulerMarginForegroundNormalBrushKey {
      get {
        if (editRulerMarginForegroundNormalBrushKey == null) editRulerMarginForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditRulerMarginForegroundNormalBrushKey");
        return editRulerMarginForegroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.SelectionBackgroundFocusedBrush' theme resource.</summary>
    public static ResourceKey EditSelectionBackgroundFocusedBrushKey {
      get {
        if (editSelectionBackgroundFocusedBrushKey == null) editSelectionBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionBackgroundFocusedBrushKey");
        return editSelectionBackgroundFocusedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.SelectionForegroundFocusedBrush' theme resource.</summary>
    public static ResourceKey EditSelectionForegroundFocusedBrushKey {
      get {
        if (editSelectionForegroundFocusedBrushKey == null) editSelectionForegroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionForegroundFocusedBrushKey");
        return editSelectionForegroundFocusedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.SelectionSemiTransparentBackgroundFocusedBrush' theme resource.</summary>
    public static ResourceKey EditSelectionSemiTransparentBackgroundFocusedBrushKey {
      get {
        // The semi-transparent selection brushes come in focused and normal pairs. A theme that
        // supplies only one of a pair leaves the other state without a themed value.
        if (editSelectionSemiTransparentBackgroundFocusedBrushKey == null) editSelectionSemiTransparentBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBackgroundFocusedBrushKey");
        return editSelectionSemiTransparentBackgroundFocusedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.SelectionSemiTransparentBackgroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditSelectionSemiTransparentBackgroundNormalBrushKey {
      get {
        if (editSelectionSemiTransparentBackgroundNormalBrushKey == null) editSelectionSemiTransparentBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBackgroundNormalBrushKey");
        return editSelectionSemiTransparentBackgroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.SelectionSemiTransparentBorderFocusedBrush' theme resource.</summary>
    public static ResourceKey EditSelectionSemiTransparentBorderFocusedBrushKey {
      get {
        if (editSelectionSemiTransparentBorderFocusedBrushKey == null) editSelectionSemiTransparentBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBorderFocusedBrushKey");
        return editSelectionSemiTransparentBorderFocusedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.SelectionSemiTransparentBorderNormalBrush' theme resource.</summary>
    public static ResourceKey EditSelectionSemiTransparentBorderNormalBrushKey {
      get {
        if (editSelectionSemiTransparentBorderNormalBrushKey == null) editSelectionSemiTransparentBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditSelectionSemiTransparentBorderNormalBrushKey");
        return editSelectionSemiTransparentBorderNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.WhitespaceForegroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditWhitespaceForegroundNormalBrushKey {
      get {
        if (editWhitespaceForegroundNormalBrushKey == null) editWhitespaceForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditWhitespaceForegroundNormalBrushKey");
        return editWhitespaceForegroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Edit.WordWrapGlyphMarginForegroundNormalBrush' theme resource.</summary>
    public static ResourceKey EditWordWrapGlyphMarginForegroundNormalBrushKey {
      get {
        if (editWordWrapGlyphMarginForegroundNormalBrushKey == null) editWordWrapGlyphMarginForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditWordWrapGlyphMarginForegroundNormalBrushKey");
        return editWordWrapGlyphMarginForegroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.BackgroundNormalBrush' theme resource.</summary>
    public static ResourceKey ExpanderBackgroundNormalBrushKey {
      get {
        // From here on the keys serve the expandable-panel control and share the same type and id
        // rules as the editor keys above. The ids carry no separator between the control part and
        // the resource part, even where the summary shows dots.
        if (expanderBackgroundNormalBrushKey == null) expanderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderBackgroundNormalBrushKey");
        return expanderBackgroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.BorderNormalThickness' theme resource.</summary>
    public static ResourceKey ExpanderBorderNormalThicknessKey {
      get {
        // The value stored under this key is used where a Thickness is expected, the same as for
        // the editor border thickness.
        if (expanderBorderNormalThicknessKey == null) expanderBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderBorderNormalThicknessKey");
        return expanderBorderNormalThicknessKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.BackgroundHoverBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphBackgroundHoverBrushKey {
      get {
        // The glyph keys repeat one pattern. Background, border, foreground, highlight and inner
        // border each have a hover, normal and pressed variant. Adding a new visual state means
        // adding a key for every part, or templates that switch on that state look up keys that do
        // not exist.
        if (expanderGlyphBackgroundHoverBrushKey == null) expanderGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBackgroundHoverBrushKey");
        return expanderGlyphBackgroundHoverBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.BackgroundNormalBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphBackgroundNormalBrushKey {
      get {
        if (expanderGlyphBackgroundNormalBrushKey == null) expanderGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBackgroundNormalBrushKey");
        return expanderGlyphBackgroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.BackgroundPressedBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphBackgroundPressedBrushKey {
      get {
        if (expanderGlyphBackgroundPressedBrushKey == null) expanderGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBackgroundPressedBrushKey");
        return expanderGlyphBackgroundPressedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.BorderHoverBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphBorderHoverBrushKey {
      get {
        if (expanderGlyphBorderHoverBrushKey == null) expanderGlyphBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBorderHoverBrushKey");
        return expanderGlyphBorderHoverBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.BorderNormalBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphBorderNormalBrushKey {
      get {
        if (expanderGlyphBorderNormalBrushKey == null) expanderGlyphBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBorderNormalBrushKey");
        return expanderGlyphBorderNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.BorderPressedBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphBorderPressedBrushKey {
      get {
        if (expanderGlyphBorderPressedBrushKey == null) expanderGlyphBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphBorderPressedBrushKey");
        return expanderGlyphBorderPressedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.ForegroundHoverBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphForegroundHoverBrushKey {
      get {
        if (expanderGlyphForegroundHoverBrushKey == null) expanderGlyphForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphForegroundHoverBrushKey");
        return expanderGlyphForegroundHoverBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.ForegroundNormalBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphForegroundNormalBrushKey {
      get {
        if (expanderGlyphForegroundNormalBrushKey == null) expanderGlyphForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphForegroundNormalBrushKey");
        return expanderGlyphForegroundNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.ForegroundPressedBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphForegroundPressedBrushKey {
      get {
        if (expanderGlyphForegroundPressedBrushKey == null) expanderGlyphForegroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphForegroundPressedBrushKey");
        return expanderGlyphForegroundPressedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.HighlightHoverBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphHighlightHoverBrushKey {
      get {
        if (expanderGlyphHighlightHoverBrushKey == null) expanderGlyphHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphHighlightHoverBrushKey");
        return expanderGlyphHighlightHoverBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.HighlightNormalBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphHighlightNormalBrushKey {
      get {
        if (expanderGlyphHighlightNormalBrushKey == null) expanderGlyphHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphHighlightNormalBrushKey");
        return expanderGlyphHighlightNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.HighlightPressedBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphHighlightPressedBrushKey {
      get {
        if (expanderGlyphHighlightPressedBrushKey == null) expanderGlyphHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphHighlightPressedBrushKey");
        return expanderGlyphHighlightPressedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.InnerBorderHoverBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphInnerBorderHoverBrushKey {
      get {
        if (expanderGlyphInnerBorderHoverBrushKey == null) expanderGlyphInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphInnerBorderHoverBrushKey");
        return expanderGlyphInnerBorderHoverBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.InnerBorderNormalBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphInnerBorderNormalBrushKey {
      get {
        if (expanderGlyphInnerBorderNormalBrushKey == null) expanderGlyphInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphInnerBorderNormalBrushKey");
        return expanderGlyphInnerBorderNormalBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Glyph.InnerBorderPressedBrush' theme resource.</summary>
    public static ResourceKey ExpanderGlyphInnerBorderPressedBrushKey {
      get {
        if (expanderGlyphInnerBorderPressedBrushKey == null) expanderGlyphInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderGlyphInnerBorderPressedBrushKey");
        return expanderGlyphInnerBorderPressedBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Header.BackgroundHoverBrush' theme resource.</summary>
    public static ResourceKey ExpanderHeaderBackgroundHoverBrushKey {
      get {
        // Only hover and normal keys exist for the header background, so a pressed header has no
        // key of its own here.
        if (expanderHeaderBackgroundHoverBrushKey == null) expanderHeaderBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBackgroundHoverBrushKey");
        return expanderHeaderBackgroundHoverBrushKey;
      }
    }

    /// <summary>Gets the theme resource key for the 'Expander.Header.BackgroundNormalBrush' theme resource.</summary>
    public static ResourceKey ExpanderHeaderBackgroundNormalBrushKey {
      get {
        // This is the last key in this part of the partial class. Any key added here needs a
        // field, a property and a dictionary entry with the same id string, or lookups for it
        // fail.
        if (expanderHeaderBackgroundNormalBrushKey == null) expanderHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBackgroundNormalBrushKey");
        return expanderHeaderBackgroundNormalBrushKey;
      }
    }
  }
}

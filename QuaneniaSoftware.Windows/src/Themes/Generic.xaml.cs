/*
 * Exposes a set of WPF resource keys as static read-only properties. Each key is a
 * ComponentResourceKey owned by AssetResourceKeys, and its string identifier is the property's own
 * name. Each getter builds its key on first read, stores it in a static backing field and returns
 * that same instance on every later read. Because a ComponentResourceKey is tied to the assembly
 * of its owning type, lookups with these keys are matched against entries in that assembly's theme
 * dictionary that were declared with the same type and identifier. The properties are independent
 * of each other: reading one never initializes another, and no call order is required.
 */
namespace QuaneniaSoftware.Windows.Themes {

using System.Windows;


public static partial class AssetResourceKeys {
    
    /// <summary>
    /// The key for the ButtonHighlightNormalBrush resource.
    /// </summary>
    public static ResourceKey ButtonHighlightNormalBrushKey { get {
        // The backing field starts out null, so only the first read of this property enters the
        // branch below; every later read skips it and reuses the stored key.
        if ((buttonHighlightNormalBrushKey == null)) {
            // This string must stay identical to the ResourceId given for this resource's x:Key in
            // the theme dictionary, or a lookup with this key will not match that entry.
            buttonHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonHighlightNormalBrushKey");
        }
        // For example, the first read creates and caches the key, and a second read returns that
        // same reference, so ReferenceEquals on the two results is true.
        return buttonHighlightNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonHighlightPressedBrush resource.
    /// </summary>
    public static ResourceKey ButtonHighlightPressedBrushKey { get {
        if ((buttonHighlightPressedBrushKey == null)) {
            // Passing typeof(AssetResourceKeys) rather than a control type ties the key to this
            // class's assembly, and WPF uses that assembly to find the theme dictionary for
            // ComponentResourceKey lookups.
            buttonHighlightPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonHighlightPressedBrushKey");
        }
        // The declared return type is the abstract ResourceKey, so a caller needs a cast to
        // ComponentResourceKey to read the type or identifier back.
        return buttonHighlightPressedBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderDefaultedBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderDefaultedBrushKey { get {
        // The doubled parentheses around the null test change nothing; the check is an ordinary
        // reference comparison.
        if ((buttonInnerBorderDefaultedBrushKey == null)) {
            // The identifier keeps the trailing "Key", so the ResourceId is
            // "ButtonInnerBorderDefaultedBrushKey", not "ButtonInnerBorderDefaultedBrush"; a
            // dictionary entry must use the full string.
            buttonInnerBorderDefaultedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderDefaultedBrushKey");
        }
        return buttonInnerBorderDefaultedBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderDisabledBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderDisabledBrushKey { get {
        if ((buttonInnerBorderDisabledBrushKey == null)) {
            // ComponentResourceKey equality compares the owning type and the identifier, so a key
            // built separately with the same two values, as XAML markup does, equals this cached
            // instance.
            buttonInnerBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderDisabledBrushKey");
        }
        // The property has no setter and this getter assigns the field only while it is null, so
        // once created the key is never replaced.
        return buttonInnerBorderDisabledBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderHoverBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderHoverBrushKey { get {
        if ((buttonInnerBorderHoverBrushKey == null)) {
            // The key carries no information about the value's type. Whatever the dictionary
            // stores under this identifier is what a lookup returns, and the caller's cast decides
            // whether it fits.
            buttonInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderHoverBrushKey");
        }
        return buttonInnerBorderHoverBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderNormalBrushKey { get {
        // Each property owns its own backing field, so reading this one does not create the keys
        // of any neighbouring properties.
        if ((buttonInnerBorderNormalBrushKey == null)) {
            buttonInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderNormalBrushKey");
        }
        return buttonInnerBorderNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderNormalThickness resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderNormalThicknessKey { get {
        if ((buttonInnerBorderNormalThicknessKey == null)) {
            // Renaming the property alone leaves lookups working, because only this string and the
            // owning type make up the key. Changing the string without updating the dictionary
            // entry breaks them.
            buttonInnerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderNormalThicknessKey");
        }
        return buttonInnerBorderNormalThicknessKey;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderPressedBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderPressedBrushKey { get {
        if ((buttonInnerBorderPressedBrushKey == null)) {
            // Same construction as the other keys: owner type first, identifier second. Swapping
            // the two arguments would not compile, since the first parameter must be a Type.
            buttonInnerBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderPressedBrushKey");
        }
        return buttonInnerBorderPressedBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonIsAnimationEnabledBoolean resource.
    /// </summary>
    public static ResourceKey ButtonIsAnimationEnabledBooleanKey { get {
        // Nothing is allocated for this key until its getter is first read; an application that
        // never reads it never creates it.
        if ((buttonIsAnimationEnabledBooleanKey == null)) {
            buttonIsAnimationEnabledBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonIsAnimationEnabledBooleanKey");
        }
        // Worked case: read ButtonIsAnimationEnabledBooleanKey twice. The first read finds null,
        // builds the key and stores it; the second finds it set and returns the stored object
        // unchanged.
        return buttonIsAnimationEnabledBooleanKey;
    } }
    
    /// <summary>
    /// The key for the ButtonLightBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ButtonLightBackgroundNormalBrushKey { get {
        if ((buttonLightBackgroundNormalBrushKey == null)) {
            // Because the class is static and the field is static, one key instance serves the
            // whole application domain, not one per window or control.
            buttonLightBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonLightBackgroundNormalBrushKey");
        }
        return buttonLightBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ButtonPaddingNormalThickness resource.
    /// </summary>
    public static ResourceKey ButtonPaddingNormalThicknessKey { get {
        if ((buttonPaddingNormalThicknessKey == null)) {
            // If two identifiers were ever spelled the same, both properties would produce equal
            // keys and resolve to the same dictionary entry, since the owner type is shared by
            // every key here.
            buttonPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonPaddingNormalThicknessKey");
        }
        return buttonPaddingNormalThicknessKey;
    } }
    
    /// <summary>
    /// The key for the ChartAxisBaselineForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartAxisBaselineForegroundNormalBrushKey { get {
        if ((chartAxisBaselineForegroundNormalBrushKey == null)) {
            // The chart keys use the same owner type as the button keys. Grouping by name prefix
            // has no effect on lookup, which depends only on the type's assembly and the
            // identifier.
            chartAxisBaselineForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartAxisBaselineForegroundNormalBrushKey");
        }
        return chartAxisBaselineForegroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartAxisTickMajorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartAxisTickMajorForegroundNormalBrushKey { get {
        if ((chartAxisTickMajorForegroundNormalBrushKey == null)) {
            chartAxisTickMajorForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartAxisTickMajorForegroundNormalBrushKey");
        }
        // Returns the cached key. With DynamicResource the target value is re-resolved when the
        // dictionary changes, but the key object itself stays the same.
        return chartAxisTickMajorForegroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartAxisTickMinorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartAxisTickMinorForegroundNormalBrushKey { get {
        if ((chartAxisTickMinorForegroundNormalBrushKey == null)) {
            // The identifier is matched exactly as written, so changing only the letter case
            // ("minor" versus "Minor") produces a different key and the dictionary entry no longer
            // matches.
            chartAxisTickMinorForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartAxisTickMinorForegroundNormalBrushKey");
        }
        return chartAxisTickMinorForegroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartBackgroundNormalBrushKey { get {
        if ((chartBackgroundNormalBrushKey == null)) {
            // Created lazily on first access, like the other keys; the constructor call only
            // records the type and the string and does not search any dictionary.
            chartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartBackgroundNormalBrushKey");
        }
        return chartBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartBorderNormalBrushKey { get {
        if ((chartBorderNormalBrushKey == null)) {
            chartBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartBorderNormalBrushKey");
        }
        // A lookup with this key that finds no matching entry is handled by WPF's resource lookup,
        // not here; this getter only hands out the key.
        return chartBorderNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartGridLineMajorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridLineMajorForegroundNormalBrushKey { get {
        if ((chartGridLineMajorForegroundNormalBrushKey == null)) {
            // Major and minor grid-line keys differ only in their identifier strings. Keeping the
            // two strings distinct is what keeps their dictionary entries separate.
            chartGridLineMajorForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridLineMajorForegroundNormalBrushKey");
        }
        return chartGridLineMajorForegroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartGridLineMinorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridLineMinorForegroundNormalBrushKey { get {
        if ((chartGridLineMinorForegroundNormalBrushKey == null)) {
            chartGridLineMinorForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridLineMinorForegroundNormalBrushKey");
        }
        // Returns the same instance on every read after the first, which keeps equality and hash
        // checks in resource lookups cheap and consistent.
        return chartGridLineMinorForegroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartGridStripeAlternateBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridStripeAlternateBackgroundNormalBrushKey { get {
        if ((chartGridStripeAlternateBackgroundNormalBrushKey == null)) {
            // "Alternate" and plain stripe keys are separate identifiers, so each needs its own
            // entry; neither falls back to the other through this code.
            chartGridStripeAlternateBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridStripeAlternateBackgroundNormalBrushKey");
        }
        return chartGridStripeAlternateBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartGridStripeBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridStripeBackgroundNormalBrushKey { get {
        // The null test is the only guard: an empty field means "not yet created", and there is no
        // other state to check.
        if ((chartGridStripeBackgroundNormalBrushKey == null)) {
            chartGridStripeBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridStripeBackgroundNormalBrushKey");
        }
        return chartGridStripeBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartLegendBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartLegendBackgroundNormalBrushKey { get {
        if ((chartLegendBackgroundNormalBrushKey == null)) {
            // Like every key here, this one is created with typeof(AssetResourceKeys), so moving
            // this class to another assembly moves where WPF looks for its resources.
            chartLegendBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartLegendBackgroundNormalBrushKey");
        }
        return chartLegendBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartLegendBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartLegendBorderNormalBrushKey { get {
        if ((chartLegendBorderNormalBrushKey == null)) {
            chartLegendBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartLegendBorderNormalBrushKey");
        }
        // Returns the stored key; callers that compare keys get the same object for as long as the
        // process runs.
        return chartLegendBorderNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartMarkerBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartMarkerBorderNormalBrushKey { get {
        if ((chartMarkerBorderNormalBrushKey == null)) {
            // The string duplicates the property name verbatim. Keeping the two in step is a
            // convention the code relies on; nothing checks it at runtime.
            chartMarkerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartMarkerBorderNormalBrushKey");
        }
        return chartMarkerBorderNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ChartRangeBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartRangeBackgroundNormalBrushKey { get {
        if ((chartRangeBackgroundNormalBrushKey == null)) {
            // One allocation per key, at most, along this first-read path; later reads cost only
            // the null test and the field load.
            chartRangeBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartRangeBackgroundNormalBrushKey");
        }
        return chartRangeBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ComboBoxUseAlternateStyleBoolean resource.
    /// </summary>
    public static ResourceKey ComboBoxUseAlternateStyleBooleanKey { get {
        if ((comboBoxUseAlternateStyleBooleanKey == null)) {
            // The value stored under this key comes only from the dictionary entry; the key does
            // not constrain whether that value is a Boolean.
            comboBoxUseAlternateStyleBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ComboBoxUseAlternateStyleBooleanKey");
        }
        return comboBoxUseAlternateStyleBooleanKey;
    } }
    
    /// <summary>
    /// The key for the ContainerBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerBorderNormalBrushKey { get {
        // Lazy creation keeps unused keys from allocating, which matters little for one key but is
        // repeated for every property in the class.
        if ((containerBorderNormalBrushKey == null)) {
            containerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerBorderNormalBrushKey");
        }
        return containerBorderNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerBorderNormalThickness resource.
    /// </summary>
    public static ResourceKey ContainerBorderNormalThicknessKey { get {
        if ((containerBorderNormalThicknessKey == null)) {
            // Identifier for a thickness-style entry. Again only the string and the owner type
            // form the key, so the dictionary must declare it with this class as
            // TypeInTargetAssembly.
            containerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerBorderNormalThicknessKey");
        }
        return containerBorderNormalThicknessKey;
    } }
    
    /// <summary>
    /// The key for the ContainerDarkBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerDarkBackgroundNormalBrushKey { get {
        if ((containerDarkBackgroundNormalBrushKey == null)) {
            // The container keys come in base, Start and End variants. Each identifier is
            // distinct, so each variant must be defined separately in the dictionary.
            containerDarkBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkBackgroundNormalBrushKey");
        }
        return containerDarkBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerDarkEndBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerDarkEndBackgroundNormalBrushKey { get {
        if ((containerDarkEndBackgroundNormalBrushKey == null)) {
            containerDarkEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkEndBackgroundNormalBrushKey");
        }
        // Returns the End variant's key; it does not equal the Start or base keys because their
        // ResourceId strings differ.
        return containerDarkEndBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerDarkStartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerDarkStartBackgroundNormalBrushKey { get {
        if ((containerDarkStartBackgroundNormalBrushKey == null)) {
            // Constructed like the others. A mistyped identifier here would still compile, and the
            // error would only show up when a lookup fails to match.
            containerDarkStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkStartBackgroundNormalBrushKey");
        }
        return containerDarkStartBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerLightBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightBackgroundNormalBrushKey { get {
        if ((containerLightBackgroundNormalBrushKey == null)) {
            containerLightBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightBackgroundNormalBrushKey");
        }
        // The cached key is handed out unchanged; callers should not expect a new key object after
        // themes change.
        return containerLightBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerLightBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightBorderNormalBrushKey { get {
        if ((containerLightBorderNormalBrushKey == null)) {
            // Border key for the light container; it shares nothing with
            // ContainerBorderNormalBrushKey except the owner type.
            containerLightBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightBorderNormalBrushKey");
        }
        return containerLightBorderNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerLightEndBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightEndBackgroundNormalBrushKey { get {
        if ((containerLightEndBackgroundNormalBrushKey == null)) {
            // Identifier for the light End variant, kept separate from the medium and dark End
            // identifiers by its prefix.
            containerLightEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightEndBackgroundNormalBrushKey");
        }
        return containerLightEndBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerLightStartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightStartBackgroundNormalBrushKey { get {
        if ((containerLightStartBackgroundNormalBrushKey == null)) {
            // Start variant of the light container background. Its key is created independently of
            // the End variant's, even if the two are read together.
            containerLightStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightStartBackgroundNormalBrushKey");
        }
        return containerLightStartBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerMediumBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerMediumBackgroundNormalBrushKey { get {
        if ((containerMediumBackgroundNormalBrushKey == null)) {
            // Medium container background key, built on first read and then reused.
            containerMediumBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumBackgroundNormalBrushKey");
        }
        return containerMediumBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerMediumEndBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerMediumEndBackgroundNormalBrushKey { get {
        if ((containerMediumEndBackgroundNormalBrushKey == null)) {
            containerMediumEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumEndBackgroundNormalBrushKey");
        }
        // Returns the cached Medium End key; equality with a key rebuilt from the same type and
        // string still holds.
        return containerMediumEndBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContainerMediumStartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerMediumStartBackgroundNormalBrushKey { get {
        if ((containerMediumStartBackgroundNormalBrushKey == null)) {
            // Same pattern: owner type plus an exact identifier string, created once and stored.
            containerMediumStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumStartBackgroundNormalBrushKey");
        }
        return containerMediumStartBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ContextualTabGroupAreEffectsEnabledBoolean resource.
    /// </summary>
    public static ResourceKey ContextualTabGroupAreEffectsEnabledBooleanKey { get {
        if ((contextualTabGroupAreEffectsEnabledBooleanKey == null)) {
            // The identifier names a flag-style resource; as with every key here, the value's type
            // is decided by the dictionary entry.
            contextualTabGroupAreEffectsEnabledBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContextualTabGroupAreEffectsEnabledBooleanKey");
        }
        return contextualTabGroupAreEffectsEnabledBooleanKey;
    } }
    
    /// <summary>
    /// The key for the ControlBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ControlBackgroundNormalBrushKey { get {
        if ((controlBackgroundNormalBrushKey == null)) {
            // Built on first access only. Later reads return the stored key without touching the
            // constructor.
            controlBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ControlBackgroundNormalBrushKey");
        }
        return controlBackgroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the ControlForegroundDisabledBrush resource.
    /// </summary>
    public static ResourceKey ControlForegroundDisabledBrushKey { get {
        if ((controlForegroundDisabledBrushKey == null)) {
            // The disabled and normal foreground keys differ only by identifier, so defining just
            // one in the dictionary leaves lookups with the other unmatched.
            controlForegroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ControlForegroundDisabledBrushKey");
        }
        return controlForegroundDisabledBrushKey;
    } }
    
    /// <summary>
    /// The key for the ControlForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ControlForegroundNormalBrushKey { get {
        if ((controlForegroundNormalBrushKey == null)) {
            controlForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ControlForegroundNormalBrushKey");
        }
        // Returns the normal foreground key; the same instance is returned on every read after the
        // first.
        return controlForegroundNormalBrushKey;
    } }
    
    /// <summary>
    /// The key for the DockingWindowContainerBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey DockingWindowContainerBackgroundNormalBrushKey { get {
        if ((dockingWindowContainerBackgroundNormalBrushKey == null)) {
            // The last key follows the same rules: owner type AssetResourceKeys, identifier equal
            // to the property name, created lazily and cached.
            dockingWindowContainerBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerBackgroundNormalBrushKey");
        }
        // Returns the cached key. Reading it has no side effects beyond the one-time creation on
        // first access.
        return dockingWindowContainerBackgroundNormalBrushKey;
    } }
}
}

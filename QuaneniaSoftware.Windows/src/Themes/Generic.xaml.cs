namespace QuaneniaSoftware.Windows.Themes {

using System.Windows;


public static partial class AssetResourceKeys {
    
    /// <summary>
    /// The key for the ButtonHighlightNormalBrush resource.
    /// </summary>
    public static ResourceKey ButtonHighlightNormalBrushKey { get {
        // The key is built on first read and cached, so every later read returns the same
        // instance. WPF compares ComponentResourceKey values by their type and resource ID, not by
        // reference. Any two keys built from the same pair find the same resource.
        if ((qg == null)) {
            // The type and the ID string together are the lookup identity. XAML that defines or
            // uses this resource must give the same ResourceId and TypeInTargetAssembly. If either
            // side changes, lookups stop matching and fall back to defaults with no error.
            qg = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonHighlightNormalBrushKey");
        }
        // After the first read this never returns null, because the field is only ever set to a
        // new key.
        return qg;
    } }
    
    /// <summary>
    /// The key for the ButtonHighlightPressedBrush resource.
    /// </summary>
    public static ResourceKey ButtonHighlightPressedBrushKey { get {
        // Cached on first use, as above. The ID matches the property name so XAML and code refer
        // to one resource.
        if ((qh == null)) {
            // The owning type also decides which assembly's theme dictionary WPF searches for this
            // key. Moving the property to another type changes that assembly.
            qh = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonHighlightPressedBrushKey");
        }
        return qh;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderDefaultedBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderDefaultedBrushKey { get {
        // Lazily created; a repeated build gives an equal key, so the result does not change.
        if ((qi == null)) {
            // The ID string is spelled out by hand. Renaming the property does not rename the
            // resource, and the two must be kept in step.
            qi = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderDefaultedBrushKey");
        }
        return qi;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderDisabledBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderDisabledBrushKey { get {
        // Same lazy pattern. The field holds nothing until the first read.
        if ((qj == null)) {
            qj = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderDisabledBrushKey");
        }
        return qj;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderHoverBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderHoverBrushKey { get {
        // Cached on first read; later reads return the stored key.
        if ((qk == null)) {
            qk = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderHoverBrushKey");
        }
        return qk;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderNormalBrushKey { get {
        // Lazily created, following the same rule as the other button keys.
        if ((ql == null)) {
            ql = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderNormalBrushKey");
        }
        return ql;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderNormalThickness resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderNormalThicknessKey { get {
        // This key names a thickness, not a brush. The value found under it must suit
        // Thickness-typed properties such as BorderThickness.
        if ((qm == null)) {
            // Keeps the same naming rule: the ID equals the property name.
            qm = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderNormalThicknessKey");
        }
        return qm;
    } }
    
    /// <summary>
    /// The key for the ButtonInnerBorderPressedBrush resource.
    /// </summary>
    public static ResourceKey ButtonInnerBorderPressedBrushKey { get {
        // Cached on first read.
        if ((qn == null)) {
            qn = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonInnerBorderPressedBrushKey");
        }
        return qn;
    } }
    
    /// <summary>
    /// The key for the ButtonIsAnimationEnabledBoolean resource.
    /// </summary>
    public static ResourceKey ButtonIsAnimationEnabledBooleanKey { get {
        // This key names a boolean setting, so the resource stored under it must be a bool for
        // bindings and setters to use it.
        if ((qo == null)) {
            // The ID ends in "BooleanKey" like the property. The suffix is part of the identity
            // and must match the XAML.
            qo = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonIsAnimationEnabledBooleanKey");
        }
        return qo;
    } }
    
    /// <summary>
    /// The key for the ButtonLightBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ButtonLightBackgroundNormalBrushKey { get {
        // Cached on first read.
        if ((qp == null)) {
            qp = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonLightBackgroundNormalBrushKey");
        }
        return qp;
    } }
    
    /// <summary>
    /// The key for the ButtonPaddingNormalThickness resource.
    /// </summary>
    public static ResourceKey ButtonPaddingNormalThicknessKey { get {
        // A thickness key used for padding. The stored value must be a Thickness.
        if ((qq == null)) {
            qq = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ButtonPaddingNormalThicknessKey");
        }
        return qq;
    } }
    
    /// <summary>
    /// The key for the ChartAxisBaselineForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartAxisBaselineForegroundNormalBrushKey { get {
        // The chart keys follow the same lazy, cached pattern. Each ID must stay unique within
        // this type, or two resources would collide.
        if ((qr == null)) {
            qr = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartAxisBaselineForegroundNormalBrushKey");
        }
        return qr;
    } }
    
    /// <summary>
    /// The key for the ChartAxisTickMajorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartAxisTickMajorForegroundNormalBrushKey { get {
        // Major and minor tick keys differ only by ID string. Mixing up the strings swaps the
        // brushes with no error.
        if ((qs == null)) {
            qs = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartAxisTickMajorForegroundNormalBrushKey");
        }
        return qs;
    } }
    
    /// <summary>
    /// The key for the ChartAxisTickMinorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartAxisTickMinorForegroundNormalBrushKey { get {
        // Minor tick key; cached on first read.
        if ((qt == null)) {
            qt = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartAxisTickMinorForegroundNormalBrushKey");
        }
        return qt;
    } }
    
    /// <summary>
    /// The key for the ChartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartBackgroundNormalBrushKey { get {
        // Cached on first read.
        if ((qu == null)) {
            qu = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartBackgroundNormalBrushKey");
        }
        return qu;
    } }
    
    /// <summary>
    /// The key for the ChartBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartBorderNormalBrushKey { get {
        if ((qv == null)) {
            qv = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartBorderNormalBrushKey");
        }
        return qv;
    } }
    
    /// <summary>
    /// The key for the ChartGridLineMajorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridLineMajorForegroundNormalBrushKey { get {
        // Major grid line key; its ID must differ from the minor one below.
        if ((qw == null)) {
            qw = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridLineMajorForegroundNormalBrushKey");
        }
        return qw;
    } }
    
    /// <summary>
    /// The key for the ChartGridLineMinorForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridLineMinorForegroundNormalBrushKey { get {
        // Minor grid line key; cached on first read.
        if ((qx == null)) {
            qx = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridLineMinorForegroundNormalBrushKey");
        }
        return qx;
    } }
    
    /// <summary>
    /// The key for the ChartGridStripeAlternateBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridStripeAlternateBackgroundNormalBrushKey { get {
        // The alternate and plain stripe keys are separate resources. Each ID must match its own
        // XAML entry.
        if ((qy == null)) {
            qy = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridStripeAlternateBackgroundNormalBrushKey");
        }
        return qy;
    } }
    
    /// <summary>
    /// The key for the ChartGridStripeBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartGridStripeBackgroundNormalBrushKey { get {
        if ((qz == null)) {
            qz = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartGridStripeBackgroundNormalBrushKey");
        }
        return qz;
    } }
    
    /// <summary>
    /// The key for the ChartLegendBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartLegendBackgroundNormalBrushKey { get {
        // Cached on first read.
        if ((ra == null)) {
            ra = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartLegendBackgroundNormalBrushKey");
        }
        return ra;
    } }
    
    /// <summary>
    /// The key for the ChartLegendBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartLegendBorderNormalBrushKey { get {
        if ((rb == null)) {
            rb = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartLegendBorderNormalBrushKey");
        }
        return rb;
    } }
    
    /// <summary>
    /// The key for the ChartMarkerBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartMarkerBorderNormalBrushKey { get {
        if ((rc == null)) {
            rc = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartMarkerBorderNormalBrushKey");
        }
        return rc;
    } }
    
    /// <summary>
    /// The key for the ChartRangeBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ChartRangeBackgroundNormalBrushKey { get {
        if ((rd == null)) {
            rd = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ChartRangeBackgroundNormalBrushKey");
        }
        return rd;
    } }
    
    /// <summary>
    /// The key for the ComboBoxUseAlternateStyleBoolean resource.
    /// </summary>
    public static ResourceKey ComboBoxUseAlternateStyleBooleanKey { get {
        // A boolean switch for combo boxes. The stored resource must be a bool.
        if ((re == null)) {
            re = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ComboBoxUseAlternateStyleBooleanKey");
        }
        return re;
    } }
    
    /// <summary>
    /// The key for the ContainerBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerBorderNormalBrushKey { get {
        // The container keys use the same pattern. Brush and thickness entries share a prefix but
        // have different IDs.
        if ((rf == null)) {
            rf = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerBorderNormalBrushKey");
        }
        return rf;
    } }
    
    /// <summary>
    /// The key for the ContainerBorderNormalThickness resource.
    /// </summary>
    public static ResourceKey ContainerBorderNormalThicknessKey { get {
        // A thickness key; the resource must be a Thickness.
        if ((rg == null)) {
            rg = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerBorderNormalThicknessKey");
        }
        return rg;
    } }
    
    /// <summary>
    /// The key for the ContainerDarkBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerDarkBackgroundNormalBrushKey { get {
        if ((rh == null)) {
            rh = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkBackgroundNormalBrushKey");
        }
        return rh;
    } }
    
    /// <summary>
    /// The key for the ContainerDarkEndBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerDarkEndBackgroundNormalBrushKey { get {
        // Start and End keys are separate resources. Each must be defined, or lookups for the
        // missing one fail quietly.
        if ((ri == null)) {
            ri = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkEndBackgroundNormalBrushKey");
        }
        return ri;
    } }
    
    /// <summary>
    /// The key for the ContainerDarkStartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerDarkStartBackgroundNormalBrushKey { get {
        // Cached on first read.
        if ((rj == null)) {
            rj = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerDarkStartBackgroundNormalBrushKey");
        }
        return rj;
    } }
    
    /// <summary>
    /// The key for the ContainerLightBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightBackgroundNormalBrushKey { get {
        if ((rk == null)) {
            rk = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightBackgroundNormalBrushKey");
        }
        return rk;
    } }
    
    /// <summary>
    /// The key for the ContainerLightBorderNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightBorderNormalBrushKey { get {
        if ((rl == null)) {
            rl = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightBorderNormalBrushKey");
        }
        return rl;
    } }
    
    /// <summary>
    /// The key for the ContainerLightEndBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightEndBackgroundNormalBrushKey { get {
        // Light End key; its ID must differ from Light Start.
        if ((rm == null)) {
            rm = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightEndBackgroundNormalBrushKey");
        }
        return rm;
    } }
    
    /// <summary>
    /// The key for the ContainerLightStartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerLightStartBackgroundNormalBrushKey { get {
        // Light Start key; cached on first read.
        if ((rn == null)) {
            rn = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerLightStartBackgroundNormalBrushKey");
        }
        return rn;
    } }
    
    /// <summary>
    /// The key for the ContainerMediumBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerMediumBackgroundNormalBrushKey { get {
        if ((ro == null)) {
            ro = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumBackgroundNormalBrushKey");
        }
        return ro;
    } }
    
    /// <summary>
    /// The key for the ContainerMediumEndBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerMediumEndBackgroundNormalBrushKey { get {
        // Medium End key; cached on first read.
        if ((rp == null)) {
            rp = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumEndBackgroundNormalBrushKey");
        }
        return rp;
    } }
    
    /// <summary>
    /// The key for the ContainerMediumStartBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ContainerMediumStartBackgroundNormalBrushKey { get {
        // Medium Start key; cached on first read.
        if ((rq == null)) {
            rq = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContainerMediumStartBackgroundNormalBrushKey");
        }
        return rq;
    } }
    
    /// <summary>
    /// The key for the ContextualTabGroupAreEffectsEnabledBoolean resource.
    /// </summary>
    public static ResourceKey ContextualTabGroupAreEffectsEnabledBooleanKey { get {
        // A boolean key for contextual tab group effects. The stored value must be a bool.
        if ((rr == null)) {
            rr = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ContextualTabGroupAreEffectsEnabledBooleanKey");
        }
        return rr;
    } }
    
    /// <summary>
    /// The key for the ControlBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ControlBackgroundNormalBrushKey { get {
        // Cached on first read.
        if ((rs == null)) {
            rs = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ControlBackgroundNormalBrushKey");
        }
        return rs;
    } }
    
    /// <summary>
    /// The key for the ControlForegroundDisabledBrush resource.
    /// </summary>
    public static ResourceKey ControlForegroundDisabledBrushKey { get {
        // Disabled and normal foreground keys are separate resources with their own IDs.
        if ((rt == null)) {
            rt = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ControlForegroundDisabledBrushKey");
        }
        return rt;
    } }
    
    /// <summary>
    /// The key for the ControlForegroundNormalBrush resource.
    /// </summary>
    public static ResourceKey ControlForegroundNormalBrushKey { get {
        if ((ru == null)) {
            ru = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ControlForegroundNormalBrushKey");
        }
        return ru;
    } }
    
    /// <summary>
    /// The key for the DockingWindowContainerBackgroundNormalBrush resource.
    /// </summary>
    public static ResourceKey DockingWindowContainerBackgroundNormalBrushKey { get {
        // Cached on first read, like every key in this class. Each property has its own backing
        // field, and no two properties may share one, or one key would answer for two resources.
        if ((rv == null)) {
            rv = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerBackgroundNormalBrushKey");
        }
        // Always non-null here, since the field was set above if it was empty.
        return rv;
    } }
}
}

namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;
    
    
    public static partial class AssetResourceKeys {
        
        /// <summary>
        /// Each property builds its key on first read and caches it in a static field, so every
        /// later read returns the same instance. A ComponentResourceKey compares equal to any other
        /// with the same type and id. If two threads both see null and each build a key, either
        /// result matches the same resource.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarBackgroundActiveBrushKey {
            get {
                if ((rw == null)) {
                    // The id string drops the "BrushKey" suffix of the property name. Resources in
                    // the theme dictionaries must use this exact id with
                    // typeof(AssetResourceKeys). Changing either the string or the type breaks
                    // every style that looks the key up.
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundActive");
                    rw = tmp;
                }
                return rw;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarBackgroundInactiveBrushKey {
            get {
                if ((rx == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundInactive");
                    rx = tmp;
                }
                return rx;
            }
        }
        
        /// <summary>
        /// This key names a CornerRadius, not a brush, so its resource must be of that type.
        /// Binding it to a Brush property fails at lookup time.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarBorderNormalCornerRadiusKey {
            get {
                if ((ry == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBorderNormalCornerRadius");
                    ry = tmp;
                }
                return ry;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarForegroundActiveBrushKey {
            get {
                if ((rz == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundActive");
                    rz = tmp;
                }
                return rz;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarForegroundInactiveBrushKey {
            get {
                if ((sa == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundInactive");
                    sa = tmp;
                }
                return sa;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey {
            get {
                if ((sb == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundActive");
                    sb = tmp;
                }
                return sb;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey {
            get {
                if ((sc == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundInactive");
                    sc = tmp;
                }
                return sc;
            }
        }
        
        /// <summary>
        /// This is the only preview key. A preview uses one background for every state, so no hover
        /// or pressed variant exists to fall back on.
        /// </summary>
        public static ResourceKey DockingWindowPreviewBackgroundNormalBrushKey {
            get {
                if ((sd == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowPreviewBackgroundNormal");
                    sd = tmp;
                }
                return sd;
            }
        }
        
        /// <summary>
        /// The Accent1 and Accent2 ids differ only by the digit. A typo here would silently point
        /// to the other accent's resource.
        /// </summary>
        public static ResourceKey DocumentTextAccent1ForegroundNormalBrushKey {
            get {
                if ((se == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent1ForegroundNormal");
                    se = tmp;
                }
                return se;
            }
        }
        
        public static ResourceKey DocumentTextAccent2ForegroundNormalBrushKey {
            get {
                if ((sf == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent2ForegroundNormal");
                    sf = tmp;
                }
                return sf;
            }
        }
        
        public static ResourceKey DocumentTextBackgroundNormalBrushKey {
            get {
                if ((sg == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextBackgroundNormal");
                    sg = tmp;
                }
                return sg;
            }
        }
        
        public static ResourceKey DocumentTextForegroundNormalBrushKey {
            get {
                if ((sh == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextForegroundNormal");
                    sh = tmp;
                }
                return sh;
            }
        }
        
        public static ResourceKey DocumentViewerBackgroundNormalBrushKey {
            get {
                if ((si == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerBackgroundNormal");
                    si = tmp;
                }
                return si;
            }
        }
        
        public static ResourceKey DocumentViewerForegroundNormalBrushKey {
            get {
                if ((sj == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerForegroundNormal");
                    sj = tmp;
                }
                return sj;
            }
        }
        
        /// <summary>
        /// The DropDown keys cover the Normal, Hover, Pressed and Disabled states. A template that
        /// switches states needs a resource for each id it references, or that state renders
        /// without the value.
        /// </summary>
        public static ResourceKey DropDownBackgroundDisabledBrushKey {
            get {
                if ((sk == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundDisabled");
                    sk = tmp;
                }
                return sk;
            }
        }
        
        public static ResourceKey DropDownBackgroundHoverBrushKey {
            get {
                if ((sl == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundHover");
                    sl = tmp;
                }
                return sl;
            }
        }
        
        public static ResourceKey DropDownBackgroundNormalBrushKey {
            get {
                if ((sm == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundNormal");
                    sm = tmp;
                }
                return sm;
            }
        }
        
        public static ResourceKey DropDownBackgroundPressedBrushKey {
            get {
                if ((sn == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundPressed");
                    sn = tmp;
                }
                return sn;
            }
        }
        
        public static ResourceKey DropDownBorderDisabledBrushKey {
            get {
                if ((so == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderDisabled");
                    so = tmp;
                }
                return so;
            }
        }
        
        public static ResourceKey DropDownBorderHoverBrushKey {
            get {
                if ((sp == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderHover");
                    sp = tmp;
                }
                return sp;
            }
        }
        
        public static ResourceKey DropDownBorderNormalBrushKey {
            get {
                if ((sq == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormal");
                    sq = tmp;
                }
                return sq;
            }
        }
        
        /// <summary>
        /// This key names a CornerRadius resource, despite sitting among the brush keys.
        /// </summary>
        public static ResourceKey DropDownBorderNormalCornerRadiusKey {
            get {
                if ((sr == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalCornerRadius");
                    sr = tmp;
                }
                return sr;
            }
        }
        
        /// <summary>
        /// This key names a Thickness for the border width, not a brush.
        /// </summary>
        public static ResourceKey DropDownBorderNormalThicknessKey {
            get {
                if ((ss == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalThickness");
                    ss = tmp;
                }
                return ss;
            }
        }
        
        public static ResourceKey DropDownBorderPressedBrushKey {
            get {
                if ((st == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderPressed");
                    st = tmp;
                }
                return st;
            }
        }
        
        /// <summary>
        /// The chrome margin is a Thickness, kept separate from the outer margin at
        /// DropDownMarginNormalThicknessKey. The two can then be tuned independently.
        /// </summary>
        public static ResourceKey DropDownChromeMarginNormalThicknessKey {
            get {
                if ((su == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownChromeMarginNormalThickness");
                    su = tmp;
                }
                return su;
            }
        }
        
        /// <summary>
        /// This key names a Style resource, so its resource must be a Style whose target type fits
        /// the element it is applied to.
        /// </summary>
        public static ResourceKey DropDownElementChromeBorderStyleKey {
            get {
                if ((sv == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownElementChromeBorderStyle");
                    sv = tmp;
                }
                return sv;
            }
        }
        
        /// <summary>
        /// The Alternate glyph brushes pair with DropDownGlyphUseAlternateGeometryBooleanKey. This
        /// pair defines only Normal and Disabled, unlike the four-state regular glyph set.
        /// </summary>
        public static ResourceKey DropDownGlyphAlternateBackgroundDisabledBrushKey {
            get {
                if ((sw == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundDisabled");
                    sw = tmp;
                }
                return sw;
            }
        }
        
        public static ResourceKey DropDownGlyphAlternateBackgroundNormalBrushKey {
            get {
                if ((sx == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundNormal");
                    sx = tmp;
                }
                return sx;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundDisabledBrushKey {
            get {
                if ((sy == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundDisabled");
                    sy = tmp;
                }
                return sy;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundHoverBrushKey {
            get {
                if ((sz == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundHover");
                    sz = tmp;
                }
                return sz;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundNormalBrushKey {
            get {
                if ((ta == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundNormal");
                    ta = tmp;
                }
                return ta;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundPressedBrushKey {
            get {
                if ((tb == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundPressed");
                    tb = tmp;
                }
                return tb;
            }
        }
        
        /// <summary>
        /// This key names a bool resource, not a brush. Templates read it to choose between the
        /// regular and alternate glyph geometry. The id keeps the "Boolean" suffix as part of the
        /// string.
        /// </summary>
        public static ResourceKey DropDownGlyphUseAlternateGeometryBooleanKey {
            get {
                if ((tc == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphUseAlternateGeometryBoolean");
                    tc = tmp;
                }
                return tc;
            }
        }
        
        /// <summary>
        /// The inner border brushes apply inside the outer DropDownBorder brushes, one for each of
        /// the same four states.
        /// </summary>
        public static ResourceKey DropDownInnerBorderDisabledBrushKey {
            get {
                if ((td == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderDisabled");
                    td = tmp;
                }
                return td;
            }
        }
        
        public static ResourceKey DropDownInnerBorderHoverBrushKey {
            get {
                if ((te == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderHover");
                    te = tmp;
                }
                return te;
            }
        }
        
        public static ResourceKey DropDownInnerBorderNormalBrushKey {
            get {
                if ((tf == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderNormal");
                    tf = tmp;
                }
                return tf;
            }
        }
        
        public static ResourceKey DropDownInnerBorderPressedBrushKey {
            get {
                if ((tg == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderPressed");
                    tg = tmp;
                }
                return tg;
            }
        }
        
        /// <summary>
        /// This key names a Thickness for the outer margin, distinct from
        /// DropDownChromeMarginNormalThicknessKey.
        /// </summary>
        public static ResourceKey DropDownMarginNormalThicknessKey {
            get {
                if ((th == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownMarginNormalThickness");
                    th = tmp;
                }
                return th;
            }
        }
        
        /// <summary>
        /// The Edit keys add a Focused state that the DropDown keys do not have. Styles for edit
        /// boxes must supply a resource for it.
        /// </summary>
        public static ResourceKey EditBackgroundDisabledBrushKey {
            get {
                if ((ti == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundDisabled");
                    ti = tmp;
                }
                return ti;
            }
        }
        
        /// <summary>
        /// Focused is looked up under its own id. It does not fall back to Hover or Normal when its
        /// resource is absent.
        /// </summary>
        public static ResourceKey EditBackgroundFocusedBrushKey {
            get {
                if ((tj == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundFocused");
                    tj = tmp;
                }
                return tj;
            }
        }
        
        public static ResourceKey EditBackgroundHoverBrushKey {
            get {
                if ((tk == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundHover");
                    tk = tmp;
                }
                return tk;
            }
        }
        
        public static ResourceKey EditBackgroundNormalBrushKey {
            get {
                if ((tl == null)) {
                    ComponentResourceKey tmp = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundNormal");
                    tl = tmp;
                }
                return tl;
            }
        }
    }
}

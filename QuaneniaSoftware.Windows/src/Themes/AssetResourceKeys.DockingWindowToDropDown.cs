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
                    rw = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundActive");
                }
                return rw;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarBackgroundInactiveBrushKey {
            get {
                if ((rx == null)) {
                    rx = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundInactive");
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
                    ry = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBorderNormalCornerRadius");
                }
                return ry;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarForegroundActiveBrushKey {
            get {
                if ((rz == null)) {
                    rz = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundActive");
                }
                return rz;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarForegroundInactiveBrushKey {
            get {
                if ((sa == null)) {
                    sa = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundInactive");
                }
                return sa;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey {
            get {
                if ((sb == null)) {
                    sb = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundActive");
                }
                return sb;
            }
        }
        
        public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey {
            get {
                if ((sc == null)) {
                    sc = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundInactive");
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
                    sd = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowPreviewBackgroundNormal");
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
                    se = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent1ForegroundNormal");
                }
                return se;
            }
        }
        
        public static ResourceKey DocumentTextAccent2ForegroundNormalBrushKey {
            get {
                if ((sf == null)) {
                    sf = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent2ForegroundNormal");
                }
                return sf;
            }
        }
        
        public static ResourceKey DocumentTextBackgroundNormalBrushKey {
            get {
                if ((sg == null)) {
                    sg = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextBackgroundNormal");
                }
                return sg;
            }
        }
        
        public static ResourceKey DocumentTextForegroundNormalBrushKey {
            get {
                if ((sh == null)) {
                    sh = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextForegroundNormal");
                }
                return sh;
            }
        }
        
        public static ResourceKey DocumentViewerBackgroundNormalBrushKey {
            get {
                if ((si == null)) {
                    si = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerBackgroundNormal");
                }
                return si;
            }
        }
        
        public static ResourceKey DocumentViewerForegroundNormalBrushKey {
            get {
                if ((sj == null)) {
                    sj = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerForegroundNormal");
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
                    sk = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundDisabled");
                }
                return sk;
            }
        }
        
        public static ResourceKey DropDownBackgroundHoverBrushKey {
            get {
                if ((sl == null)) {
                    sl = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundHover");
                }
                return sl;
            }
        }
        
        public static ResourceKey DropDownBackgroundNormalBrushKey {
            get {
                if ((sm == null)) {
                    sm = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundNormal");
                }
                return sm;
            }
        }
        
        public static ResourceKey DropDownBackgroundPressedBrushKey {
            get {
                if ((sn == null)) {
                    sn = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundPressed");
                }
                return sn;
            }
        }
        
        public static ResourceKey DropDownBorderDisabledBrushKey {
            get {
                if ((so == null)) {
                    so = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderDisabled");
                }
                return so;
            }
        }
        
        public static ResourceKey DropDownBorderHoverBrushKey {
            get {
                if ((sp == null)) {
                    sp = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderHover");
                }
                return sp;
            }
        }
        
        public static ResourceKey DropDownBorderNormalBrushKey {
            get {
                if ((sq == null)) {
                    sq = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormal");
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
                    sr = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalCornerRadius");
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
                    ss = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalThickness");
                }
                return ss;
            }
        }
        
        public static ResourceKey DropDownBorderPressedBrushKey {
            get {
                if ((st == null)) {
                    st = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderPressed");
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
                    su = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownChromeMarginNormalThickness");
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
                    sv = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownElementChromeBorderStyle");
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
                    sw = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundDisabled");
                }
                return sw;
            }
        }
        
        public static ResourceKey DropDownGlyphAlternateBackgroundNormalBrushKey {
            get {
                if ((sx == null)) {
                    sx = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundNormal");
                }
                return sx;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundDisabledBrushKey {
            get {
                if ((sy == null)) {
                    sy = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundDisabled");
                }
                return sy;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundHoverBrushKey {
            get {
                if ((sz == null)) {
                    sz = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundHover");
                }
                return sz;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundNormalBrushKey {
            get {
                if ((ta == null)) {
                    ta = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundNormal");
                }
                return ta;
            }
        }
        
        public static ResourceKey DropDownGlyphBackgroundPressedBrushKey {
            get {
                if ((tb == null)) {
                    tb = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundPressed");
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
                    tc = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphUseAlternateGeometryBoolean");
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
                    td = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderDisabled");
                }
                return td;
            }
        }
        
        public static ResourceKey DropDownInnerBorderHoverBrushKey {
            get {
                if ((te == null)) {
                    te = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderHover");
                }
                return te;
            }
        }
        
        public static ResourceKey DropDownInnerBorderNormalBrushKey {
            get {
                if ((tf == null)) {
                    tf = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderNormal");
                }
                return tf;
            }
        }
        
        public static ResourceKey DropDownInnerBorderPressedBrushKey {
            get {
                if ((tg == null)) {
                    tg = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderPressed");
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
                    th = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownMarginNormalThickness");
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
                    ti = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundDisabled");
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
                    tj = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundFocused");
                }
                return tj;
            }
        }
        
        public static ResourceKey EditBackgroundHoverBrushKey {
            get {
                if ((tk == null)) {
                    tk = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundHover");
                }
                return tk;
            }
        }
        
        public static ResourceKey EditBackgroundNormalBrushKey {
            get {
                if ((tl == null)) {
                    tl = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundNormal");
                }
                return tl;
            }
        }
    }
}

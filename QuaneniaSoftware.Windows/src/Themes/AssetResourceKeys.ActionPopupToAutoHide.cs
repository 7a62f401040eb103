/*
 * Publishes 42 WPF resource keys as static properties, each a ComponentResourceKey built from the
 * AssetResourceKeys type plus a string identical to the property's own name. Every getter follows
 * one pattern: test its static backing field for null, create and store the key on that first
 * read, then hand back the stored object. The keys hold no brushes or values themselves; a
 * resource dictionary must define an entry under an equal key, and controls or templates find the
 * value by passing the key to resource lookup. No getter depends on another, so they may be read
 * in any order.
 */
namespace QuaneniaSoftware.Windows.Themes {
    public static partial class AssetResourceKeys {
        
        /// <summary>
        /// Key for the action popup background in its Normal state. The property is typed as the
        /// abstract ResourceKey, so callers can hand it to FindResource, TryFindResource,
        /// SetResourceReference or a DynamicResource reference without depending on the concrete
        /// ComponentResourceKey type.
        /// </summary>
        public static System.Windows.ResourceKey ActionPopupBackgroundNormalBrushKey {
            get {
                // While the field is null the read enters this branch; once it holds an object,
                // later reads skip it. Example: read one builds and stores the key, read two goes
                // straight to the return.
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ActionPopupBackgroundNormalBrushKeyField == null)) {
                    // typeof(AssetResourceKeys) becomes the key's TypeInTargetAssembly, which
                    // tells WPF which assembly's theme dictionaries to search, and the string
                    // becomes its ResourceId. A dictionary entry matches this key only when both
                    // parts compare equal to the ones given here.
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ActionPopupBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ActionPopupBackgroundNormalBrushKey");
                }
                // ComponentResourceKey equality compares the type and the id, not the object
                // reference, so a key built separately with the same two parts would still find
                // the same resource; caching here just avoids building a new object on every read.
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ActionPopupBackgroundNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Border key for the action popup, Normal state. Its id differs from the background key
        /// above only in the word Border, so renaming the property without editing the string, or
        /// the reverse, makes the two accessors point at resources their names no longer describe.
        /// </summary>
        public static System.Windows.ResourceKey ActionPopupBorderNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ActionPopupBorderNormalBrushKeyField == null)) {
                    // ResourceId matching is by string equality, which is ordinal and
                    // case-sensitive: an id ending in "brushKey" instead of "BrushKey" would be a
                    // different key and would match nothing defined under the correct spelling.
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ActionPopupBorderNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ActionPopupBorderNormalBrushKey");
                }
                // Once stored, the field is returned unchanged; nothing in this getter ever resets
                // it to null.
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ActionPopupBorderNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// First of 18 ApplicationButton keys. Background, Border, Highlight and InnerBorder each
        /// come in four states, Focused, Hover, Normal and Pressed, while Foreground and Margin
        /// have only a Normal key: 4 × 4 + 2 = 18.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBackgroundFocusedBrushKey {
            get {
                // Each getter tests only its own field, so reading this focused key creates
                // nothing for its Hover, Normal or Pressed siblings; those are built on their own
                // first reads.
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundFocusedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundFocusedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBackgroundFocusedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundFocusedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Nothing in this getter knows about mouse, focus or press state; it returns the same key
        /// whatever the control is doing, and choosing between this key and its three siblings is
        /// left to whatever code performs the lookup.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBackgroundHoverBrushKey {
            get {
                // Null is the only value that triggers creation; any non-null object already in
                // the field is returned as it is, without checking its type or id.
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBackgroundHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// When this key is used through DynamicResource and no dictionary defines it, the target
        /// property keeps its default value, whereas StaticResource reports an error when the XAML
        /// loads, so the matching dictionary entry matters most for static references.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBackgroundNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBackgroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// FindResource with this key throws ResourceReferenceKeyNotFoundException when no
        /// dictionary defines it, while TryFindResource returns null, so code that reads the
        /// pressed background directly should pick the call that fits whether absence is expected.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBackgroundPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBackgroundPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBackgroundPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// The four Border keys repeat the Background states in the same order, Focused, Hover,
        /// Normal, Pressed, with only the second word of each id changed.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBorderFocusedBrushKey {
            get {
                // Trace: with the field null, a new
                // ComponentResourceKey(typeof(AssetResourceKeys),
                // "ApplicationButtonBorderFocusedBrushKey") is stored and returned; a second read
                // sees a non-null field and returns the very same reference.
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderFocusedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderFocusedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBorderFocusedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderFocusedBrushKeyField;
            }
        }
        
        /// <summary>
        /// The key carries no brush; "Brush" in the id is only text. Whatever object a dictionary
        /// stores under this key is what lookup returns, and nothing here checks that it is a
        /// Brush.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBorderHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBorderHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// The string literal, not the property name, is what WPF compares, so renaming this
        /// property changes only the C# accessor and leaves the resource it finds untouched.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBorderNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBorderNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Pressed border, last of the four border states; built and cached exactly like the
        /// Focused, Hover and Normal border keys above.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonBorderPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonBorderPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonBorderPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Foreground is the one brush set in this group with a Normal key only, so no Focused,
        /// Hover or Pressed foreground key is exposed here.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonForegroundNormalBrushKey {
            get {
                // This getter builds no object until a read finds the field null; the same holds
                // for each key in the file.
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonForegroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonForegroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonForegroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonForegroundNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// The four Highlight keys use the same state set as Background and Border, with Focused
        /// first, matching the order of the other sets.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonHighlightFocusedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightFocusedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightFocusedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonHighlightFocusedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightFocusedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Hover highlight. As with its siblings, two reads of this property return the same
        /// object, since the second read finds the field already set.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonHighlightHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonHighlightHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// Normal highlight; the id string repeats the property name exactly, which is what keeps
        /// the accessor name and the resource it finds in step.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonHighlightNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonHighlightNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Pressed highlight, closing the four Highlight keys. Lookup through this key is separate
        /// from the Pressed background and border keys, so a dictionary can define one without the
        /// others.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonHighlightPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonHighlightPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonHighlightPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// The InnerBorder set adds a fourth brush layer with the same four states; its ids differ
        /// from the Border ids only by the word Inner, so the two sets never collide as keys.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonInnerBorderFocusedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderFocusedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderFocusedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonInnerBorderFocusedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderFocusedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Hover inner border; independent of the outer Border Hover key, each with its own field
        /// and its own ComponentResourceKey.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonInnerBorderHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonInnerBorderHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// Normal inner border. Any XAML or code that references this key must use this property or
        /// an equal key built from the same type and the same id.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonInnerBorderNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonInnerBorderNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Pressed inner border, last of the 16 four-state keys in the ApplicationButton group (4
        /// sets × 4 states).
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonInnerBorderPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonInnerBorderPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonInnerBorderPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Unlike the brush keys this id ends in ThicknessKey, yet the key is built exactly the
        /// same way; the kind of value stored under it is set solely by the resource definition,
        /// not by anything in this getter.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonMarginNormalThicknessKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonMarginNormalThicknessKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonMarginNormalThicknessKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonMarginNormalThicknessKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonMarginNormalThicknessKeyField;
            }
        }
        
        /// <summary>
        /// Starts the Round variant: Background, Border, Highlight and InnerBorder each come in
        /// Hover, Normal and Pressed only, 4 × 3 = 12 keys, with no Focused state as the plain
        /// group has.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundBackgroundHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundBackgroundHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// Normal round background; its id is distinct from
        /// ApplicationButtonBackgroundNormalBrushKey, so round and plain buttons can be given
        /// different resources under separate keys.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundBackgroundNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundBackgroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Pressed round background, third and last state of the round background set.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundBackgroundPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundBackgroundPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBackgroundPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Round border keys mirror the round background states, Hover, Normal, Pressed, in the
        /// same order.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundBorderHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundBorderHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// Normal round border; read independently of the round background keys, each getter
        /// building only its own key.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundBorderNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundBorderNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Pressed round border; its field is separate from that of
        /// ApplicationButtonBorderPressedBrushKey, so caching one does not create the other.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundBorderPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundBorderPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundBorderPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Round highlight keys follow, again with three states only.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundHighlightHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundHighlightHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// Normal round highlight; same lazy creation as every getter here, so the first read
        /// builds the key and later reads return the stored one.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundHighlightNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundHighlightNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Pressed round highlight. It resolves separately from the plain Pressed highlight even
        /// within one dictionary, because the two ids differ by the word Round.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundHighlightPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundHighlightPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundHighlightPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Round inner border set: Hover, Normal and Pressed, the last three of the 12 Round keys.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundInnerBorderHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundInnerBorderHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderHoverBrushKeyField;
            }
        }
        
        /// <summary>
        /// Equality with a key built elsewhere needs the same TypeInTargetAssembly,
        /// typeof(AssetResourceKeys), not just the same string.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundInnerBorderNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundInnerBorderNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Pressed round inner border, closing the Round group.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationButtonRoundInnerBorderPressedBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderPressedBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderPressedBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationButtonRoundInnerBorderPressedBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationButtonRoundInnerBorderPressedBrushKeyField;
            }
        }
        
        /// <summary>
        /// Four ApplicationMenu keys follow, all in the Normal state only: background, border,
        /// footer background and header background.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationMenuBackgroundNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuBackgroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationMenuBackgroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuBackgroundNormalBrushKeyField;
            }
        }
        
        public static System.Windows.ResourceKey ApplicationMenuBorderNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuBorderNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuBorderNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationMenuBorderNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuBorderNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Footer and header backgrounds get their own ids, so they can be styled apart from the
        /// menu's main background under separate keys.
        /// </summary>
        public static System.Windows.ResourceKey ApplicationMenuFooterBackgroundNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuFooterBackgroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuFooterBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationMenuFooterBackgroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuFooterBackgroundNormalBrushKeyField;
            }
        }
        
        public static System.Windows.ResourceKey ApplicationMenuHeaderBackgroundNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuHeaderBackgroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuHeaderBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "ApplicationMenuHeaderBackgroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.ApplicationMenuHeaderBackgroundNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Six AutoHide keys close the file: one tab control background, Hover and Normal
        /// background and border keys for the tab item, and one CornerRadius key, 1 + 2 + 2 + 1 =
        /// 6.
        /// </summary>
        public static System.Windows.ResourceKey AutoHideTabControlBackgroundNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabControlBackgroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabControlBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "AutoHideTabControlBackgroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabControlBackgroundNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Tab item keys cover Hover and Normal only; no Pressed or Focused variant is defined in
        /// this file.
        /// </summary>
        public static System.Windows.ResourceKey AutoHideTabItemBackgroundHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBackgroundHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBackgroundHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "AutoHideTabItemBackgroundHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBackgroundHoverBrushKeyField;
            }
        }
        
        public static System.Windows.ResourceKey AutoHideTabItemBackgroundNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBackgroundNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBackgroundNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "AutoHideTabItemBackgroundNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBackgroundNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Border keys for the tab item mirror its two background states, Hover then Normal.
        /// </summary>
        public static System.Windows.ResourceKey AutoHideTabItemBorderHoverBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderHoverBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderHoverBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "AutoHideTabItemBorderHoverBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderHoverBrushKeyField;
            }
        }
        
        public static System.Windows.ResourceKey AutoHideTabItemBorderNormalBrushKey {
            get {
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderNormalBrushKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderNormalBrushKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "AutoHideTabItemBorderNormalBrushKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderNormalBrushKeyField;
            }
        }
        
        /// <summary>
        /// Last key here and the only id ending in CornerRadiusKey; the getter behaves identically
        /// to the brush and thickness ones, so the value type again comes only from the resource
        /// definition.
        /// </summary>
        public static System.Windows.ResourceKey AutoHideTabItemBorderNormalCornerRadiusKey {
            get {
                // Trace for this last getter: a null field leads to a new key with id
                // "AutoHideTabItemBorderNormalCornerRadiusKey" being stored; a non-null field
                // skips straight to the return below.
                if ((QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderNormalCornerRadiusKeyField == null)) {
                    QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderNormalCornerRadiusKeyField = new System.Windows.ComponentResourceKey(typeof(QuaneniaSoftware.Windows.Themes.AssetResourceKeys), "AutoHideTabItemBorderNormalCornerRadiusKey");
                }
                return QuaneniaSoftware.Windows.Themes.AssetResourceKeys.AutoHideTabItemBorderNormalCornerRadiusKeyField;
            }
        }
    }
}

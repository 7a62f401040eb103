/*
 * Exposes the strings of the embedded resource table
 * QuaneniaSoftware.Products.Text.Addons.Xml.Resources through static read-only properties. Every
 * string property goes through the lazily created ResourceManager and passes the shared Culture
 * value, so one assignment to Culture changes the language of all later lookups in this class. The
 * strings form two groups: parse error messages, and entries whose names start with Terminal and
 * end with ErrorAlias. Each is fetched by a key identical to its property name. XmlStrings returns
 * this same ResourceManager from its override, so both classes read one resource table.
 */
namespace QuaneniaSoftware.Products.Text.Addons.Xml {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Security.Permissions;

    /// <summary>
    /// DebuggerNonUserCode lets the debugger step over these one-line lookups instead of stopping
    /// inside them.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resources {
        /// <summary>
        /// Cached manager, null until the first read of ResourceManager; after that every property
        /// reuses it instead of building a new one.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Culture handed to every lookup; it starts as null, in which case
        /// ResourceManager.GetString uses the current thread's UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Internal so that code outside the assembly cannot create instances; every member is
        /// static, so no instance is needed to read the strings.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        /// Advanced browsability hides the property from default IntelliSense listings but leaves
        /// it public, which XmlStrings relies on when it returns this manager.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                ResourceManager resourceMan = Resources.resourceMan;
                // Only the first read builds the manager; later reads find the cached field set
                // and go straight to the return.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the logical name of the embedded resources in this
                    // assembly; with a mismatch, lookups throw MissingManifestResourceException
                    // instead of returning text.
                    ResourceManager manager2 = new ResourceManager("QuaneniaSoftware.Products.Text.Addons.Xml.Resources", typeof(Resources).Assembly);
                    Resources.resourceMan = manager2;
                    resourceMan = manager2;
                }
                // Returns the static field, which at this point was set either by an earlier read
                // or by the assignment just above.
                return Resources.resourceMan;
            }
        }

        /// <summary>
        /// Static, so setting it changes the culture for every string property in this class at
        /// once, not for one caller.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return Resources.resourceCulture;
            }
            set
            {
                // The value is stored as given, with no checks; null restores the fallback to the
                // current UI culture on the next lookup.
                Resources.resourceCulture = value;
            }
        }

        /// <summary>
        /// Each string property does a fresh lookup on every read rather than caching the text, so
        /// a change to Culture shows up on the next read; a key with no entry in any culture yields
        /// null rather than an exception.
        /// </summary>
        public static string ParseErrorExpectingEndTag
        {
            get
            {
                // The key literal must stay identical to the entry name in the resource file;
                // renaming the property alone leaves the lookup intact, but editing the literal
                // breaks it.
                return Resources.ResourceManager.GetString("ParseErrorExpectingEndTag", Resources.resourceCulture);
            }
        }

        public static string ParseErrorMultipleRootElements
        {
            get
            {
                return Resources.ResourceManager.GetString("ParseErrorMultipleRootElements", Resources.resourceCulture);
            }
        }

        public static string ParseErrorNoRootElement
        {
            get
            {
                return Resources.ResourceManager.GetString("ParseErrorNoRootElement", Resources.resourceCulture);
            }
        }

        public static string ParseErrorNotExpectingEndTag
        {
            get
            {
                return Resources.ResourceManager.GetString("ParseErrorNotExpectingEndTag", Resources.resourceCulture);
            }
        }

        public static string ParseErrorTagNotClosed
        {
            get
            {
                return Resources.ResourceManager.GetString("ParseErrorTagNotClosed", Resources.resourceCulture);
            }
        }

        /// <summary>
        /// The Terminal…ErrorAlias properties start here and run to the end of the class, each
        /// keyed by its own name like the parse error strings above.
        /// </summary>
        public static string TerminalCDataEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalCDataEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalCDataStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalCDataStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalCDataTextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalCDataTextErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalCommentEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalCommentEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalCommentStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalCommentStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalCommentTextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalCommentTextErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalDeclarationEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDeclarationEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalDeclarationStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDeclarationStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalDeclarationTextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDeclarationTextErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalDocTypeDeclarationEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDocTypeDeclarationEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        /// <summary>
        /// Lookups are case-sensitive under the manager's default settings, so a long mixed-case
        /// key like this one must match the resource entry letter for letter.
        /// </summary>
        public static string TerminalDocTypeDeclarationInternalSubsetEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDocTypeDeclarationInternalSubsetEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalDocTypeDeclarationInternalSubsetStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDocTypeDeclarationInternalSubsetStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalDocTypeDeclarationInternalSubsetTextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDocTypeDeclarationInternalSubsetTextErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalDocTypeDeclarationStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalDocTypeDeclarationStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        /// <summary>
        /// End tag entries come in three parts, start delimiter, text and end delimiter, each read
        /// through its own key rather than derived from one another.
        /// </summary>
        public static string TerminalEndTagEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalEndTagEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalEndTagStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalEndTagStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalEndTagTextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalEndTagTextErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalPIEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalPIEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalPIStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalPIStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalPITextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalPITextErrorAlias", Resources.resourceCulture);
            }
        }

        /// <summary>
        /// The start tag group has entries for both the attribute name and the three parts of an
        /// attribute value, plus the tag's own delimiters, name and text.
        /// </summary>
        public static string TerminalStartTagAttributeNameErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagAttributeNameErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalStartTagAttributeValueEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagAttributeValueEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalStartTagAttributeValueStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagAttributeValueStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalStartTagAttributeValueTextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagAttributeValueTextErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalStartTagEndDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagEndDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalStartTagNameErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagNameErrorAlias", Resources.resourceCulture);
            }
        }

        public static string TerminalStartTagStartDelimiterErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagStartDelimiterErrorAlias", Resources.resourceCulture);
            }
        }

        /// <summary>
        /// Last entry; a new string needs both a resource entry and a property of this same shape,
        /// with the key literal equal to the entry name.
        /// </summary>
        public static string TerminalStartTagTextErrorAlias
        {
            get
            {
                return Resources.ResourceManager.GetString("TerminalStartTagTextErrorAlias", Resources.resourceCulture);
            }
        }
    }
}

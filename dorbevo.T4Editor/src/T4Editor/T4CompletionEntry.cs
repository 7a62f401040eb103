/*
 * Builds one static table of directive completion entries the first time the type is used, and
 * hands every view the same instances. Each entry is found by its resolved key string and carries
 * display and insertion text, a description, an image key, a help link and a flag for entries
 * whose key, Name and CompletionText differ. All values come from the collection initializer in
 * the type initializer, and the setters shown are private. A failing string lookup or a duplicate
 * key therefore surfaces as a TypeInitializationException on first access rather than as an error
 * in one editor.
 */
namespace T4Editor
{
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
    using System.Collections.Generic;
    using System.ComponentModel;

    internal partial class T4CompletionEntry
    {
        /// <summary>
        /// Directive list keyed by resolved string. Entries without IsCustom use the same string as
        /// key, Name and CompletionText. Entries with IsCustom use three different strings for
        /// these. Keys must be unique: a duplicate throws ArgumentException while the type
        /// initializer runs, which leaves the whole type unusable. The field is static and shared
        /// by every view, so changes made at runtime affect all editors.
        /// </summary>
        internal static Dictionary<string, T4CompletionEntry> Entries = new Dictionary<string, T4CompletionEntry> 
        {
            { 
                Support.StringResolver.ResolveString(4694), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(4694),
                        CompletionText=Support.StringResolver.ResolveString(4694),
                        Description=Support.StringResolver.ResolveString(16130),
                        CommonImageKey = CommonImage.ClassLibrary,
                        HelpLink=Support.StringResolver.ResolveString(16328)
                            }
            },
            { 
                Support.StringResolver.ResolveString(4732), 
                new T4CompletionEntry 
                {
                    Name = Support.StringResolver.ResolveString(7652),
                        CompletionText=Support.StringResolver.ResolveString(16401),
                        Description=Support.StringResolver.ResolveString(16478),
                        CommonImageKey = CommonImage.ClassLibrary,
                        HelpLink=Support.StringResolver.ResolveString(16676),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(5202), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(5202),
                        CompletionText=Support.StringResolver.ResolveString(5202),
                        Description=Support.StringResolver.ResolveString(16826),
                        CommonImageKey = CommonImage.Document,
                        HelpLink=Support.StringResolver.ResolveString(17020)
                            } 
            },
            { 
                Support.StringResolver.ResolveString(6841), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(6841),
                        CompletionText=Support.StringResolver.ResolveString(6841),
                        Description=Support.StringResolver.ResolveString(17093),
                        CommonImageKey = CommonImage.Control,
                        HelpLink=Support.StringResolver.ResolveString(17231)
                            } 
            },
            { 
                Support.StringResolver.ResolveString(17304), 
                new T4CompletionEntry
                {
                    Name = Support.StringResolver.ResolveString(7698),
                        CompletionText=Support.StringResolver.ResolveString(17341),
                        Description=Support.StringResolver.ResolveString(17418),
                        CommonImageKey = CommonImage.Control,
                        HelpLink=Support.StringResolver.ResolveString(17527),
                        IsCustom = true
                            }
            },
            { 
                Support.StringResolver.ResolveString(17673), 
                new T4CompletionEntry
                {
                    Name = Support.StringResolver.ResolveString(7735),
                        CompletionText=Support.StringResolver.ResolveString(17702),
                        Description=Support.StringResolver.ResolveString(17771),
                        CommonImageKey = CommonImage.Function,
                        HelpLink=Support.StringResolver.ResolveString(17864),
                        IsCustom = true
                            }
            },
            { 
                Support.StringResolver.ResolveString(18002), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(18019),
                        CompletionText=Support.StringResolver.ResolveString(18036),
                        Description=Support.StringResolver.ResolveString(18093),
                        CommonImageKey = CommonImage.Namespace,
                        HelpLink=Support.StringResolver.ResolveString(18307),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(7689), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(7689),
                        CompletionText=Support.StringResolver.ResolveString(7689),
                        Description=Support.StringResolver.ResolveString(18437),
                        CommonImageKey = CommonImage.Property,
                        HelpLink=Support.StringResolver.ResolveString(18530)
                            } 
            },
            { 
                Support.StringResolver.ResolveString(5966), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(5966),
                        CompletionText=Support.StringResolver.ResolveString(5966),
                        Description=Support.StringResolver.ResolveString(18603),
                        CommonImageKey = CommonImage.Value,
                        HelpLink=Support.StringResolver.ResolveString(18753)
                            } 
            },
            { 
                Support.StringResolver.ResolveString(18826), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(18859),
                        CompletionText=Support.StringResolver.ResolveString(18892),
                        Description=Support.StringResolver.ResolveString(19070),
                        CommonImageKey = CommonImage.Property,
                        HelpLink=Support.StringResolver.ResolveString(19147),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(19289), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(19318),
                        CompletionText=Support.StringResolver.ResolveString(19347),
                        Description=Support.StringResolver.ResolveString(19517),
                        CommonImageKey = CommonImage.Property,
                        HelpLink=Support.StringResolver.ResolveString(19590),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(19728), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(19761),
                        CompletionText=Support.StringResolver.ResolveString(19794),
                        Description=Support.StringResolver.ResolveString(19980),
                        CommonImageKey = CommonImage.Property,
                        HelpLink=Support.StringResolver.ResolveString(20061),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(20207), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(20252),
                        CompletionText=Support.StringResolver.ResolveString(20297),
                        Description=Support.StringResolver.ResolveString(20511),
                        CommonImageKey = CommonImage.Property,
                        HelpLink=Support.StringResolver.ResolveString(20608),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(20762), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(20791),
                        CompletionText=Support.StringResolver.ResolveString(20820),
                        Description=Support.StringResolver.ResolveString(20990),
                        CommonImageKey = CommonImage.Property,
                        HelpLink=Support.StringResolver.ResolveString(21063),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(21201), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(21234),
                        CompletionText=Support.StringResolver.ResolveString(21267),
                        Description=Support.StringResolver.ResolveString(21445),
                        CommonImageKey = CommonImage.Property,
                        HelpLink=Support.StringResolver.ResolveString(21522),
                        IsCustom = true
                            } 
            },
            { 
                Support.StringResolver.ResolveString(5305), 
                new T4CompletionEntry
                {
                    Name=Support.StringResolver.ResolveString(5305),
                        CompletionText=Support.StringResolver.ResolveString(5305),
                        Description=Support.StringResolver.ResolveString(21664),
                        CommonImageKey = CommonImage.Function,
                        HelpLink=Support.StringResolver.ResolveString(21866)
                            }
            }
        };

        /// <summary>
        /// Every value is set only in the initializer above, because the setters are private.
        /// </summary>
        internal string Name { get; private set; }

        /// <summary>
        /// Every entry takes its description from its own string number, not from the number used
        /// for its key or Name. Changing one description therefore never renames the directive or
        /// the key used to look it up.
        /// </summary>
        internal string Description { get; private set; }

        /// <summary>
        /// Picks the CommonImage shown beside the entry. The table uses seven values, and seven
        /// entries share Property, so the image alone cannot identify an entry; only the dictionary
        /// key can.
        /// </summary>
        internal CommonImage CommonImageKey { get; private set; }

        /// <summary>
        /// True only for the entries whose key, Name and CompletionText differ.
        /// </summary>
        internal bool IsCustom { get; private set; }
    }
}

namespace QuaneniaSoftware.Windows.Themes
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows.Markup;

    [GeneratedCode("Quanenia Theme Manager", "1.0.0.0")]
    public static class TintGroupSets
    {
        private static string[] allTintGroups;
        private static string[] applicationMenuTintGroups;
        private static string[] defaultTintGroups;
        private static string[] hyperlinkTintGroups;
        private static string[] stateTintGroups;

        /// <summary>
        /// Returns a reference to an array that contains the names of all tint groups.
        /// </summary>
        public static string[] All =>
            allTintGroups ?? (allTintGroups = new string[] {
                Internal.StringTable.GetString(74511), Internal.StringTable.GetString(72410), Internal.StringTable.GetString(72427), Internal.StringTable.GetString(72452),
                Internal.StringTable.GetString(72485), Internal.StringTable.GetString(72522), Internal.StringTable.GetString(72543), Internal.StringTable.GetString(72568),
                Internal.StringTable.GetString(72589), Internal.StringTable.GetString(72610), Internal.StringTable.GetString(72643), Internal.StringTable.GetString(72672),
                Internal.StringTable.GetString(72697), Internal.StringTable.GetString(72706), Internal.StringTable.GetString(72723), Internal.StringTable.GetString(72740),
                Internal.StringTable.GetString(72749), Internal.StringTable.GetString(72766), Internal.StringTable.GetString(72775), Internal.StringTable.GetString(72788),
                Internal.StringTable.GetString(72801), Internal.StringTable.GetString(72834), Internal.StringTable.GetString(72875), Internal.StringTable.GetString(72904),
                Internal.StringTable.GetString(72925), Internal.StringTable.GetString(72938), Internal.StringTable.GetString(72959), Internal.StringTable.GetString(72968),
                Internal.StringTable.GetString(72989), Internal.StringTable.GetString(73002), Internal.StringTable.GetString(73023), Internal.StringTable.GetString(73052),
                Internal.StringTable.GetString(73069), Internal.StringTable.GetString(73082), Internal.StringTable.GetString(73095), Internal.StringTable.GetString(73108),
                Internal.StringTable.GetString(73117), Internal.StringTable.GetString(73142), Internal.StringTable.GetString(73171), Internal.StringTable.GetString(73184),
                Internal.StringTable.GetString(73205), Internal.StringTable.GetString(73226), Internal.StringTable.GetString(73251), Internal.StringTable.GetString(73260),
                Internal.StringTable.GetString(73273), Internal.StringTable.GetString(73286), Internal.StringTable.GetString(73307), Internal.StringTable.GetString(73336),
                Internal.StringTable.GetString(73365), Internal.StringTable.GetString(73402), Internal.StringTable.GetString(73411), Internal.StringTable.GetString(73436),
                Internal.StringTable.GetString(73469), Internal.StringTable.GetString(73486), Internal.StringTable.GetString(73503), Internal.StringTable.GetString(73528),
                Internal.StringTable.GetString(1845), Internal.StringTable.GetString(73549), Internal.StringTable.GetString(73570), Internal.StringTable.GetString(73595),
                Internal.StringTable.GetString(73616), Internal.StringTable.GetString(73641), Internal.StringTable.GetString(73666), Internal.StringTable.GetString(73679),
                Internal.StringTable.GetString(73700), Internal.StringTable.GetString(73721), Internal.StringTable.GetString(73734), Internal.StringTable.GetString(73743),
                Internal.StringTable.GetString(73764), Internal.StringTable.GetString(73781), Internal.StringTable.GetString(73806), Internal.StringTable.GetString(73823),
                Internal.StringTable.GetString(73840), Internal.StringTable.GetString(73853), Internal.StringTable.GetString(73882), Internal.StringTable.GetString(73911),
                Internal.StringTable.GetString(73952), Internal.StringTable.GetString(73997), Internal.StringTable.GetString(74034), Internal.StringTable.GetString(74075),
                Internal.StringTable.GetString(74092), Internal.StringTable.GetString(74105), Internal.StringTable.GetString(74122), Internal.StringTable.GetString(74131),
                Internal.StringTable.GetString(74144), Internal.StringTable.GetString(74165), Internal.StringTable.GetString(74190), Internal.StringTable.GetString(74207),
                Internal.StringTable.GetString(74228), Internal.StringTable.GetString(74241), Internal.StringTable.GetString(74278), Internal.StringTable.GetString(74287),
                Internal.StringTable.GetString(74308), Internal.StringTable.GetString(74337), Internal.StringTable.GetString(74378), Internal.StringTable.GetString(74391),
                Internal.StringTable.GetString(74416), Internal.StringTable.GetString(74449), Internal.StringTable.GetString(74482) });
        /// <summary>
        /// Returns a reference to an array that contains the names of all tint groups that are part of the ApplicationMenu specification set.
        /// </summary>
        public static string[] ApplicationMenu =>
            applicationMenuTintGroups != null ? applicationMenuTintGroups : (applicationMenuTintGroups = new string[] {
                Internal.StringTable.GetString(72427), Internal.StringTable.GetString(72452), Internal.StringTable.GetString(72485),
                Internal.StringTable.GetString(72610), Internal.StringTable.GetString(72643), Internal.StringTable.GetString(72672) });
        /// <summary>
        /// Returns a reference to an array that contains the names of all tint groups that are part of the Default specification set.
        /// </summary>
        public static string[] Default =>
            defaultTintGroups != null ? defaultTintGroups : (defaultTintGroups = new string[] {
                Internal.StringTable.GetString(74511), Internal.StringTable.GetString(72410), Internal.StringTable.GetString(72522), Internal.StringTable.GetString(72543),
                Internal.StringTable.GetString(72568), Internal.StringTable.GetString(72589), Internal.StringTable.GetString(72697), Internal.StringTable.GetString(72706),
                Internal.StringTable.GetString(72740), Internal.StringTable.GetString(72766), Internal.StringTable.GetString(72775), Internal.StringTable.GetString(72788),
                Internal.StringTable.GetString(72801), Internal.StringTable.GetString(72834), Internal.StringTable.GetString(72875), Internal.StringTable.GetString(72904),
                Internal.StringTable.GetString(72925), Internal.StringTable.GetString(72959), Internal.StringTable.GetString(72968), Internal.StringTable.GetString(72989),
                Internal.StringTable.GetString(73023), Internal.StringTable.GetString(73052), Internal.StringTable.GetString(73069), Internal.StringTable.GetString(73082),
                Internal.StringTable.GetString(73108), Internal.StringTable.GetString(73117), Internal.StringTable.GetString(73171), Internal.StringTable.GetString(73205),
                Internal.StringTable.GetString(73251), Internal.StringTable.GetString(73260), Internal.StringTable.GetString(73273), Internal.StringTable.GetString(73307),
                Internal.StringTable.GetString(73336), Internal.StringTable.GetString(73365), Internal.StringTable.GetString(73402), Internal.StringTable.GetString(73411),
                Internal.StringTable.GetString(73469), Internal.StringTable.GetString(73486), Internal.StringTable.GetString(73528), Internal.StringTable.GetString(1845),
                Internal.StringTable.GetString(73549), Internal.StringTable.GetString(73570), Internal.StringTable.GetString(73595), Internal.StringTable.GetString(73641),
                Internal.StringTable.GetString(73666), Internal.StringTable.GetString(73679), Internal.StringTable.GetString(73700), Internal.StringTable.GetString(73721),
                Internal.StringTable.GetString(73734), Internal.StringTable.GetString(73743), Internal.StringTable.GetString(73764), Internal.StringTable.GetString(73806),
                Internal.StringTable.GetString(73823), Internal.StringTable.GetString(73840), Internal.StringTable.GetString(73853), Internal.StringTable.GetString(73882),
                Internal.StringTable.GetString(73911), Internal.StringTable.GetString(73997), Internal.StringTable.GetString(74075), Internal.StringTable.GetString(74092),
                Internal.StringTable.GetString(74122), Internal.StringTable.GetString(74131), Internal.StringTable.GetString(74144), Internal.StringTable.GetString(74190),
                Internal.StringTable.GetString(74207), Internal.StringTable.GetString(74228), Internal.StringTable.GetString(74241), Internal.StringTable.GetString(74278),
                Internal.StringTable.GetString(74287), Internal.StringTable.GetString(74308), Internal.StringTable.GetString(74337), Internal.StringTable.GetString(74378),
                Internal.StringTable.GetString(74391), Internal.StringTable.GetString(74416), Internal.StringTable.GetString(74449), Internal.StringTable.GetString(74482) });
        /// <summary>
        /// Returns a reference to an array containing the names of all tint groups that are part of the Hyperlink specification set.
        /// </summary>
        public static string[] Hyperlink =>
            hyperlinkTintGroups ?? (hyperlinkTintGroups = new string[] { Internal.StringTable.GetString(73095) });
        /// <summary>
        /// Returns a reference to an array that contains the names of all tint groups that are part of the State specification set.
        /// </summary>
        public static string[] State =>
            stateTintGroups != null ? stateTintGroups : (stateTintGroups = new string[] {
                Internal.StringTable.GetString(72723), Internal.StringTable.GetString(72749), Internal.StringTable.GetString(72938), Internal.StringTable.GetString(73002),
                Internal.StringTable.GetString(73142), Internal.StringTable.GetString(73184), Internal.StringTable.GetString(73226), Internal.StringTable.GetString(73286),
                Internal.StringTable.GetString(73436), Internal.StringTable.GetString(73503), Internal.StringTable.GetString(73616), Internal.StringTable.GetString(73781),
                Internal.StringTable.GetString(73952), Internal.StringTable.GetString(74034), Internal.StringTable.GetString(74105), Internal.StringTable.GetString(74165) });
    }
}

/*
 * Maps diagnostic keys to message strings held in the resource table, and classifies numeric codes
 * as keyword or punctuation codes. GetMessage builds a 17-entry key-to-slot dictionary on first
 * use and stores it in the shared static Tables.TokenIndexTables.keywordIndexA, so later calls
 * reuse it. A switch then turns each slot into a resource string. The two formatting helpers
 * return their input unchanged, and the two code predicates are plain range and set tests.
 */
using System.Collections.Generic;

namespace Diagnostics
{
    internal static class DiagnosticMessages
    {
        /// <summary>
        /// Returns null for a null key or for a key not in the table, so callers must handle a
        /// missing message.
        /// </summary>
        public static string GetMessage(string key) {
            if (key == null) {
                return null;
            }
            // The table is built only while the shared field is still null and is never rebuilt
            // afterwards, so every later call goes straight to the lookup.
            if (Tables.TokenIndexTables.keywordIndexA == null) {
                // The capacity of 17 matches the seventeen keys added below. Dictionary.Add throws
                // if two of these resource strings are equal, so the key strings must all be
                // distinct.
                Dictionary<string, int> index = new Dictionary<string, int>(17);
                index.Add(Resources2.ResourceStrings.GetStringAt(4590), 0);
                index.Add(Resources2.ResourceStrings.GetStringAt(4599), 1);
                index.Add(Resources2.ResourceStrings.GetStringAt(4608), 2);
                index.Add(Resources2.ResourceStrings.GetStringAt(4617), 3);
                index.Add(Resources2.ResourceStrings.GetStringAt(4630), 4);
                index.Add(Resources2.ResourceStrings.GetStringAt(4639), 5);
                index.Add(Resources2.ResourceStrings.GetStringAt(4652), 6);
                index.Add(Resources2.ResourceStrings.GetStringAt(4661), 7);
                index.Add(Resources2.ResourceStrings.GetStringAt(4666), 8);
                index.Add(Resources2.ResourceStrings.GetStringAt(4675), 9);
                index.Add(Resources2.ResourceStrings.GetStringAt(4684), 10);
                index.Add(Resources2.ResourceStrings.GetStringAt(4693), 11);
                index.Add(Resources2.ResourceStrings.GetStringAt(4702), 12);
                index.Add(Resources2.ResourceStrings.GetStringAt(4711), 13);
                index.Add(Resources2.ResourceStrings.GetStringAt(4720), 14);
                index.Add(Resources2.ResourceStrings.GetStringAt(4729), 15);
                index.Add(Resources2.ResourceStrings.GetStringAt(4738), 16);
                // The field is assigned only after every entry has been added, so a finished table
                // replaces the null.
                Tables.TokenIndexTables.keywordIndexA = index;
            }
            int entry;
            // The slot number stored with the key selects the message. For example, a key stored
            // at slot 1 returns the resource string at 4768.
            if (Tables.TokenIndexTables.keywordIndexA.TryGetValue(key, out entry)) {
                switch (entry) {
                case 0:
                    return Resources2.ResourceStrings.GetStringAt(4747);
                case 1:
                    return Resources2.ResourceStrings.GetStringAt(4768);
                case 2:
                    return Resources2.ResourceStrings.GetStringAt(4785);
                case 3:
                    return Resources2.ResourceStrings.GetStringAt(4802);
                case 4:
                    return Resources2.ResourceStrings.GetStringAt(4823);
                case 5:
                    return Resources2.ResourceStrings.GetStringAt(4844);
                case 6:
                    return Resources2.ResourceStrings.GetStringAt(4865);
                case 7:
                    return Resources2.ResourceStrings.GetStringAt(4882);
                case 8:
                    return Resources2.ResourceStrings.GetStringAt(4899);
                case 9:
                    // Slot 9 shares its message with slot 5, since both read entry 4844.
                    return Resources2.ResourceStrings.GetStringAt(4844);
                case 10:
                    return Resources2.ResourceStrings.GetStringAt(4916);
                case 11:
                    return Resources2.ResourceStrings.GetStringAt(4933);
                case 12:
                    return Resources2.ResourceStrings.GetStringAt(4954);
                case 13:
                    return Resources2.ResourceStrings.GetStringAt(4975);
                case 14:
                    return Resources2.ResourceStrings.GetStringAt(4996);
                case 15:
                    return Resources2.ResourceStrings.GetStringAt(5017);
                case 16:
                    return Resources2.ResourceStrings.GetStringAt(5038);
                }
            }
            // Reached when the key is not in the table.
            return null;
        }

        /// <summary>
        /// Returns the name unchanged, null included.
        /// </summary>
        public static string FormatName(string name) {
            return name;
        }

        public static string FormatValue(string value) {
            return value;
        }

        public static bool IsKeywordCode(int code) {
            // This is an inclusive range of six codes: 10020 through 10025 pass, while 10019 and
            // 10026 fail.
            return code >= 10020 && code <= 10025;
        }

        public static bool IsPunctuationCode(int code) {
            // Only the seventeen listed codes count. Neighbours such as 10031 fall through to
            // default and return false.
            switch (code) {
            case 10030:
            case 10032:
            case 10035:
            case 10040:
            case 10044:
            case 10045:
            case 10054:
            case 10061:
            case 10066:
            case 10070:
            case 10081:
            case 10083:
            case 10087:
            case 10095:
            case 10096:
            case 10099:
            case 10102:
                return true;
            default:
                return false;
            }
        }
    }
}

/*
 * Configures a resolver over a project assembly with fixed capability flags, case-insensitive
 * names and "New" as the instance constructor name. Two overrides map literal text to a system
 * type. FindSystemType reads integer literals with an optional &H or &O prefix and a type suffix.
 * FindTypeByAlias picks float, decimal or double from the last character. Both return null for
 * null or empty text.
 */
namespace Resolution
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using ResolverResults;

    internal class ProjectAssemblyResolver : DotNetResolverBase
    {
        public ProjectAssemblyResolver(IProjectAssembly projectAssembly) : base(projectAssembly)
        {
        }

        public override bool CanResolveImplicitQueryExpressionProjections
        {
            get
            {
                return true;
            }
        }

        public override bool CanResolveImportedTypes
        {
            get
            {
                return true;
            }
        }

        public override bool IsCaseSensitive
        {
            get
            {
                return false;
            }
        }

        public override bool CanResolveDefaultPropertyNames
        {
            get
            {
                return true;
            }
        }

        public override bool CanResolveImportedChildNamespaces
        {
            get
            {
                return true;
            }
        }

        public override bool CanResolveStandardModules
        {
            get
            {
                return true;
            }
        }

        public override bool CanResolveTypeParametersBeforeNestedTypes
        {
            get
            {
                return false;
            }
        }

        public override bool CanUseQualifiedNameAliases
        {
            get
            {
                return false;
            }
        }

        public override string InstanceConstructorName
        {
            get
            {
                return "New";
            }
        }

        /// <summary>
        /// Returns the integer type the literal text implies, or null when no digits remain or they
        /// cannot be parsed in the radix.
        /// </summary>
        protected override System.Type FindSystemType(string p0)
        {
            if (string.IsNullOrEmpty(p0))
                return null;
            // Upper-casing lets "&h1f" and "&H1F" read alike.
            string text = p0.ToUpperInvariant();
            int radix = text.StartsWith("&H") ? 16 : (text.StartsWith("&O") ? 8 : 10);
            if (radix != 10)
                text = text.Substring(2);
            // The trimmed-off tail, e.g. "US" from "10US", picks the type directly below.
            string digits = text.TrimEnd('S', 'I', 'L', 'U', '%', '&');
            switch (text.Substring(digits.Length))
            {
                case "S":
                    return typeof(short);
                case "US":
                    return typeof(ushort);
                case "I":
                case "%":
                    return typeof(int);
                case "UI":
                    return typeof(uint);
                case "L":
                case "&":
                    return typeof(long);
                case "UL":
                    return typeof(ulong);
            }
            // Reached only with no recognised suffix, so text such as "&H" alone returns null.
            if (digits.Length == 0)
                return null;
            try
            {
                ulong value = System.Convert.ToUInt64(digits, radix);
                // With no suffix, hex or octal values up to uint.MaxValue still give int:
                // "&HFFFFFFFF" (4294967295) gives int, but decimal "3000000000" gives long.
                return ((value <= int.MaxValue) || ((radix != 10) && (value <= uint.MaxValue))) ? typeof(int) : typeof(long);
            }
            catch (System.FormatException)
            {
                // Digits invalid for the radix, such as '9' in an octal literal, give null.
                return null;
            }
            catch (System.OverflowException)
            {
                return null;
            }
        }

        /// <summary>
        /// Only the final character counts: "1.5F" or "1.5!" gives float, "2D" or "2@" gives
        /// decimal, and "3.0" gives double.
        /// </summary>
        protected override System.Type FindTypeByAlias(string p0)
        {
            if (string.IsNullOrEmpty(p0))
                return null;
            switch (char.ToUpperInvariant(p0[p0.Length - 1]))
            {
                case 'F':
                case '!':
                    return typeof(float);
                case 'D':
                case '@':
                    return typeof(decimal);
                default:
                    return typeof(double);
            }
        }
    }
}

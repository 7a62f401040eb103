/*
 * Sets up a resolver over a project assembly. It overrides the base's capability flags with fixed
 * values: case-sensitive lookup, no imported types or namespaces, no standard modules, no default
 * property names, and no implicit query projections. It also supplies two literal-to-type lookups.
 * FindSystemType turns an integer literal's digits and U/L suffixes into the narrowest fitting
 * type among int, uint, long and ulong. FindTypeByAlias picks float, decimal or double from a real
 * literal's last character.
 */
namespace Diagnostics
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    
    internal class ProjectAssemblyResolver : ResolverResults.DotNetResolverBase
    {
        
        /// <summary>
        /// The project assembly is handed unchanged to the base resolver; this class keeps no state
        /// of its own.
        /// </summary>
        public ProjectAssemblyResolver(QuaneniaSoftware.Text.Languages.DotNet.Reflection.IProjectAssembly projectAssembly) : 
                base(projectAssembly)
        {
        }
        
        public override bool CanResolveImplicitQueryExpressionProjections
        {
            get
            {
                return false;
            }
        }
        
        public override bool CanResolveImportedTypes
        {
            get
            {
                return false;
            }
        }
        
        public override bool IsCaseSensitive
        {
            get
            {
                return true;
            }
        }

        public override bool CanResolveDefaultPropertyNames
        {
            get
            {
                return false;
            }
        }

        public override bool CanResolveImportedChildNamespaces
        {
            get
            {
                return false;
            }
        }

        public override bool CanResolveStandardModules
        {
            get
            {
                return false;
            }
        }

        public override bool CanResolveTypeParametersBeforeNestedTypes
        {
            get
            {
                return true;
            }
        }

        public override bool CanUseQualifiedNameAliases
        {
            get
            {
                return true;
            }
        }

        public override string InstanceConstructorName
        {
            get
            {
                // ".ctor" is the CLR metadata name that instance constructors carry in compiled
                // assemblies.
                return ".ctor";
            }
        }

        protected override System.Type FindSystemType(string p0)
        {
            if (string.IsNullOrEmpty(p0))
                return null;
            // Suffix flags are taken from the upper-cased text, so "ul", "LU" and "Ul" count
            // alike; hex digits never contain U or L, so they can't set a flag.
            string text = p0.ToUpperInvariant();
            bool unsigned = text.IndexOf('U') >= 0;
            bool isLong = text.IndexOf('L') >= 0;
            // Only trailing U/L characters are removed, so a stray letter inside the digits stays
            // and makes the parse fail, which returns null, as does a value too large for ulong.
            text = text.TrimEnd('U', 'L');
            ulong value;
            bool parsed = text.StartsWith("0X")
                ? ulong.TryParse(text.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out value)
                : ulong.TryParse(text, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out value);
            if (!parsed)
                return null;
            // Rules are tried from narrowest to widest: "42" gives int, "3000000000" gives uint,
            // "0xFFFFFFFF" (4294967295) gives uint, "42U" gives uint, "42L" gives long.
            if (!unsigned && !isLong && value <= int.MaxValue)
                return typeof(int);
            if (!isLong && value <= uint.MaxValue)
                return typeof(uint);
            if (!unsigned && value <= long.MaxValue)
                return typeof(long);
            // Reached when both suffixes are present, as in "42UL", or when the value is above
            // long.MaxValue.
            return typeof(ulong);
        }

        protected override System.Type FindTypeByAlias(string p0)
        {
            if (string.IsNullOrEmpty(p0))
                return null;
            // Only the final character is checked: "1.5f" gives float, "9.99m" gives decimal, and
            // "2.0" or "3D" gives double; any other last character also falls to double.
            switch (char.ToUpperInvariant(p0[p0.Length - 1]))
            {
                case 'F':
                    return typeof(float);
                case 'M':
                    return typeof(decimal);
                default:
                    return typeof(double);
            }
        }
    }
}

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Sealed with a private constructor, so the static Instance property is the only way to obtain
    /// a helper.
    /// </summary>
    public sealed class UseCasesSerializationHelper : UseCasesSerializationHelperBase
    {
        /// <summary>Namespace of the stereotype and extensible property lists written into the model file.</summary>
        public const string ExtensiblePropertyXmlTypeName = "http://schemas.example/2013/DslDefinition";

        /// <summary>Private constructor to prevent accidentally constructing an instance of this class.
        /// Access the singleton instance through the static Instance property.</summary>
        private UseCasesSerializationHelper()
            : base()
        {
        }

        /// <summary>Singleton instance of serialization helper</summary>
        private static UseCasesSerializationHelper instance;

        /// <summary>Singleton instance of serialization helper</summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static UseCasesSerializationHelper Instance
        {
            // Lazy creation without locking: two threads reaching this first may each build a
            // helper, and the last assignment wins.
            [global::System.Diagnostics.DebuggerStepThrough]
            get { return instance ?? (instance = new UseCasesSerializationHelper()); }
        }
    }
}

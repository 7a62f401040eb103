namespace Configuration {
	/// <summary>
	/// Represents settings for parser initialization.
	/// </summary>
	internal class ParserSettings : IParserSettings {
		/// <summary>
		/// All three fields keep their default values until set: debugging off, error reporting
		/// off, and the enum's zero value for tree construction.
		/// </summary>
		private bool isDebuggingEnabled;
		private bool isErrorReportingEnabled;
		private ConstructionMode treeConstructionMode;

		/// <summary>
		/// Gets or sets whether debugging is enabled.
		/// </summary>
		public bool IsDebuggingEnabled {
			get { return this.isDebuggingEnabled; }
			set { this.isDebuggingEnabled = value; }
		}

		/// <summary>
		/// Gets or sets whether error reporting is enabled.
		/// </summary>
		public bool IsErrorReportingEnabled {
			get { return this.isErrorReportingEnabled; }
			set { this.isErrorReportingEnabled = value; }
		}

		/// <summary>
		/// Gets or sets the tree construction mode.
		/// </summary>
		public ConstructionMode TreeConstructionMode {
			get { return this.treeConstructionMode; }
			set { this.treeConstructionMode = value; }
		}

	}
}

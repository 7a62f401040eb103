/*
 * Holds integer result codes as compile-time constants: Success is zero and each error code is the
 * negative of the number in its name, grouped by tens. Being const, their values are inlined
 * wherever they are used.
 */
namespace TreeConstruction {
	internal static class ErrorCodes {
		/// <summary>
		/// Zero is the only non-negative value here, so any result below zero is one of the error
		/// codes.
		/// </summary>
		public const int Success = 0;

		public const int ErrorCode10 = -10;
		public const int ErrorCode11 = -11;

		public const int ErrorCode20 = -20;
		public const int ErrorCode21 = -21;
		public const int ErrorCode22 = -22;
		public const int ErrorCode23 = -23;
		public const int ErrorCode24 = -24;
		public const int ErrorCode25 = -25;

		public const int ErrorCode30 = -30;
		public const int ErrorCode31 = -31;
		public const int ErrorCode32 = -32;
		public const int ErrorCode33 = -33;
		/// <summary>
		/// The -30 group skips -34, and the -80 group holds only -80. The numbering is not
		/// contiguous, so no code should be derived by arithmetic over a range.
		/// </summary>
		public const int ErrorCode35 = -35;
		public const int ErrorCode36 = -36;
		public const int ErrorCode37 = -37;
		public const int ErrorCode38 = -38;

		public const int ErrorCode40 = -40;
		public const int ErrorCode41 = -41;
		public const int ErrorCode42 = -42;
		public const int ErrorCode43 = -43;
		public const int ErrorCode44 = -44;
		public const int ErrorCode45 = -45;

		public const int ErrorCode50 = -50;
		public const int ErrorCode51 = -51;

		public const int ErrorCode60 = -60;
		public const int ErrorCode61 = -61;
		public const int ErrorCode62 = -62;
		public const int ErrorCode63 = -63;
		public const int ErrorCode64 = -64;
		public const int ErrorCode65 = -65;
		public const int ErrorCode66 = -66;
		public const int ErrorCode67 = -67;

		public const int ErrorCode70 = -70;
		public const int ErrorCode71 = -71;
		public const int ErrorCode72 = -72;
		public const int ErrorCode73 = -73;
		public const int ErrorCode74 = -74;
		public const int ErrorCode75 = -75;
		public const int ErrorCode76 = -76;
		public const int ErrorCode77 = -77;
		public const int ErrorCode78 = -78;
		public const int ErrorCode79 = -79;
		public const int ErrorCode80 = -80;

		public const int ErrorCode90 = -90;
		public const int ErrorCode91 = -91;
		public const int ErrorCode92 = -92;
		public const int ErrorCode93 = -93;
	}
}

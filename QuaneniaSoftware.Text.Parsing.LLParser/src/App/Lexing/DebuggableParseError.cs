/*
 * Passes an IParseError to a debugger as a MarshalByRefObject proxy that forwards each property to
 * the wrapped error.
 */
using global::System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;

namespace App.Lexing {

  internal class DebuggableParseError : MarshalByRefObject, IParseError {

		private IParseError _error;

		public DebuggableParseError(IParseError error) {
			if (error == null) throw new ArgumentNullException("error");
			_error = error;
		}

		/// <summary>
		/// Implemented explicitly, so these members are reachable only through an IParseError
		/// reference, not through the class type.
		/// </summary>
		IClassificationType IParseError.ClassificationType {
			get {
				IParseError error = _error;
				return error.ClassificationType;
			}
		}

		string IParseError.Description {
			get {
				IParseError error = _error;
				return error.Description;
			}
		}

		ParseErrorLevel IParseError.Level {
			get {
				IParseError error = _error;
				return error.Level;
			}
		}

		TextPositionRange IParseError.PositionRange {
			get {
				IParseError error = _error;
				return error.PositionRange;
			}
		}
	}
}

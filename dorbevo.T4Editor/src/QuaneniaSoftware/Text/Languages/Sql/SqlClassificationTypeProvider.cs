/*
 * Supplies the SQL highlighting classification types, each created only when first read. A type is
 * first looked up in a highlighting style registry by its key; if it is not there, it is created
 * and registered with a default colored style. The registry is fixed at construction: either the
 * one passed in or, when null is given, the ambient shared instance. Each property stores its
 * result in a field, so later reads return the stored object without going back to the registry.
 * RegisterAll reads all nine properties, which forces every type into the registry, and returns
 * them in a fixed order.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System.Windows.Media;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Languages.Sql {
	public class SqlClassificationTypeProvider : ISqlClassificationTypeProvider {
		/// <summary>
		/// Set once in the constructor; every property looks up and registers its type through this
		/// registry.
		/// </summary>
		private IHighlightingStyleRegistry registry;
		/// <summary>
		/// This field and the eight below hold each type once it is resolved; each stays null until
		/// its property is first read.
		/// </summary>
		private IClassificationType sqlKeyword;
		private IClassificationType sqlFunction;
		private IClassificationType sqlOperator;
		private IClassificationType sqlDataType;
		private IClassificationType sqlVariable;
		private IClassificationType sqlSystemVariable;
		private IClassificationType sqlNumber;
		private IClassificationType sqlString;
		private IClassificationType sqlComment;

		/// <summary>
		/// Chains with null so that the ambient registry is used.
		/// </summary>
		public SqlClassificationTypeProvider() : this((IHighlightingStyleRegistry)null) {
        }

        public SqlClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
            if (targetRegistry != null) {
                this.registry = targetRegistry;
            } else {
                // A null argument falls back to the shared ambient registry, so types registered
                // through it are visible to any other code using that instance.
                this.registry = AmbientHighlightingStyleRegistry.Instance;
            }
        }

        #region Properties

        public IClassificationType SqlKeyword {
            get {
                if (sqlKeyword == null) {
                    string key = "SQL Keyword";
					// The lookup comes before creation, so a type already registered under this
					// key, with its existing style, is reused instead of being replaced by the
					// default.
					sqlKeyword = this.registry.GetClassificationType(key);
					if (sqlKeyword == null) {
						sqlKeyword = new ClassificationType(key, "SQL Keyword Classification Type");
						// Alpha 255 makes the brush opaque, and 0,0,255 is pure blue. This default
						// style is attached only when the type is new here.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlKeyword, style);
					}
				}
                return sqlKeyword;
            }
        }

        public IClassificationType SqlFunction {
            get {
                if (sqlFunction == null) {
                    string key = "SQL Function";
					sqlFunction = this.registry.GetClassificationType(key);
					if (sqlFunction == null) {
						sqlFunction = new ClassificationType(key, "SQL Function Classification Type");
						// The color 255,0,255 is magenta.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 255, 0, 255)), null, null, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlFunction, style);
					}
				}
                return sqlFunction;
            }
        }

        public IClassificationType SqlOperator {
            get {
                if (sqlOperator == null) {
                    string key = "SQL Operator";
                    sqlOperator = this.registry.GetClassificationType(key);
                    if (sqlOperator == null) {
						sqlOperator = new ClassificationType(key, "SQL Operator Classification Type");
						// The color 128,128,128 is mid gray.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)), null, null, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlOperator, style);
					}
				}
                return sqlOperator;

            }
        }

        public IClassificationType SqlDataType {
            get {
                if (sqlDataType == null) {
                    string key = "SQL DataType";
					sqlDataType = this.registry.GetClassificationType(key);
					if (sqlDataType == null) {
						sqlDataType = new ClassificationType(key, "SQL DataType Classification Type");
						// This is the same blue as keywords, so data types and keywords look alike
						// unless one of them is restyled.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlDataType, style);
					}
				}
                return sqlDataType;
            }
        }

        public IClassificationType SqlVariable {
            get {
                if (sqlVariable == null) {
                    string key = "SQL Variable";
					sqlVariable = this.registry.GetClassificationType(key);
					if (sqlVariable == null) {
						sqlVariable = new ClassificationType(key, "SQL Variable Classification Type");
						// The color 0,128,0 is dark green.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlVariable, style);
					}
				}
                return sqlVariable;
            }
        }

        public IClassificationType SqlSystemVariable {
            get {
                if (sqlSystemVariable == null) {
                    string key = "SQL SystemVariable";
					sqlSystemVariable = this.registry.GetClassificationType(key);
					if (sqlSystemVariable == null) {
						sqlSystemVariable = new ClassificationType(key, "SQL SystemVariable Classification Type");
						// This uses the same green as variables, but passes true as the third
						// argument, which is the only difference between the two default styles.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, true, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlSystemVariable, style);
					}
				}
                return sqlSystemVariable;
            }
        }

        public IClassificationType SqlNumber {
            get {
                if (sqlNumber == null) {
                    string key = "SQL Number";
					sqlNumber = this.registry.GetClassificationType(key);
					if (sqlNumber == null) {
						sqlNumber = new ClassificationType(key, "SQL Number Classification Type");
						// The color 128,0,0 is dark red, and it takes the same true third argument
						// as system variables.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, true, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlNumber, style);
					}
				}
                return sqlNumber;
            }
        }

        public IClassificationType SqlString {
            get {
                if (sqlString == null) {
                    string key = "SQL String";
                    sqlString = this.registry.GetClassificationType(key);
                    if (sqlString == null) {
						sqlString = new ClassificationType(key, "SQL String Classification Type");
						// The color 255,0,0 is pure red.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), null, null, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlString, style);
					}
				}
                return sqlString;

            }
        }

        public IClassificationType SqlComment {
            get {
                if (sqlComment == null) {
                    string key = "SQL Comment";
					sqlComment = this.registry.GetClassificationType(key);
					if (sqlComment == null) {
						sqlComment = new ClassificationType(key, "SQL Comment Classification Type");
						// The color 0,128,128 is teal.
						var style = new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 128)), null, null, null, HighlightingStyleLineStyle.Dot);
						registry.Register(sqlComment, style);
					}
				}
                return sqlComment;
            }
        }
        #endregion

        /// <summary>
        /// Returns the resolved registry, so callers see the ambient instance when none was passed
        /// in.
        /// </summary>
        public IHighlightingStyleRegistry Registry {
            get {
                return this.registry;
            }
        }

        /// <summary>
        /// Reading each property registers any type that is missing. A second call returns the same
        /// stored instances without touching the registry, but in a new array.
        /// </summary>
        public IEnumerable<IClassificationType> RegisterAll() {
            // The array length must match the nine assignments below. Index 0 is the keyword type
            // and index 8 is the comment type.
            IClassificationType[] result = new IClassificationType[9];
            result[0] = SqlKeyword;
            result[1] = SqlFunction;
            result[2] = SqlOperator;
            result[3] = SqlDataType;
            result[4] = SqlVariable;
            result[5] = SqlSystemVariable;
            result[6] = SqlNumber;
            result[7] = SqlString;
            result[8] = SqlComment;
            return result;
        }
    }
}

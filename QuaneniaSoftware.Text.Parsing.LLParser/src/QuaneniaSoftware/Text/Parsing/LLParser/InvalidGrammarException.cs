namespace QuaneniaSoftware.Text.Parsing.LLParser {
    using System;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Represents an exception that is thrown when a grammar is invalid.
    /// </summary>
    [Serializable]
    public class InvalidGrammarException : Exception {
        
        /// <summary>
        /// Initializes a new instance of the InvalidGrammarException class.
        /// </summary>
        public InvalidGrammarException() {
        }
        
        /// <summary>
        /// Initializes a new instance of the InvalidGrammarException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public InvalidGrammarException(string message) : base(message) {
        }
        
        /// <summary>
        /// Initializes a new instance of the InvalidGrammarException class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The exception that caused this exception.</param>
        public InvalidGrammarException(string message, Exception innerException) : base(message, innerException) {
        }
        
        /// <summary>
        /// Initializes a new instance of the InvalidGrammarException class with serialized data.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected InvalidGrammarException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}

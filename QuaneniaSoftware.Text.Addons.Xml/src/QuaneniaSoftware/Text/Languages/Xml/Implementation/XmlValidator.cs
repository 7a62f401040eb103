using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Utility;
using Localization;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

	/// <summary>
	/// Represents a validator for XML.
	/// </summary>
	public class XmlValidator : IXmlValidator {

		private string dtdPath;
		private XmlValidationMode mode = XmlValidationMode.Schema;
		private CharClass nameChars;

		// Private methods
		private IParseError CreateParseError(IParseRequest request, TextPosition targetPosition, string message) {
			// An empty position is mapped to the document start, so every error still gets a real
			// range.
			if (targetPosition.IsEmpty) {
				targetPosition = new TextPosition(0, 0);
			}

			// The end starts equal to the start and grows over each following XML name character.
			TextPosition targetEndPosition = targetPosition;

			if (request.Snapshot != null) {
				// Push and Pop in the finally block restore the shared reader's offset, so reading
				// ahead here never moves the caller's parse position.
				request.TextBufferReader.Push();
				try {
					request.TextBufferReader.Offset = request.Snapshot.PositionToOffset(targetPosition);
					while (this.NameChars.Contains(request.TextBufferReader.Peek())) {
						request.TextBufferReader.Read();
						targetEndPosition = request.TextBufferReader.Position;
					}

					// If no name character follows, the range is widened to one character so the
					// error is still visible.
					if (targetEndPosition == targetPosition)
						targetEndPosition = new TextPosition(targetPosition.Line, targetPosition.Character + 1);
				}
				finally {
					request.TextBufferReader.Pop();
				}
			}

			return new ParseError(ParseErrorLevel.Error, message, new TextPositionRange(targetPosition, targetEndPosition));
		}

		private static System.Xml.XmlParserContext CreateXmlParserContext(ISyntaxLanguage language) {
			// Returns null when there is no language, no resolver, or no prefix mappings, and the
			// reader then runs without a parser context.
			IXmlSchemaResolver schemaResolver = (language != null ? language.GetService<IXmlSchemaResolver>() : null);
			if (schemaResolver != null) {
				IDictionary<string, string> mappings = schemaResolver.DefaultNamespacePrefixMappings;
				if ((mappings != null) && (mappings.Count > 0)) {
					NameTable nameTable = new NameTable();
					XmlNamespaceManager namespaceManager = new XmlNamespaceManager(nameTable);
					foreach (KeyValuePair<string, string> item in schemaResolver.DefaultNamespacePrefixMappings) {
						namespaceManager.AddNamespace(item.Key, item.Value);
					}

					System.Xml.XmlParserContext context = new System.Xml.XmlParserContext(nameTable, namespaceManager, null, XmlSpace.Default);

					return context;
				}
			}

			return null;
		}

		private XmlReaderSettings CreateXmlReaderSettings(ISyntaxLanguage language) {
			XmlReaderSettings settings = new XmlReaderSettings();
			// Stays None in Schema modes when no schema set is available, and Validate then
			// reports nothing.
			settings.ValidationType = ValidationType.None;
			switch (this.mode) {
				case XmlValidationMode.Schema:
				case XmlValidationMode.SchemaWithDtd:
					if (language != null) {
						IXmlSchemaResolver schemaResolver = language.GetService<IXmlSchemaResolver>();
						if ((schemaResolver != null) && (schemaResolver.SchemaSet != null)) {
							settings.ValidationType = ValidationType.Schema;
							settings.Schemas = schemaResolver.SchemaSet;
						}
					}

					break;
				case XmlValidationMode.Dtd:
					settings.ValidationType = ValidationType.DTD;
					break;
			}

			switch (this.mode) {
				case XmlValidationMode.Schema:
					// Schema mode ignores the DTD entirely, while the DTD modes parse it.
					settings.DtdProcessing = DtdProcessing.Ignore;
					break;
				case XmlValidationMode.Dtd:
				case XmlValidationMode.SchemaWithDtd:
					settings.DtdProcessing = DtdProcessing.Parse;
					break;
			}
			
			return settings;
		}

		/// <summary>
		/// Gets a <see cref="CharClass"/> that represents the valid characters of an XML name.
		/// </summary>
		/// <value>A <see cref="CharClass"/> that represents the valid characters of an XML name.</value>
		private CharClass NameChars {
			get {
				// Built once on first use and then reused for every error range.
				if (this.nameChars == null) {
					nameChars = new CharClass();
					this.nameChars.Add('-');
					this.nameChars.Add('.');
					this.nameChars.Add(':');
					this.nameChars.AddRange(CharClass.Word);
				}

				return nameChars;
			}
		}

		/// <summary>
		/// Creates an <see cref="XmlReader"/> for reading XML.
		/// </summary>
		/// <param name="reader">The <see cref="TextReader"/> to use as input.</param>
		/// <param name="settings">The <see cref="XmlReaderSettings"/> to use.</param>
		/// <param name="context">The <see cref="XmlParserContext"/> to use.</param>
		/// <returns>The <see cref="XmlReader"/> instance.</returns>
		protected virtual XmlReader CreateXmlReader(System.IO.TextReader reader, XmlReaderSettings settings, System.Xml.XmlParserContext context) {
			return XmlReader.Create(reader, settings, context);
		}

		/// <summary>
		/// Gets or sets the path to process a DTD from when validating.
		/// </summary>
		/// <value>
		/// The path to process a DTD from when validating.
		/// </value>
		public string DtdPath {
			get { return this.dtdPath; }
			set { this.dtdPath = value; }
		}

		/// <summary>
		/// Returns a value indicating whether a <see cref="ValidationEventArgs"/> should be allowed.
		/// </summary>
		/// <param name="e">The <see cref="ValidationEventArgs"/>.</param>
		/// <returns>
		/// <c>true</c> if the <see cref="ValidationEventArgs"/> should be allowed; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool IsValidationExceptionAllowed(ValidationEventArgs e) {
			return true;
		}

		/// <summary>
		/// Gets or sets the <see cref="XmlValidationMode"/>.
		/// </summary>
		/// <value>
		/// A <see cref="XmlValidationMode"/> value; default is <see cref="XmlValidationMode.Schema"/>.
		/// </value>
		public XmlValidationMode Mode {
			get { return this.mode; }
			set { this.mode = value; }
		}

		/// <summary>
		/// Validates the request.
		/// </summary>
		/// <param name="request">An <see cref="IParseRequest"/> containing information about the current request.</param>
		/// <param name="ast">A pre-built <see cref="IAstNode"/> tree.</param>
		/// <returns>
		/// The <see cref="IParseError"/> instances found; or <c>null</c> if the text could not be read.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public IEnumerable<IParseError> Validate(IParseRequest request, IAstNode ast) {
			if (request == null)
				throw new ArgumentNullException(StringLookup.GetString(5349));

			if (request.TextBufferReader == null)
				return null;

			// A missing text reader falls through to the final null return, not to an empty list.
			using (TextReader textReader = request.TextBufferReader.AsTextReader()) {
				if (textReader != null) {
					List<IParseError> parseErrors = new List<IParseError>();

					// Create settings
					XmlReaderSettings settings = this.CreateXmlReaderSettings(request.Language);
					// With no validation type, the method returns an empty list and the reader is
					// never run.
					if ((settings != null) && (settings.ValidationType != ValidationType.None)) {
						ValidationEventHandler eventHandler = new ValidationEventHandler(delegate(object sender, ValidationEventArgs e) {
							XmlSchemaException schemaException = e.Exception;
							if ((schemaException != null) && this.IsValidationExceptionAllowed(e))
								parseErrors.Add(this.CreateParseError(request, new TextPosition(schemaException.LineNumber - 1, schemaException.LinePosition - 1), schemaException.Message));
						});
						settings.ValidationEventHandler += eventHandler;

						// Create context
						System.Xml.XmlParserContext context = XmlValidator.CreateXmlParserContext(request.Language);

						// Switch to the DTD path, remembering the current directory
						string currentDirectory = null;
						// The current directory is process-wide. It is switched so that relative
						// DTD references resolve against dtdPath. Any failure leaves the directory
						// unchanged, and currentDirectory stays null.
						switch (this.mode) {
							case XmlValidationMode.Dtd:
							case XmlValidationMode.SchemaWithDtd:
								if (!String.IsNullOrEmpty(this.dtdPath)) {
									try {
										if (System.IO.Directory.Exists(this.dtdPath)) {
											currentDirectory = System.IO.Directory.GetCurrentDirectory();
											System.IO.Directory.SetCurrentDirectory(this.dtdPath);
										}
									}
									catch (ArgumentException) {
									}
									catch (System.IO.DirectoryNotFoundException) {
									}
									catch (System.IO.FileNotFoundException) {
									}
									catch (System.IO.IOException) {
									}
									catch (NotSupportedException) {
									}
									catch (System.Security.SecurityException) {
									}
									catch (System.UnauthorizedAccessException) {
									}
								}

								break;
						}

						// Process
						try {
							try {
								XmlReader reader = this.CreateXmlReader(textReader, settings, context);
								if (reader != null) {
									// Reading to the end is what drives validation. Errors arrive
									// through the event handler or as an XmlException.
									while (reader.Read()) {
										// Do nothing
									}
								}
							}
							catch (XmlException exception) {
								string message = exception.Message;
								if (message != null)
									if (message.IndexOf(StringLookup.GetString(5657), StringComparison.Ordinal) == -1) {
										message = message.Replace('\r', ' ');
										message = message.Replace('\n', ' ');
										int pos = message.LastIndexOf(StringLookup.GetString(5674), StringComparison.Ordinal);
										if (pos != -1)
											message = message.Substring(0, pos + 1);
									}
									else
										message = null;

								if (!String.IsNullOrEmpty(message))
									parseErrors.Add(this.CreateParseError(request, new TextPosition(exception.LineNumber - 1, exception.LinePosition - 1), message));
							}
							catch {
							}
						}
						finally {
							// Detaching the handler stops later uses of these settings from adding
							// to this call's list.
							settings.ValidationEventHandler -= eventHandler;
						}

						// Restore current directory
						if (!String.IsNullOrEmpty(currentDirectory)) {
							try {
								System.IO.Directory.SetCurrentDirectory(currentDirectory);
							}
							catch (ArgumentException) {
							}
							catch (System.IO.DirectoryNotFoundException) {
							}
							catch (System.IO.FileNotFoundException) {
							}
							catch (System.IO.IOException) {
							}
							catch (NotSupportedException) {
							}
							catch (System.Security.SecurityException) {
							}
						}
					}

					// Return result
					return parseErrors;
				}
			}
			
			return null;
		}

	}
}

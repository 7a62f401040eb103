namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Utility;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
	using ContentProviders;

	/// <summary>
	/// Implements a Quick Info provider for Xml.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	public class XmlQuickInfoProvider : QuickInfoProviderBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlQuickInfoProvider"/> class.
		/// </summary>
		public XmlQuickInfoProvider()
			: base("XmlQuickInfo", new Ordering[] { new Ordering("Default", OrderPlacement.Before), new Ordering("HtmlDocComment", OrderPlacement.Before) }) {
		}

		/// <summary>
		/// Gets the context types that this service provider uses.
		/// </summary>
		/// <value>
		/// The context types that this service provider uses.
		/// </value>
		protected override IEnumerable<Type> ContextTypes {
			get {
				// Restricts this provider to Xml contexts; contexts of other types are not routed
				// here.
				return new Type[] { typeof(IXmlContext) };
			}
		}

		/// <summary>
		/// Gets the context at the specified view and offset.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/>.</param>
		/// <param name="offset">The offset.</param>
		/// <returns>
		/// A context object or <see langword="null"/>.
		/// </returns>
		public override object GetContext(IEditorView view, int offset) {
			// The context lookup is handed to the language itself, so this provider holds no
			// parsing logic.
			return XmlSyntaxLanguage.GetContext(view, offset);
		}

		/// <summary>
		/// Attempts the specified context and opens a request session if successful.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="context">The context.</param>
		/// <returns>
		/// <see langword="true"/> if a matching session was successfully created and opened; otherwise, <see langword="false"/>.
		/// </returns>
		protected override bool RequestSession(IEditorView view, object context) {
			var xmlContext = context as IXmlContext;
			var session = new QuickInfoSession();

			// Requires both an Xml context and a snapshot range, because the range is later
			// dereferenced with .Value to place the popup; any other context object returns false
			// without opening anything.
			if ((xmlContext != null) && (xmlContext.InitializationSnapshotRange != null)) {
				session.Context = context;

				// Map the content based on the context type
				switch (xmlContext.Type) {
					// Only element and attribute value contexts produce content. Every other
					// context type leaves Content null, so no popup opens.
					case XmlContextType.StartTagName:
						session.Content = new ElementContentProvider(xmlContext).GetContent();
						break;
					case XmlContextType.StartTagAttributeValue:
						session.Content = new AttributeContentProvider(xmlContext).GetContent();
						break;
				}

				// Make sure there is content to display
				if (session.Content != null) {
					session.Open(view, xmlContext.InitializationSnapshotRange.Value);
					return true;
				}
			}

			return false;
		}
	}
}

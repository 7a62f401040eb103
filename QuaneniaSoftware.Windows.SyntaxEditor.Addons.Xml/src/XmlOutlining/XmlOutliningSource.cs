using System;
using QuaneniaSoftware.Text.Languages.Xml.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text;

namespace XmlOutlining
{
	/// <summary>
	/// Represents an <see cref="IOutliningSource"/> implementation that adapts an abstract syntax tree for outlining.
	/// </summary>
	internal partial class XmlOutliningSource : RangeOutliningSourceBase
	{
		/// <summary>
		/// Elements and multi-line comments use separate definitions so each kind of region can be
		/// styled or handled on its own; both are shared by every source.
		/// </summary>
		private static readonly OutliningNodeDefinition elementOutliningNodeDefinition = new XmlOutliningNodeDefinition();
		/// <summary>
		/// Held in static fields, so one instance serves all outlining sources.
		/// </summary>
		private static readonly OutliningNodeDefinition multiLineCommentOutliningNodeDefinition = new PlainOutliningNodeDefinition();
	
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlOutliningSource"/> class.
		/// </summary>
		/// <param name="parseData">The <see cref="IXmlParseData"/> instance.</param>
		public XmlOutliningSource(IXmlParseData parseData)
			: base((parseData != null ) ? parseData.Snapshot : null) 
		{
			// Validate parameters
			if (parseData == null)
				throw new ArgumentNullException("parseData");
				
			// Iterate through the AST to add outlining nodes
			if (null != parseData.Ast )
				foreach (IAstNode node in parseData.Ast.Children)
					AddDefinitionsForNode(node, 0);
		}
	}
}

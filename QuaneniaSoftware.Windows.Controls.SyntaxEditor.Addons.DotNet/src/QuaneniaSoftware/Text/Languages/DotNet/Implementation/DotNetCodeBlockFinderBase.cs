using QuaneniaSoftware.Text.Analysis.Implementation;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {
	/// <summary>
	/// Represents the base implementation of a .NET code block finder.
	/// </summary>
	public abstract class DotNetCodeBlockFinderBase : LLParseDataCodeBlockFinder {
		/// <summary>
		/// Initializes a new instance of the <see cref="DotNetCodeBlockFinderBase"/>.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected DotNetCodeBlockFinderBase() {
			// Nodes for which the filter returns false are never reported as code blocks.
			this.Filter = (node) => {
				if (node != null) {
					switch (node.Id) {
						case 10000:
						case 10021:
						case 10026:
						case 10036:
						case 10039:
						case 10059:
						case 10075:
						case 10077:
						case 10080:
						case 10087:
						case 10106:
							return false;

						case 10014:
							// A node is dropped when its parent has the same id, so only the
							// outermost of nested same-id nodes is kept.
							if ((node.Parent != null) && (node.Parent.Id == 10014))
								return false;
							break;

						case 10099:
							break;

						default:
							// Any other node is dropped when its parent has one of these ids, so
							// children of those nodes are skipped.
							if (node.Parent != null) {
								switch (node.Parent.Id) {
									case 10065:
									case 10074:
									case 10119:
										return false;
								}
							}
							break;
					}
				}

				// A null node and every node not excluded above pass the filter.
				return true;
			};
		}
	}
}

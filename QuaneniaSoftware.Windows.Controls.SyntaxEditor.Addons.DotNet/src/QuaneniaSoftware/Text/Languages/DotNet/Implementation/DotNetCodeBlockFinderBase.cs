/*
 * Limits which parse tree nodes the LL parse data code block finder may report as blocks. The
 * constructor installs a Filter that returns false to reject a node and true to accept it, and a
 * null node is also accepted.
 */
using QuaneniaSoftware.Text.Analysis.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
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
			this.Filter = (node) => {
				if (node != null) {
					switch (node.Id) {
						// Declaration body nodes are never accepted as blocks.
						case DotNetAstNodeId.AccessorBody:
						case DotNetAstNodeId.ClassBody:
						case DotNetAstNodeId.ConstructorBody:
						case DotNetAstNodeId.EnumerationBody:
						case DotNetAstNodeId.EventBody:
						case DotNetAstNodeId.InterfaceBody:
						case DotNetAstNodeId.MethodBody:
						case DotNetAstNodeId.NamespaceBody:
						case DotNetAstNodeId.OperatorBody:
						case DotNetAstNodeId.PropertyBody:
						case DotNetAstNodeId.StructureBody:
							return false;

						// An inner binary expression is rejected when its parent is also binary,
						// so in a + b + c only the outer expression counts.
						case DotNetAstNodeId.BinaryOperatorExpression:
							if ((node.Parent != null) && (node.Parent.Id == DotNetAstNodeId.BinaryOperatorExpression))
								return false;
							break;

						// Simple names skip the parent check below, so they are accepted even
						// inside invocations.
						case DotNetAstNodeId.SimpleName:
							break;

						default:
							// Other nodes are rejected under an invocation, member access or unary
							// parent, and nodes with no parent are accepted.
							if (node.Parent != null) {
								switch (node.Parent.Id) {
									case DotNetAstNodeId.InvocationExpression:
									case DotNetAstNodeId.MemberAccess:
									case DotNetAstNodeId.UnaryOperatorExpression:
										return false;
								}
							}
							break;
					}
				}

				return true;
			};
		}
	}
}

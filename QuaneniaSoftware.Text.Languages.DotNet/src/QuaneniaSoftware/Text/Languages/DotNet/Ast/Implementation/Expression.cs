/*
 * Expression is the base node for expressions and reports node ID 10042. Its static
 * FromQualifiedName overloads turn a dotted name into a left-nested chain of MemberAccess nodes.
 * The first identifier becomes the innermost node, wrapped in a global or alias access when
 * needed, and each later identifier wraps the chain built so far. The IQualifiedName overload
 * first copies interface names into concrete nodes through two helpers that call each other.
 */
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	/// <summary>
	/// A base class for a type of AST node that represents an expression.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class Expression : AstNodeBase {
		/// <summary>
		/// Builds a concrete QualifiedName from the interface form and returns null for null input.
		/// Through CreateSimpleName it follows type arguments, so nested generics such as
		/// A&lt;B&lt;C&gt;&gt; are copied at every depth.
		/// </summary>
		private static QualifiedName CreateQualifiedName(IQualifiedName qualifiedName) {
			if (qualifiedName == null)
				return null;

			QualifiedName result = new QualifiedName();
			result.Alias = qualifiedName.Alias;
			result.IsGlobal = qualifiedName.IsGlobal;
			foreach (ISimpleName identifier in qualifiedName.Identifiers) {
				if (identifier != null) {
					SimpleName simpleName = CreateSimpleName(identifier);
					if (simpleName != null)
						result.Identifiers.Add(simpleName);
				}
			}
			return result;
		}

		private static SimpleName CreateSimpleName(ISimpleName simpleName) {
			if (simpleName == null)
				return null;

			SimpleName result = new SimpleName();
			result.Text = simpleName.Text;
			// Each type argument is itself a qualified name, so the recursion ends at names that
			// have no type arguments.
			foreach (IQualifiedName typeArgument in simpleName.TypeArguments) {
				if (typeArgument != null) {
					QualifiedName qualifiedName = CreateQualifiedName(typeArgument);
					if (qualifiedName != null)
						result.TypeArguments.Add(qualifiedName);
				}
			}
			return result;
		}

		public static Expression FromQualifiedName(IQualifiedName qualifiedName) {
			Expression expression = null;
			// A null name or one with no identifiers gives a null expression.
			if ((qualifiedName != null) && (qualifiedName.Identifiers.Count > 0)) {
				SimpleName name = CreateSimpleName(qualifiedName.Identifiers[0]);
				MemberAccess memberAccess = null;
				// IsGlobal is checked before Alias, so when both are set the alias is dropped.
				if (qualifiedName.IsGlobal) {
					MemberAccess globalAccess = new MemberAccess();
					globalAccess.Kind = MemberAccessKind.Global;
					globalAccess.Name = name;
					memberAccess = globalAccess;
				} else if (!string.IsNullOrEmpty(qualifiedName.Alias)) {
					MemberAccess aliasAccess = new MemberAccess();
					aliasAccess.Alias = qualifiedName.Alias;
					aliasAccess.Name = name;
					memberAccess = aliasAccess;
				}

				if (memberAccess != null)
					expression = memberAccess;
				else
					expression = name;

				// For global::A.B.C the result is the access for C, targeting the access for B,
				// which targets the global access for A. The last identifier is outermost, and
				// null identifiers after the first are skipped.
				for (int index = 1; index < qualifiedName.Identifiers.Count; index++) {
					name = CreateSimpleName(qualifiedName.Identifiers[index]);
					if (name != null) {
						MemberAccess access = new MemberAccess();
						access.Name = name;
						access.TargetExpression = expression;
						expression = access;
					}
				}
			}
			return expression;
		}

		/// <summary>
		/// Builds the same shape as the overload above, but puts the given SimpleName objects
		/// straight into the new tree instead of copying them.
		/// </summary>
		public static Expression FromQualifiedName(QualifiedName qualifiedName) {
			Expression expression = null;
			if ((qualifiedName != null) && (qualifiedName.Identifiers.Count > 0)) {
				SimpleName name = qualifiedName.Identifiers[0];
				MemberAccess memberAccess = null;
				if (qualifiedName.IsGlobal) {
					MemberAccess globalAccess = new MemberAccess();
					globalAccess.Kind = MemberAccessKind.Global;
					globalAccess.Name = name;
					memberAccess = globalAccess;
				} else if (!string.IsNullOrEmpty(qualifiedName.Alias)) {
					MemberAccess aliasAccess = new MemberAccess();
					aliasAccess.Alias = qualifiedName.Alias;
					aliasAccess.Name = name;
					memberAccess = aliasAccess;
				}

				if (memberAccess != null)
					expression = memberAccess;
				else
					expression = name;

				for (int index = 1; index < qualifiedName.Identifiers.Count; index++) {
					name = qualifiedName.Identifiers[index];
					if (name != null) {
						MemberAccess access = new MemberAccess();
						access.Name = name;
						access.TargetExpression = expression;
						expression = access;
					}
				}
			}
			return expression;
		}
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		/// <value>The ID of the node.</value>
		public override int Id {
			get {
				return 10042;
			}
		}
	}
}

/*
 * Two tree-construction nodes rewrite parser matches into finished AST nodes. The first takes the
 * last match under one label that holds an object creation expression. It replaces that
 * expression's type with the qualified name from the first match under another label, carrying
 * over the old type's array rank specifiers. The second takes the first match under a
 * type-parameters label. For each type parameter it finds the constraint clause whose value equals
 * the parameter's name, adds qualified-name entries as type constraints and turns other recognised
 * entries into constraint flags. Label predicates are built on first use and kept for reuse.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using Resources3;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>Provides the grammar for the C# language.</summary>
	public partial class CSharpGrammar : DotNetGrammarBase {
		private partial class ArrayRankTransferNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.TreeConstructionNodeBase {

			/// <summary>
			/// Returns the node of the last labelled match, or null when no match carries the
			/// label; nodes that are not object creation expressions come back unchanged.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// The predicate delegate is created once and then reused on later calls.
				if (null == fallbackNameMatcher) {
					fallbackNameMatcher = new System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool>(MatchesObjectCreationLabel);
				}
				// LastOrDefault means that when several matches share the label, the latest one is
				// used.
				QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch first = matches.LastOrDefault(fallbackNameMatcher);
				if ((null == first)) {
					return null;
				}
				QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ObjectCreationExpression objectCreationExpression = first.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ObjectCreationExpression;
				if ((null != objectCreationExpression)) {
					if (null == fallbackLabelMatcher) {
						fallbackLabelMatcher = new System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool>(MatchesQualifiedNameLabel);
					}
					QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch typeMatch = matches.FirstOrDefault(fallbackLabelMatcher);
					QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName qualifiedName = ((null != typeMatch) ? (typeMatch.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName) : null);
					// Rank specifiers move only when both the new name and the old type exist. For
					// example, an old type holding 1 and 2 appends 1 then 2 after any ranks the
					// qualified name already has.
					if (((null != qualifiedName) 
								&& (null != objectCreationExpression.Type))) {
						if (objectCreationExpression.Type.HasArrayRankSpecifiers) {
							foreach (int arrayRankSpecifier in objectCreationExpression.Type.ArrayRankSpecifiers) {
								qualifiedName.ArrayRankSpecifiers.Add(arrayRankSpecifier);
							}
						}
					}
					objectCreationExpression.Type = qualifiedName;
				}
				return first.Node;
			}
			private static bool MatchesObjectCreationLabel(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch m) {
				return (m.Label == ResourceStrings.GetResourceString(13336));
			}
			private static bool MatchesQualifiedNameLabel(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch m) {
				return (m.Label == ResourceStrings.GetResourceString(5721));
			}
		}
		private class TypeParameterConstraintsNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.TreeConstructionNodeBase {
			public const string ClassMarker = "__class";
			public const string NewMarker = "__new";
			public const string StructureMarker = "__structure";
			/// <summary>
			/// Static, so these cached predicates are shared by every instance.
			/// </summary>
			private static System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool> typeParametersMatcher;
			private static System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool> constraintsMatcher;

			[SpecialName]
			public bool SupportsConstraints() {
				return true;
			}

			/// <summary>
			/// Returns the type-parameters node only when it was matched and has children;
			/// otherwise null.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				if ((null != matches)) {
					if (null == typeParametersMatcher) {
						typeParametersMatcher = new System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool>(MatchesTypeParametersLabel);
					}
					QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch methodMatch = matches.FirstOrDefault(typeParametersMatcher);
					if ((null != methodMatch)) {
						if (methodMatch.Node.HasChildren) {
							foreach (QuaneniaSoftware.Text.Parsing.IAstNode typeParameterNode in methodMatch.Node.Children) {
								// A new matcher per parameter binds the name filter to that
								// parameter alone.
								TypeParameterNameMatcher nameMatcher = new TypeParameterNameMatcher();
								// The cast throws InvalidCastException if a child is not a
								// TypeParameter.
								nameMatcher.typeParameter = ((QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter)(typeParameterNode));
								QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter typeParameter = nameMatcher.typeParameter;
								if (null == constraintsMatcher) {
									constraintsMatcher = new System.Func<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch, bool>(MatchesConstraintsLabel);
								}
								QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch repetitionMatch = matches.FirstOrDefault(constraintsMatcher);
								if (((null != repetitionMatch) 
											&& repetitionMatch.Node.HasChildren)) {
									System.Func<IAstNode, bool> nodeFilter = new System.Func<QuaneniaSoftware.Text.Parsing.IAstNode, bool>(nameMatcher.MatchesName);
									// Only the first clause whose value equals the parameter name
									// is read; a later clause for the same name is skipped.
									QuaneniaSoftware.Text.Parsing.IAstNode typeParameterConstraintsNode = repetitionMatch.Node.Children.FirstOrDefault(nodeFilter);
									if (((null != typeParameterConstraintsNode) 
												&& typeParameterConstraintsNode.HasChildren)) {
										foreach (QuaneniaSoftware.Text.Parsing.IAstNode node in typeParameterConstraintsNode.Children) {
											QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName name = node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName;
											if ((null != name)) {
												typeParameter.TypeConstraints.Add(name);
											}
											else if ((null != node)) {
												string value = node.Value;
												if ((null != value)) {
													if (value == ResourceStrings.GetResourceString(14385)) {
														typeParameter.HasReferenceTypeConstraint = true;
													}
													else if (value == ResourceStrings.GetResourceString(5946)) {
														typeParameter.HasDefaultConstructorConstraint = true;
													}
													else if (value == ResourceStrings.GetResourceString(14398)) {
														typeParameter.HasNotNullableValueTypeConstraint = true;
													}
												}
											}
										}
									}
								}
							}
							return methodMatch.Node;
						}
					}
				}
				return null;
			}
			private static bool MatchesTypeParametersLabel(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch m) {
				return (m.Label == ResourceStrings.GetResourceString(14286));
			}
			private static bool MatchesConstraintsLabel(QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch m) {
				return (m.Label == ResourceStrings.GetResourceString(14316));
			}
			/// <summary>
			/// Carries one type parameter so that MatchesName can serve as a node filter delegate.
			/// </summary>
			internal sealed class TypeParameterNameMatcher {
				public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter typeParameter;

				public bool MatchesName(QuaneniaSoftware.Text.Parsing.IAstNode p) {
					// Uses ordinal string equality, so the comparison is case-sensitive.
					return (p.Value == typeParameter.Name);
				}
			}
		}
	}
}

/*
 * Records that a property of the typed AST node is bound to the listed tree construction nodes, by
 * adding a PropertyBindingNode2 to propertyList, and returns the same node so calls can be
 * chained.
 */
#define CODE_ANALYSIS

namespace TreeConstruction
{
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
    using Configuration;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;

    internal abstract partial class TypedNodeBase<TAstNode>
      : TreeConstructionNodeBase
      , ITypedTreeConstructionNode<TAstNode>
      , IGrammarNode
      , ITreeConstructionNode
      where TAstNode : class, IAstNode
    {
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public ITypedTreeConstructionNode<TAstNode> AppendToProperty<TProperty>(Expression<Func<TAstNode, TProperty>> property, params ITreeConstructionNode[] nodes)
        {
            // The list is created on first use. Each call appends, so binding the same property
            // twice keeps both entries.
            if (propertyList == null)
                propertyList = new List<ICompilableNode<TAstNode>>();
            propertyList.Add(new PropertyBindingNode2<TAstNode, TProperty>(property, nodes));
            return this;
        }
    }
}

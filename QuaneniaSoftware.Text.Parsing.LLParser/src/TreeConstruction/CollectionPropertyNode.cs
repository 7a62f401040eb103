/*
 * Applies one property assignment to every element of a collection held by a target AST node. The
 * constructor compiles the collection-selecting expression into a getter. It wraps the
 * element-level expression and explicit value in a PropertyAssignNode, which supplies this node's
 * children, the inner member name and the work done on each element. ConstructNode reads the
 * collection from the target and passes each element, with the same match collection, to that
 * inner node.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Linq.Expressions;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Localization;

namespace TreeConstruction
{
    internal class CollectionPropertyNode<T0, T1, T2> : GrammarNodeBase<T0>
        where T0 : IAstNode
        where T1 : IAstNode, new()
    {

        private Func<T0, ICollection<T1>> getListMethod;
        private PropertyAssignNode<T1, T2> assinger2;
        private string memberName = ResourceStore.LoadString(1815);


        public CollectionPropertyNode(Expression<Func<T0, ICollection<T1>>> expression1, Expression<Func<T1, T2>> expression2, object explicitValue) {
            if (expression1 == null)
                throw new ArgumentNullException(ResourceStore.LoadString(2004));
            // Compiled once so each ConstructNode call only invokes a delegate; a null expression
            // has already been rejected just above.
            this.getListMethod = expression1.Compile();


            this.assinger2 = new PropertyAssignNode<T1, T2>(expression2, explicitValue);

            #region : Member name :

            // Check if the expression is a member expression
            MemberExpression member = expression1.Body as MemberExpression;
            // When the body is not a plain member access, such as a method call, memberName keeps
            // its resource default and ToEbnfString shows that instead.
            if (member != null) {
                // Check if the member has a name
                if (member.Member != null && !string.IsNullOrEmpty(member.Member.Name)) {
                    this.memberName = member.Member.Name;
                }
            }
            #endregion
        }

        
        
        
        
        public override IEnumerable<ITreeConstructionNode> Children {
            get {
                return this.assinger2.Children;
            }
        }






		public override string ToEbnfString() {
			StringBuilder sb = new StringBuilder();

			sb.Append(ResourceStore.LoadString(2021));
			sb.Append(this.memberName);
			sb.Append(ResourceStore.LoadString(2054));
			sb.Append(assinger2.MemberName);
			sb.Append(ResourceStore.LoadString(1800));

			return sb.ToString();
		}






		public override void ConstructNode(T0 targetAstNode, IAstNodeMatchCollection matches) {
			if (this.Children == null)
				return;
			// A null collection makes the call a no-op, and an empty one leaves the target
			// untouched as well.
			ICollection<T1> targetAstNodeList = this.getListMethod(targetAstNode);
			if (targetAstNodeList != null) {
				foreach (T1 child in targetAstNodeList) {
					// Every element receives the same matches, so all elements are filled from one
					// parse result.
					this.assinger2.ConstructNode(child, matches);
				}
			}
		}
    }


    
}

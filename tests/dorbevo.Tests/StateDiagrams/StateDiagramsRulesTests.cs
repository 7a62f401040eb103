using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.StateDiagrams;
using Xunit;

namespace dorbevo.Tests.StateDiagrams
{
	/// <summary>The rules the designer's shapes and transition labels follow.</summary>
	public class StateDiagramsRulesTests
	{
		/// <summary>
		/// Builds a graph with its diagram. Diagram rules are switched on before the diagram
		/// exists, so elements added later get shapes; ShapeOf needs exactly one shape per element.
		/// </summary>
		private static StateGraph NewGraph(Store store)
		{
			using (Transaction t = store.TransactionManager.BeginTransaction("New"))
			{
				StateDiagramsDomainModel.EnableDiagramRules(store);
				StateGraph graph = new StateGraph(store) { Name = "Door" };
				// The diagram lives in a partition of its own and is bound to the graph through
				// ModelElement.
				new StateDiagram(new Partition(store)).ModelElement = graph;
				t.Commit();
				return graph;
			}
		}

		private static NodeShape ShapeOf(ModelElement element)
		{
			// Single throws if the element has no NodeShape or has more than one.
			return PresentationViewsSubject.GetPresentation(element).OfType<NodeShape>().Single();
		}

		[Fact]
		public void AStateDroppedInsideAnotherMovesWithItAndBecomesItsChild()
		{
			Store store = new Store(typeof(CoreDesignSurfaceDomainModel), typeof(StateDiagramsDomainModel));
			StateGraph graph = NewGraph(store);
			State outer, inner;
			using (Transaction t = store.TransactionManager.BeginTransaction("Drop"))
			{
				graph.FlowElements.Add(outer = new State(store) { Name = "Open" });
				graph.FlowElements.Add(inner = new State(store) { Name = "Locked" });
				t.Commit();
			}
			using (Transaction t = store.TransactionManager.BeginTransaction("Move into"))
			{
				ShapeOf(outer).AbsoluteBounds = new RectangleD(0, 0, 4, 4);
				// These bounds lie wholly inside the outer state's (0,0,4,4), which is what counts
				// as the drop into it.
				ShapeOf(inner).AbsoluteBounds = new RectangleD(1, 1, 1, 0.5);
				t.Commit();
			}
			using (Transaction t = store.TransactionManager.BeginTransaction("Move outer"))
			{
				// Moving the outer shape from X=0 to X=2 must carry the child along, from X=1 to
				// X=3.
				ShapeOf(outer).Location = new PointD(2, 0);
				t.Commit();
			}

			Assert.Same(outer, inner.Parent);
			Assert.Equal(3, ShapeOf(inner).AbsoluteBounds.X, 6);
			Assert.Null(outer.Parent);
		}

		[Theory]
		[InlineData("x>0/beep", "x>0", "beep", "x>0/beep")]
		[InlineData("x>0", "x>0", "ring", "x>0/ring")]
		[InlineData("", "", "ring", "/ring")]
		public void ATransitionLabelSplitsIntoGuardAndEffect(string label, string guard, string effect, string shown)
		{
			Store store = new Store(typeof(CoreDesignSurfaceDomainModel), typeof(StateDiagramsDomainModel));
			StateGraph graph = NewGraph(store);
			Flow flow;
			using (Transaction t = store.TransactionManager.BeginTransaction("Connect"))
			{
				State from = new State(store) { Name = "Closed" }, to = new State(store) { Name = "Open" };
				graph.FlowElements.Add(from);
				graph.FlowElements.Add(to);
				flow = (Flow)FlowBuilder.Connect(from, to);
				// The effect is set before the label so each row shows what the label overrides: a
				// label without "/" keeps "ring", and an empty one still shows "/ring".
				flow.Effect = "ring";
				flow.EventGuardEffectLabel = label;
				t.Commit();
			}

			Assert.Equal(new[] { guard, effect, shown }, new[] { flow.Guard, flow.Effect, flow.EventGuardEffectLabel });
		}
	}
}

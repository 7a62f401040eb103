using System;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using dorbevo.Modelling.UseCases;
using Xunit;

namespace dorbevo.Tests.UseCases
{
	public class UseCasesDslTests
	{
		static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "UseCases");

		static UseCaseModel Load(Store store, string model, string diagram, SerializationResult result)
		{
			// The second argument marks the transaction as serializing, as the load expects.
			using (Transaction t = store.TransactionManager.BeginTransaction("Load", true))
			{
				UseCaseModel root = UseCasesSerializationHelper.Instance.LoadModelAndDiagram(result, store, model, diagram, null, new ValidationController(), null);
				t.Commit();
				return root;
			}
		}

		/// <summary>
		/// Single throws if the name is missing or appears twice.
		/// </summary>
		static UseCase Find(UseCaseModel model, string name) { return model.UseCaseElements.OfType<UseCase>().Single(u => u.Name == name); }

		[Fact]
		public void OpensModelAndDiagramFromFiles()
		{
			Store store = new Store(typeof(UseCasesDomainModel));
			SerializationResult result = new SerializationResult();
			UseCaseModel model = Load(store, Path.Combine(Data, "Shop.tauc"), Path.Combine(Data, "Shop.tauc.diagram"), result);

			// On failure the message lists every serialization result.
			Assert.False(result.Failed, string.Join("; ", result));
			Assert.Equal(new[] { "Customer", "Clerk", "Order", "Pay", "UseCoupon" }, model.UseCaseElements.Select(e => e.Name));
			Assert.Equal("Pay", Find(model, "Order").Included.Single().Name);
			Assert.Equal("Pay", Find(model, "UseCoupon").Extended.Single().Name);
			Assert.Equal("Orders are paid at once.", model.Comments.Single().Description);
			UseCaseDiagram diagram = store.ElementDirectory.FindElements<UseCaseDiagram>().Single();
			UseCaseShape pay = diagram.NestedChildShapes.OfType<UseCaseShape>().Single(s => ((UseCase)s.ModelElement).Name == "Pay");
			// Shape bounds come from the diagram file, so this checks that it was read.
			Assert.Equal(8.0, pay.AbsoluteBounds.X);
			Assert.Equal(11, diagram.NestedChildShapes.Count);
		}

		[Fact]
		public void AReferenceToAMissingUseCaseFailsTheLoad()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tauc");
			// Every reference to Pay is pointed at Refund, a use case the model does not define.
			File.WriteAllText(file, File.ReadAllText(Path.Combine(Data, "Shop.tauc")).Replace("QName=\"Shop/Pay\"", "QName=\"Shop/Refund\""));
			SerializationResult result = new SerializationResult();

			Load(new Store(typeof(UseCasesDomainModel)), file, file + ".diagram", result);

			Assert.True(result.Failed);
			// The error must name the unresolved reference.
			Assert.Contains(result, m => m.Kind == SerializationMessageKind.Error && m.Message.Contains("Shop/Refund"));
		}
	}
}

using System;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using dorbevo.Modelling.UseCases;
using Mono.TextTemplating;
using Xunit;

namespace dorbevo.Tests.UseCases
{
	public class UseCasesDslTests
	{
		static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "UseCases");

		static UseCaseModel Load(Store store, string model, string diagram, SerializationResult result)
		{
			using (Transaction t = store.TransactionManager.BeginTransaction("Load", true))
			{
				UseCaseModel root = UseCasesSerializationHelper.Instance.LoadModelAndDiagram(result, store, model, diagram, null, new ValidationController(), null);
				t.Commit();
				return root;
			}
		}

		static UseCaseModel NewModel(Store store, params string[] useCases)
		{
			using (Transaction t = store.TransactionManager.BeginTransaction("Create"))
			{
				UseCaseModel model = new UseCaseModel(store) { Name = "M" };
				foreach (string name in useCases)
					model.UseCaseElements.Add(new UseCase(store) { Name = name });
				t.Commit();
				return model;
			}
		}

		static UseCase Find(UseCaseModel model, string name) { return model.UseCaseElements.OfType<UseCase>().Single(u => u.Name == name); }

		[Fact]
		public void OpensModelAndDiagramFromFiles()
		{
			Store store = new Store(typeof(UseCasesDomainModel));
			SerializationResult result = new SerializationResult();
			UseCaseModel model = Load(store, Path.Combine(Data, "Shop.tauc"), Path.Combine(Data, "Shop.tauc.diagram"), result);

			Assert.False(result.Failed, string.Join("; ", result));
			Assert.Equal(new[] { "Customer", "Clerk", "Order", "Pay", "UseCoupon" }, model.UseCaseElements.Select(e => e.Name));
			Assert.Equal("Pay", Find(model, "Order").Included.Single().Name);
			Assert.Equal("Pay", Find(model, "UseCoupon").Extended.Single().Name);
			Assert.Equal("Orders are paid at once.", model.Comments.Single().Description);
			UseCaseDiagram diagram = store.ElementDirectory.FindElements<UseCaseDiagram>().Single();
			UseCaseShape pay = diagram.NestedChildShapes.OfType<UseCaseShape>().Single(s => ((UseCase)s.ModelElement).Name == "Pay");
			Assert.Equal(8.0, pay.AbsoluteBounds.X);
			Assert.Equal(11, diagram.NestedChildShapes.Count);
		}

		[Fact]
		public void SavingAModelStopsAtTheHiddenStringTable()
		{
			Store store = new Store(typeof(UseCasesDomainModel));
			UseCaseModel model = NewModel(store, "Order");
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tauc");

			Assert.Throws<NotSupportedException>(() => UseCasesSerializationHelper.Instance.SaveModel(new SerializationResult(), model, file));
			Assert.False(File.Exists(file));
		}

		[Theory]
		[InlineData("Include", "There is a Include loop through A.")]
		[InlineData("Generalization", "There is a Generalization loop through A.")]
		[InlineData("None", null)]
		public void ValidateReportsLoops(string kind, string expected)
		{
			Store store = new Store(typeof(UseCasesDomainModel));
			UseCaseModel model = NewModel(store, "A", "B");
			using (Transaction t = store.TransactionManager.BeginTransaction("Loop"))
			{
				UseCase a = Find(model, "A"), b = Find(model, "B");
				if (kind == "Include") { ConnectInclude.Connect(a, b); ConnectInclude.Connect(b, a); }
				if (kind == "Generalization") { ConnectGeneralization.Connect(a, b); ConnectGeneralization.Connect(b, a); }
				t.Commit();
			}
			ValidationController controller = new ValidationController();

			bool valid = controller.Validate(store, ValidationCategories.Menu);

			Assert.Equal(expected == null, valid);
			Assert.Equal(expected == null ? new string[0] : new[] { expected }, controller.ValidationMessages.Select(m => m.Description));
		}

		[Fact]
		public void TemplateListsTheUseCasesThroughTheDirectiveProcessor()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			File.Copy(Path.Combine(Data, "Shop.tauc"), Path.Combine(dir, "Shop.tauc"));
			TemplateGenerator generator = new TemplateGenerator();
			generator.AddDirectiveProcessor("DorbevoUseCaseDiagramDirectiveProcessor", typeof(DorbevoUseCaseDiagramDirectiveProcessor).FullName, typeof(DorbevoUseCaseDiagramDirectiveProcessor).Assembly.Location);
			string template = "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.Modeling.ModelingTextTransformation\" hostspecific=\"true\" #>\n"
				+ "<#@ DorbevoUseCaseDiagram processor=\"DorbevoUseCaseDiagramDirectiveProcessor\" requires=\"FileName='Shop.tauc'\" #>\n"
				+ "<# foreach (var e in this.UseCaseModel.UseCaseElements) if (e is UseCase) { #><#= e.Name #>;<# } #>";
			string outputName = Path.Combine(dir, "list.txt"), output;

			generator.ProcessTemplate(Path.Combine(dir, "list.tt"), template, ref outputName, out output);

			Assert.False(generator.Errors.HasErrors, string.Join("; ", generator.Errors.Cast<object>()));
			Assert.Equal("Order;Pay;UseCoupon;", output.Trim());
		}

		[Fact]
		public void RollbackRestoresADeletedUseCaseWithItsLinksAndShape()
		{
			Store store = new Store(typeof(UseCasesDomainModel));
			UseCaseModel model = Load(store, Path.Combine(Data, "Shop.tauc"), Path.Combine(Data, "Shop.tauc.diagram"), new SerializationResult());
			UseCase pay = Find(model, "Pay");
			int shapes = store.ElementDirectory.FindElements<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement>().Count;

			using (Transaction t = store.TransactionManager.BeginTransaction("Delete"))
			{
				pay.Delete();
				Assert.Empty(Find(model, "Order").Included);
				Assert.True(store.ElementDirectory.FindElements<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement>().Count < shapes);
				t.Rollback();
			}

			Assert.False(pay.IsDeleted);
			Assert.Same(pay, Find(model, "Order").Included.Single());
			Assert.Equal(shapes, store.ElementDirectory.FindElements<Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement>().Count);
		}

		[Fact]
		public void AReferenceToAMissingUseCaseFailsTheLoad()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tauc");
			File.WriteAllText(file, File.ReadAllText(Path.Combine(Data, "Shop.tauc")).Replace("QName=\"Shop/Pay\"", "QName=\"Shop/Refund\""));
			SerializationResult result = new SerializationResult();

			Load(new Store(typeof(UseCasesDomainModel)), file, file + ".diagram", result);

			Assert.True(result.Failed);
			Assert.Contains(result, m => m.Kind == SerializationMessageKind.Error && m.Message.Contains("Shop/Refund"));
		}
	}
}

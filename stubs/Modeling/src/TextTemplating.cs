// Stands in for the DSL Tools runtime's text-template side: the base class of templates that read a model through a
// designer's directive processor. The processor's generated code registers the designers' assemblies, then loads the
// model into this.Store and may ask for it to be validated.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.TextTemplating.Modeling
{
	public abstract class ModelingTextTransformation : TextTransformation
	{
		readonly List<Type> domainModels = new List<Type>();

		public Store Store { get; private set; }

		protected void RegisterAssembly(string assemblyPath)
		{
			Type[] types;
			try { types = Assembly.LoadFrom(assemblyPath).GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
			domainModels.AddRange(types.Where(t => typeof(DomainModel).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(new[] { typeof(Store) }) != null));
		}

		public override void Initialize()
		{
			base.Initialize();
			if (Store == null) Store = new Store(domainModels.Distinct().ToArray());
		}

		protected void ValidateLoadedModel(string validationCategories, ITextTemplatingEngineHost host)
		{
			var categories = validationCategories.Split('|', ',', ' ').Where(c => c.Length > 0)
				.Aggregate(ValidationCategories.None, (a, c) => a | (ValidationCategories)Enum.Parse(typeof(ValidationCategories), c.Trim(), true));
			var controller = new ValidationController();
			controller.Validate(Store, categories);
			foreach (var m in controller.ValidationMessages)
				Errors.Add(new CompilerError(host?.TemplateFile, 0, 0, m.Code, m.Description) { IsWarning = m.Type != ViolationType.Error });
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Store?.Dispose();
			base.Dispose(disposing);
		}
	}
}

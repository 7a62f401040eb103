// Stands in for the DSL Tools runtime's shell (Microsoft.VisualStudio.Modeling.Sdk.Shell): validation in the IDE and
// the schema resolver. Done here instead of by Visual Studio: the Error List is the console, where the observer writes
// each validation message; the schema resolver knows no schema folders.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public class VsValidationController : ValidationController
	{
		public VsValidationController(IServiceProvider serviceProvider, Type toolWindowType)
		{
		}

		public IList<ValidationMessage> ErrorMessages
		{
			get { return ValidationMessages.Where(m => m.Type == ViolationType.Error).ToList(); }
		}
	}

	public class ErrorListObserver : ValidationMessageObserver, IDisposable
	{
		public ErrorListObserver(IServiceProvider serviceProvider)
		{
		}

		protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
		{
			Console.WriteLine(addedMessage.Type + ": " + addedMessage.Description);
		}

		public void Dispose()
		{
		}
	}

	public class ModelingSchemaResolver : ISchemaResolver
	{
		public ModelingSchemaResolver(IServiceProvider serviceProvider)
		{
		}

		public IList<string> ResolveSchema(string targetNamespace)
		{
			return new List<string>();
		}
	}
}

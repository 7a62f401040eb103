// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Validation): runs the [ValidationMethod]
// methods of the elements' classes (those marked [ValidationState(Enabled)]) and reports the messages they log.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace Microsoft.VisualStudio.Modeling.Validation
{
	[Flags]
	public enum ValidationCategories { None = 0, Open = 1, Save = 2, Menu = 4, Custom = 8, Load = 16 }

	public enum ValidationState { Inherited, Enabled, Disabled }

	public enum ViolationType { Error, Warning, Message }

	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
	public sealed class ValidationStateAttribute : Attribute
	{
		public ValidationStateAttribute(ValidationState state) { State = state; }
		public ValidationState State { get; }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ValidationMethodAttribute : Attribute
	{
		public ValidationMethodAttribute(ValidationCategories categories) { Categories = categories; }
		public ValidationCategories Categories { get; }
	}

	public class ValidationMessage
	{
		internal ValidationMessage(string description, string code, ViolationType type)
		{ Description = description; Code = code; Type = type; }
		public string Description { get; }
		public string Code { get; }
		public ViolationType Type { get; }
		public string File { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }
		public override string ToString() { return Type + " " + Code + ": " + Description; }
	}

	public abstract class ValidationMessageObserver
	{
		protected virtual void OnValidationMessageAdded(ValidationMessage addedMessage) { }
		internal void Added(ValidationMessage message) { OnValidationMessageAdded(message); }
	}

	public class ValidationContext
	{
		readonly ValidationController controller;
		internal ValidationContext(ValidationController controller, ValidationCategories categories) { this.controller = controller; Categories = categories; }
		public ValidationCategories Categories { get; }
		public void LogError(string description, string code, params ModelElement[] elements) { LogViolation(ViolationType.Error, description, code, elements); }
		public void LogWarning(string description, string code, params ModelElement[] elements) { LogViolation(ViolationType.Warning, description, code, elements); }
		public void LogViolation(ViolationType type, string description, string code, params ModelElement[] elements)
		{
			// The elements are dropped here. The DSL Tools runtime keeps them on the message as
			// its referenced elements.
			controller.Add(new ValidationMessage(description, code, type));
		}
	}

	public class ValidationController
	{
		readonly List<ValidationMessageObserver> observers = new List<ValidationMessageObserver>();
		readonly List<ValidationMessage> messages = new List<ValidationMessage>();

		public ValidationExtensionRegistrar ValidationExtensionRegistrar { get; set; }
		public ReadOnlyCollection<ValidationMessage> ValidationMessages { get { return messages.AsReadOnly(); } }

		public void AddObserver(ValidationMessageObserver observer) { observers.Add(observer); }
		public void RemoveObserver(ValidationMessageObserver observer) { observers.Remove(observer); }

		public virtual void ClearMessages()
		{
			messages.Clear();
		}

		internal void Add(ValidationMessage message)
		{
			messages.Add(message);
			foreach (var o in observers.ToList()) o.Added(message);
		}

		public bool Validate(Store store, ValidationCategories categories) { return Validate(store.ElementDirectory.AllElements, categories); }
		public bool Validate(Partition partition, ValidationCategories categories) { return Validate(partition.ElementDirectory.AllElements, categories); }
		public bool Validate(ModelElement element, ValidationCategories categories) { return Validate(new[] { element }, categories); }

		public virtual bool Validate(IEnumerable<ModelElement> elements, ValidationCategories categories)
		{
			ClearMessages();
			var context = new ValidationContext(this, categories);
			foreach (var element in elements.Where(e => !e.IsDeleted).ToList())
				foreach (var method in Methods(element.GetType(), categories))
					method.Invoke(element, new object[] { context });
			return !messages.Any(m => m.Type == ViolationType.Error);
		}

		static IEnumerable<MethodInfo> Methods(Type type, ValidationCategories categories)
		{
			for (var t = type; t != null && t != typeof(ModelElement); t = t.BaseType)
			{
				var state = t.GetCustomAttributes<ValidationStateAttribute>(true).FirstOrDefault();
				if (state == null || state.State != ValidationState.Enabled) continue;
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.GetCustomAttributes<ValidationMethodAttribute>().Any(a => (a.Categories & categories) != 0)) yield return m;
				}
			}
		}
	}
}

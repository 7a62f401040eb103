using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Drawing;			//  To Support figures, decorators, connection builders.
using System.Drawing.Drawing2D;	//  To support figures, decorators.
using System.Globalization;		//	To support string manipulation.
using System.Reflection;		//	To support converter.
using System.ComponentModel;	//  For property descriptor & type converter.
using System.Security.Permissions;
using System.Windows.Forms;
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// DomainClass Operation.
	/// </summary>
	[DomainObjectId("594c67e3-b87a-4d29-a59d-4aaa5417f7a0")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation.DisplayName", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation.Description", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	public abstract class Operation : ClassModelElement
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Initializes a new instance of <see cref="Operation"/>.
		/// </summary>
		/// <param name="partition">Partition where the element will belong.</param>
		/// <param name="propertyAssignments">Initial property assignments.</param>
		protected Operation(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		/// <summary>
		/// Domain class Id for Operation.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x594c67e3, 0xb87a, 0x4d29, 0xa5, 0x9d, 0x4a, 0xaa, 0x54, 0x17, 0xf7, 0xa0);
		#endregion
		#region Domain properties
		
		/// <summary>
		/// DomainProperty Id for Signature.
		/// </summary>
		public static readonly Guid SignatureDomainPropertyId = new Guid(0x64810802, 0xd04f, 0x4121, 0xb1, 0x72, 0xa1, 0x47, 0xf8, 0x99, 0x18, 0x42);
		internal const string SignaturePropertyXmlName = "Signature", ConcurrencyPropertyXmlName = "Concurrency", PreconditionPropertyXmlName = "Precondition", PostconditionPropertyXmlName = "Postcondition";
		
		/// <summary>
		/// Gets or sets Signature.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("64810802-d04f-4121-b172-a147f8991842")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Signature.DisplayName", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Signature.Description", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string Signature
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter reads the backing field directly, so reads cost nothing and raise no
				// events; only writes go through the store.
				return signaturePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The setter never writes the field directly; routing through the handler is what
				// lets the store record undo and raise change events, so bypassing it would make
				// edits invisible to undo and listeners.
				global::dorbevo.Modelling.ClassDiagrams.Operation.SignaturePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts as the empty string to match DefaultValue(""), so a new element does not show as
		/// changed in the property grid or get written out as a non-default value.
		/// </summary>
		private string signaturePropertyStorage = string.Empty;
		/// <summary>
		/// The <see cref="DomainPropertyValueHandler"/> for the <see cref="Operation.Signature"/> domain property.
		/// </summary>
		internal sealed class SignaturePropertyHandler : DomainPropertyValueHandler<Operation, string>
		{
			/// <summary>
			/// A singleton instance of the SignaturePropertyHandler.
			/// </summary>
			public static readonly Operation.SignaturePropertyHandler Instance = new SignaturePropertyHandler();
			/// <summary>
			/// Private so the only instance is the static Instance; every setter and the store
			/// share that one handler per property.
			/// </summary>
			private SignaturePropertyHandler() : base() { }
			/// <summary>
			/// Gets the Id of the domain property handled by this instance.
			/// </summary>
			/// <value>The Id of the domain property handled by this instance.</value>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return SignatureDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <value>The value of the domain property.</value>
			public sealed override string GetValue(Operation element) { if ((object) element == null) throw new ArgumentNullException("element"); return element.signaturePropertyStorage; }
			/// <summary>
			/// Sets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <param name="newValue">The new value of the domain property.</param>
			/// <value>The value of the domain property.</value>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1807:AvoidUnnecessaryStringCreation", MessageId = "Microsoft.VisualStudio.Modeling.Diagnostics.Debug.WriteInfo(System.String)", Justification = "Generated code.")]
			public sealed override void SetValue(Operation element, string newValue)
			{
				// The cast to object forces a reference comparison, so an overloaded equality
				// operator on the element type cannot change the null check.
				if ((object) element == null) throw new ArgumentNullException("element");
				// The old value is read through GetValue rather than the field so the same null
				// check and access path apply as for outside callers.
				string oldValue = GetValue(element);
				// Assigning the value already held is a no-op: no ValueChanging, no ValueChanged,
				// no undo entry. For strings this is an ordinal value comparison, so "Foo"
				// replacing "foo" still counts as a change, while an equal string held in a
				// different instance does not.
				if (oldValue != newValue)
				{
					// ValueChanging must run before the field is written so that listeners and the
					// store still see the old value; running it afterwards would record the new
					// value as the old one.
					ValueChanging(element, oldValue, newValue);
					element.signaturePropertyStorage = newValue;
					// ValueChanged runs only after the field holds the new value, so handlers that
					// read the property see the updated signature.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// DomainProperty Id for Concurrency.
		/// </summary>
		public static readonly Guid ConcurrencyDomainPropertyId = new Guid(0xca594fd5, 0x4d47, 0x449d, 0x9d, 0x90, 0xd0, 0xe3, 0x8c, 0x0f, 0x0c, 0x27);
		
		/// <summary>
		/// Gets or sets Concurrency.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(OperationConcurrency.Sequential)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ca594fd5-4d47-449d-9d90-d0e38c0f0c27")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Concurrency.DisplayName", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Concurrency.Description", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public OperationConcurrency Concurrency
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return concurrencyPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Same rule as Signature: writes go through the handler so the store can track
				// undo and notify listeners.
				global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts as Sequential to agree with the DefaultValue attribute on Concurrency; if one
		/// changes without the other, new elements would show as modified.
		/// </summary>
		private OperationConcurrency concurrencyPropertyStorage = OperationConcurrency.Sequential;
		/// <summary>
		/// The <see cref="DomainPropertyValueHandler"/> for the <see cref="Operation.Concurrency"/> domain property.
		/// </summary>
		internal sealed class ConcurrencyPropertyHandler : DomainPropertyValueHandler<Operation, OperationConcurrency>
		{
			/// <summary>
			/// A singleton instance of the ConcurrencyPropertyHandler.
			/// </summary>
			public static readonly Operation.ConcurrencyPropertyHandler Instance = new ConcurrencyPropertyHandler();
			/// <summary>
			/// Private so ConcurrencyPropertyHandler.Instance stays the single handler for this
			/// property.
			/// </summary>
			private ConcurrencyPropertyHandler() : base() { }
			/// <summary>
			/// Gets the Id of the domain property handled by this instance.
			/// </summary>
			/// <value>The Id of the domain property handled by this instance.</value>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ConcurrencyDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <value>The value of the domain property.</value>
			public sealed override OperationConcurrency GetValue(Operation element) { if ((object) element == null) throw new ArgumentNullException("element"); return element.concurrencyPropertyStorage; }
			/// <summary>
			/// Sets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <param name="newValue">The new value of the domain property.</param>
			/// <value>The value of the domain property.</value>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1807:AvoidUnnecessaryStringCreation", MessageId = "Microsoft.VisualStudio.Modeling.Diagnostics.Debug.WriteInfo(System.String)", Justification = "Generated code.")]
			public sealed override void SetValue(Operation element, OperationConcurrency newValue)
			{
				// Reference null check through object, as in the Signature handler.
				if ((object) element == null) throw new ArgumentNullException("element");
				OperationConcurrency oldValue = GetValue(element);
				// Enum values compare by their underlying number, so setting the current kind
				// again raises no events and adds no undo entry.
				if (oldValue != newValue)
				{
					// Notify before the write so listeners still see the previous concurrency
					// kind.
					ValueChanging(element, oldValue, newValue);
					element.concurrencyPropertyStorage = newValue;
					// Notify after the write so handlers read the new kind.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// DomainProperty Id for Precondition.
		/// </summary>
		public static readonly Guid PreconditionDomainPropertyId = new Guid(0xfdec9cd8, 0x6ba4, 0x42a5, 0x80, 0xfc, 0xdd, 0xa7, 0x61, 0xbc, 0x25, 0x15);
		
		/// <summary>
		/// Gets or sets Precondition.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fdec9cd8-6ba4-42a5-80fc-dda761bc2515")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Precondition.DisplayName", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Precondition.Description", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string Precondition
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return preconditionPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler for undo and change notification, never straight
				// to the field.
				global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Empty string, not null, to match DefaultValue(""); a precondition that has never been
		/// set therefore reads as "".
		/// </summary>
		private string preconditionPropertyStorage = string.Empty;
		/// <summary>
		/// The <see cref="DomainPropertyValueHandler"/> for the <see cref="Operation.Precondition"/> domain property.
		/// </summary>
		internal sealed class PreconditionPropertyHandler : DomainPropertyValueHandler<Operation, string>
		{
			/// <summary>
			/// A singleton instance of the PreconditionPropertyHandler.
			/// </summary>
			public static readonly Operation.PreconditionPropertyHandler Instance = new PreconditionPropertyHandler();
			/// <summary>
			/// Private so PreconditionPropertyHandler.Instance is the only handler for this
			/// property.
			/// </summary>
			private PreconditionPropertyHandler() : base() { }
			/// <summary>
			/// Gets the Id of the domain property handled by this instance.
			/// </summary>
			/// <value>The Id of the domain property handled by this instance.</value>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return PreconditionDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <value>The value of the domain property.</value>
			public sealed override string GetValue(Operation element) { if ((object) element == null) throw new ArgumentNullException("element"); return element.preconditionPropertyStorage; }
			/// <summary>
			/// Sets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <param name="newValue">The new value of the domain property.</param>
			/// <value>The value of the domain property.</value>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1807:AvoidUnnecessaryStringCreation", MessageId = "Microsoft.VisualStudio.Modeling.Diagnostics.Debug.WriteInfo(System.String)", Justification = "Generated code.")]
			public sealed override void SetValue(Operation element, string newValue)
			{
				// Reference null check through object, as in the other handlers.
				if ((object) element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Setting an equal string is a no-op with no events. Setting null when the stored
				// value is "" counts as a change, because null and "" are not equal.
				if (oldValue != newValue)
				{
					// Notify before the write so listeners see the old precondition.
					ValueChanging(element, oldValue, newValue);
					element.preconditionPropertyStorage = newValue;
					// Notify after the write so handlers read the new precondition.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// DomainProperty Id for Postcondition.
		/// </summary>
		public static readonly Guid PostconditionDomainPropertyId = new Guid(0x2a7793c8, 0x8854, 0x4f52, 0x84, 0x39, 0x71, 0xe8, 0xd7, 0x59, 0x35, 0x99);
		
		/// <summary>
		/// Gets or sets Postcondition.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2a7793c8-8854-4f52-8439-71e8d7593599")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Postcondition.DisplayName", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Postcondition.Description", typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string Postcondition
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return postconditionPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler for undo and change notification, never straight
				// to the field.
				global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Empty string, not null, to match DefaultValue(""); a postcondition that has never been
		/// set therefore reads as "".
		/// </summary>
		private string postconditionPropertyStorage = string.Empty;
		/// <summary>
		/// The <see cref="DomainPropertyValueHandler"/> for the <see cref="Operation.Postcondition"/> domain property.
		/// </summary>
		internal sealed class PostconditionPropertyHandler : DomainPropertyValueHandler<Operation, string>
		{
			/// <summary>
			/// A singleton instance of the PostconditionPropertyHandler.
			/// </summary>
			public static readonly Operation.PostconditionPropertyHandler Instance = new PostconditionPropertyHandler();
			/// <summary>
			/// Private so PostconditionPropertyHandler.Instance is the only handler for this
			/// property.
			/// </summary>
			private PostconditionPropertyHandler() : base() { }
			/// <summary>
			/// Gets the Id of the domain property handled by this instance.
			/// </summary>
			/// <value>The Id of the domain property handled by this instance.</value>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return PostconditionDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <value>The value of the domain property.</value>
			public sealed override string GetValue(Operation element) { if ((object) element == null) throw new ArgumentNullException("element"); return element.postconditionPropertyStorage; }
			/// <summary>
			/// Sets the value of the domain property.
			/// </summary>
			/// <param name="element">The element that has the domain property.</param>
			/// <param name="newValue">The new value of the domain property.</param>
			/// <value>The value of the domain property.</value>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1807:AvoidUnnecessaryStringCreation", MessageId = "Microsoft.VisualStudio.Modeling.Diagnostics.Debug.WriteInfo(System.String)", Justification = "Generated code.")]
			public sealed override void SetValue(Operation element, string newValue)
			{
				// Reference null check through object, as in the other handlers.
				if ((object) element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Setting an equal string is a no-op with no events. Setting null when the stored
				// value is "" counts as a change, because null and "" are not equal.
				if (oldValue != newValue)
				{
					// Notify before the write so listeners see the old postcondition.
					ValueChanging(element, oldValue, newValue);
					element.postconditionPropertyStorage = newValue;
					// Notify after the write so handlers read the new postcondition.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
	}
}

using System;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>DomainEnumeration: InheritanceModifier.</summary>
	public enum InheritanceModifier
	{
		None,
		Abstract,
		Sealed,
	}

	/// <summary>DomainEnumeration: OperationConcurrency.</summary>
	public enum OperationConcurrency
	{
		Sequential,
		Guarded,
		Concurrent,
	}

	/// <summary>DomainEnumeration: AssociationSort.</summary>
	public enum AssociationSort
	{
		Bidirectional,
		Unidirectional,
		Aggregation,
		Composition,
	}

	/// <summary>DomainEnumeration: Multiplicity.</summary>
	public enum Multiplicity
	{
		ZeroMany,
		One,
		ZeroOne,
		OneMany,
	}

	/// <summary>
	/// Thrown by the loop checks of the validation when a chain of generalizations or realizations comes back to an element.
	/// </summary>
	public class ValidationLoopException : Exception
	{
		public ValidationLoopException(NamedElement problem)
		{
			Problem = problem;
		}

		public NamedElement Problem { get; private set; }
	}
}

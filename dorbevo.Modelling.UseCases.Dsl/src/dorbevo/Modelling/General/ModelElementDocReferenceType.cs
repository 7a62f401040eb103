/*
 * Serializable enum listing three kinds of documentation reference target.
 */
using System;
using dorbevo.Modelling.General;

namespace dorbevo.Modelling.General
{
	[Serializable()]
	public enum ModelElementDocReferenceType
	{
		URL,
		WorkItem,
		ModelElement,
	}
}

using System;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	public static partial class ConnectAssociation
	{
		/// <summary>
		/// Checks whether the specified model elements can be
		/// used as source and target for an association.
		/// </summary>
		/// <param name="candidateSource">CandidateSource model element.</param>
		/// <param name="candidateTarget">CandidateTarget model element.</param>
		/// <returns>True to allow the candidates, false to reject them.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget == null)
					return false;
				throw new ArgumentNullException("candidateSource");
			}
			if (!CanAcceptSource(candidateSource))
				return false;
			if (candidateTarget == null)
				return true;
			return CanAcceptTarget(candidateTarget);
		}
	}
}

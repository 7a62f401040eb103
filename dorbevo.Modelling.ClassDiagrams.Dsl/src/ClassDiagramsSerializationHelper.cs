/*
 * Gives out one shared ClassDiagramsSerializationHelper through Instance, creating it on first
 * read; the private constructor keeps code outside this class from making others.
 */
using System.Diagnostics;

namespace dorbevo.Modelling.ClassDiagrams
{
	public sealed class ClassDiagramsSerializationHelper : ClassDiagramsSerializationHelperBase
	{
		private ClassDiagramsSerializationHelper()
		{
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ClassDiagramsSerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				if (instance == null)
				{
					instance = new ClassDiagramsSerializationHelper();
				}
				return instance;
			}
		}

		private static ClassDiagramsSerializationHelper instance;
	}
}

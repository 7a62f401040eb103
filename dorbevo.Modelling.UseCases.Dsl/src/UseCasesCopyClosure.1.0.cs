namespace dorbevo.Modelling.UseCases
{
	using System;
	
	using Microsoft.VisualStudio.Modeling;
	
	
	/// <summary>
	/// The element visitor filter for copying an object on a diagram.
	/// </summary>
	[CLSCompliant(true)]
	public class UseCasesCopyClosureBase : CopyClosureFilter
	{
	}

	
	/// <summary>
	/// The element visitor filter for copying an object on a diagram.
	/// </summary>
	[CLSCompliant(true)]
    public class UseCasesCopyClosure : UseCasesCopyClosureBase
    {
    }
	
}

using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	/// <summary>
	/// Represents an object that provides classification types for a BatchFile language.
	/// </summary>
	public interface IBatchFileClassificationTypeProvider
	{
		/// <summary>
		/// Gets the Comment classification type.
		/// </summary>
		IClassificationType Comment { get; }

		/// <summary>
		/// Gets the Identifier classification type.
		/// </summary>
		IClassificationType Identifier { get; }

		/// <summary>
		/// Gets the Keyword classification type.
		/// </summary>
		IClassificationType Keyword { get; }

		/// <summary>
		/// Gets the Number classification type.
		/// </summary>
		IClassificationType Number { get; }

		/// <summary>
		/// Gets the Label classification type.
		/// </summary>
		IClassificationType Label { get; }

		/// <summary>
		/// Gets the BatchFileVariable classification type.
		/// </summary>
		IClassificationType BatchFileVariable { get; }

		/// <summary>
		/// Gets the String classification type.
		/// </summary>
		IClassificationType String { get; }
	}
}

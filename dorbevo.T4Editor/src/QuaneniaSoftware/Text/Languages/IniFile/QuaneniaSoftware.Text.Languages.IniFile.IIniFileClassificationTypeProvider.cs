using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.IniFile
{
	/// <summary>
	/// Represents an object that provides classification types for an IniFile language.
	/// </summary>
	public interface IIniFileClassificationTypeProvider
	{
		/// <summary>
		/// Gets the Label classification type.
		/// </summary>
		IClassificationType Label { get; }

		/// <summary>
		/// Gets the Comment classification type.
		/// </summary>
		IClassificationType Comment { get; }

		/// <summary>
		/// Gets the Identifier classification type.
		/// </summary>
		IClassificationType Identifier { get; }

		/// <summary>
		/// Gets the IniFileNumber classification type.
		/// </summary>
		IClassificationType IniFileNumber { get; }

		/// <summary>
		/// Gets the String classification type.
		/// </summary>
		IClassificationType String { get; }
	}
}

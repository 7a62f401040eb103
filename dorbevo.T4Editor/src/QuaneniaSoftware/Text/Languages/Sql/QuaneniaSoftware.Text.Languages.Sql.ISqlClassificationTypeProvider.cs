using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Sql
{
	/// <summary>
	/// Represents an object that provides classification types for a Sql language.
	/// </summary>
	public interface ISqlClassificationTypeProvider
	{
		/// <summary>
		/// Gets the SqlKeyword classification type.
		/// </summary>
		IClassificationType SqlKeyword { get; }

		/// <summary>
		/// Gets the SqlFunction classification type.
		/// </summary>
		IClassificationType SqlFunction { get; }

		/// <summary>
		/// Gets the SqlOperator classification type.
		/// </summary>
		IClassificationType SqlOperator { get; }

		/// <summary>
		/// Gets the SqlDataType classification type.
		/// </summary>
		IClassificationType SqlDataType { get; }

		/// <summary>
		/// Gets the SqlVariable classification type.
		/// </summary>
		IClassificationType SqlVariable { get; }

		/// <summary>
		/// Gets the SqlSystemVariable classification type.
		/// </summary>
		IClassificationType SqlSystemVariable { get; }

		/// <summary>
		/// Gets the SqlNumber classification type.
		/// </summary>
		IClassificationType SqlNumber { get; }

		/// <summary>
		/// Gets the SqlString classification type.
		/// </summary>
		IClassificationType SqlString { get; }

		/// <summary>
		/// Gets the SqlComment classification type.
		/// </summary>
		IClassificationType SqlComment { get; }
	}
}

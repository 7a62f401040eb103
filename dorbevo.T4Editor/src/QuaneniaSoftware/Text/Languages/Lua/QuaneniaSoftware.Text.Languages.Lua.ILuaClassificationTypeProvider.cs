using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Lua
{
	/// <summary>
	/// Represents an object that provides classification types for a Lua language.
	/// </summary>
	public interface ILuaClassificationTypeProvider
	{
		/// <summary>
		/// Gets the Keyword classification type.
		/// </summary>
		IClassificationType Keyword { get; }

		/// <summary>
		/// Gets the LuaFunction classification type.
		/// </summary>
		IClassificationType LuaFunction { get; }

		/// <summary>
		/// Gets the LuaGlobalVariable classification type.
		/// </summary>
		IClassificationType LuaGlobalVariable { get; }

		/// <summary>
		/// Gets the Operator classification type.
		/// </summary>
		IClassificationType Operator { get; }

		/// <summary>
		/// Gets the Number classification type.
		/// </summary>
		IClassificationType Number { get; }

		/// <summary>
		/// Gets the String classification type.
		/// </summary>
		IClassificationType String { get; }

		/// <summary>
		/// Gets the Comment classification type.
		/// </summary>
		IClassificationType Comment { get; }

		/// <summary>
		/// Gets the Identifier classification type.
		/// </summary>
		IClassificationType Identifier { get; }
	}
}

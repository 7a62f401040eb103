using System;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	[Flags]
	public enum Modifiers {
		None = 0x0,
		Public = 0x1,
		Private = 0x2,
		Family = 0x4,
		Assembly = 0x8,
		Internal = Assembly,
		FamilyOrAssembly = Family | Assembly,
		/// <summary>
		/// AND with AccessMask to isolate accessibility. FamilyOrAssembly then reads as 0xC.
		/// </summary>
		AccessMask = Public | Private | Family | Assembly,
		Abstract = 0x10,
		Virtual = 0x20,
		Override = 0x40,
		Final = 0x80,
		Static = 0x100,
		ReadOnly = 0x200,
		External = 0x400,
		Default = 0x800,
		Async = 0x1000
	}
}

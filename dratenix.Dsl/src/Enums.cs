namespace dratenix.Dsl
{
	/// <summary>
	/// Defines whether or not a type can be constructed.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public enum InheritanceModifier
	{
		/// <summary>
		/// Defines that a type can be inherited from. The type can be constructed with the new keyword.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.InheritanceModifier/None.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		None = 0,

		/// <summary>
		/// Defines that a type is meant for inheriting from, but that it cannot be directly constructed. This is typically used for interfaces or abstract classes that simply define contracts, or provide base implementations.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.InheritanceModifier/Abstract.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Abstract = 1,
		/// <summary>
		/// Defines the type can be directly constructed, but that it cannot be inherited from.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.InheritanceModifier/Sealed.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Sealed = 2,
	}
	/// <summary>
	/// Defines visibility options for a given type.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public enum TypeAccessModifier
	{
		/// <summary>
		/// Defines a type as publicly visible.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.TypeAccessModifier/Public.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Public = 0,
		/// <summary>
		/// Defines a type as privately visible.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.TypeAccessModifier/Private.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Private = 1,
	}
	/// <summary>
	/// Defines the access modifier for a given attribute.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public enum AccessModifier
	{
		/// <summary>
		/// Defines the attribute as publicly accessible.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.AccessModifier/Public.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Public = 0,
		/// <summary>
		/// Defines the attribute as accessible to code within the same assembly as the pattern.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.AccessModifier/Assembly.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Assembly = 1,
		/// <summary>
		/// Defines the attribute as available only within the parent type.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.AccessModifier/Private.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Private = 2,
		/// <summary>
		/// Defines the attribute as available within the parent type and the types that inherit from it.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.AccessModifier/Family.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Family = 3,
		/// <summary>
		/// A combination of Family and Assembly - accessible to inheriting types or to code within the same assembly.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.AccessModifier/FamilyOrAssembly.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		FamilyOrAssembly = 4,
		/// <summary>
		/// A combination of Family and Assembly - accessible only to inheriting types within the same assembly.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.AccessModifier/FamilyAndAssembly.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		FamilyAndAssembly = 5,
	}
	/// <summary>
	/// Defines whether something can only have a single value, or whether it may have many (collection).
	/// </summary>
	[global::System.CLSCompliant(true)]
	public enum Multiplicity
	{
		/// <summary>
		/// Defines something as a collection.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Multiplicity/ZeroMany.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		ZeroMany = 0,
		/// <summary>
		/// Defines something as a singular object.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Multiplicity/One.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		One = 1,
	}
	/// <summary>
	/// Defines fundamental types that are commonly used within C# program code.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public enum SupportedType
	{
		/// <summary>
		/// Defines an attribute as using the Boolean datatype, aka bool.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Boolean.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Boolean = 1,
		/// <summary>
		/// Defines an attribute as using the Int16 datatype, aka short.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Int16.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Int16 = 10,
		/// <summary>
		/// Defines an attribute as using the Int32 datatype, aka int.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Int32.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Int32 = 9,
		/// <summary>
		/// Defines an attribute as using the char datatype, aka Char.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Char.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Char = 4,
		/// <summary>
		/// Defines an attribute as using the string datatype, aka String.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/String.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		String = 11,
		/// <summary>
		/// Defines an attribute as using the byte datatype, aka Byte.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Byte.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Byte = 2,
		/// <summary>
		/// Defines an attribute as using the float datatype, aka Single.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Single.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Single = 8,
		/// <summary>
		/// Defines an attribute as using the Double datatype, aka Double.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Double.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Double = 7,
		/// <summary>
		/// Defines an attribute as using a binary large object, aka byte[].
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/BLOB.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		BLOB = 3,
		/// <summary>
		/// Defines an attribute as using a DateTime, aka System.DateTime.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/DateTime.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		DateTime = 5,
		/// <summary>
		/// Defines an attribute as being of a Decimal type, aka System.Decimal.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Decimal.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Decimal = 6,
		/// <summary>
		/// Defines an attribute as being of a UInt16 type, aka ushort, aka System.UInt16.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/UInt16.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		UInt16 = 12,
		/// <summary>
		/// Defines an attribute as being of a UInt32 type, aka uint, aka System.UInt32.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/UInt32.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		UInt32 = 13,
		/// <summary>
		/// Defines an attribute as being of <see cref="System.Int64"/> type, which can be aliased as long. 
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Int64.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Int64 = 14,
		/// <summary>
		/// Defines an attribute as being of <see cref="System.UInt64"/> type, which can be aliased as ulong.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/UInt64.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		UInt64 = 15,
		/// <summary>
		/// Defines an attribute as being of <see cref="System.SByte"/> type, which can be aliased as sbyte.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/SByte.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		SByte = 16,
		/// <summary>
		/// Defines an attribute as being of <see cref="System.Guid"/>.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.SupportedType/Guid.Description", typeof (global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		Guid = 17,
	}
}

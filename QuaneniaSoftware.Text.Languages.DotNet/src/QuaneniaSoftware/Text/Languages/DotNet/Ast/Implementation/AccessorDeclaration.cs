using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>Represents an accessor declaration.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class AccessorDeclaration : AstNodeBase
	{

		/// <inheritdoc/>
		public override int Id
		{
			get
			{
				return 10001;
			}
		}
		/// <summary>Gets the attr sections.</summary>
		public IList<AttributeSection> AttributeSections
		{
			get
			{
				if (this.attributeSections == null)
					this.attributeSections = new List<AttributeSection>();
				return this.attributeSections;
			}
		}
		/// <summary>Gets a value indicating whether the collection has any children.</summary>
		public bool HasAttributeSections
		{
			get
			{
				if (this.attributeSections != null && this.attributeSections.Count > 0)
					return true;
				return 0 != 0;
			}
		}
		/// <summary>Gets the body.</summary>
		public AccessorBody Body
		{
			get
			{
				return this.body;
			}
			set
			{
				this.body = value;
			}
		}
		/// <summary>Gets the kind.</summary>
		public AccessorKind Kind
		{
			get
			{
				return this.kind;
			}
			set
			{
				this.kind = value;
			}
		}
		/// <summary>Gets the modifiers.</summary>
		public Modifiers Modifiers
		{
			get
			{
				return this.modifiers;
			}
			set
			{
				this.modifiers = value;
			}
		}
		/// <summary>Gets the params.</summary>
		public IList<ParameterDeclaration> Parameters
		{
			get
			{
				if (this.parameters == null)
					this.parameters = new List<ParameterDeclaration>();
				return this.parameters;
			}
		}
		/// <summary>Gets a value indicating whether the collection has any children.</summary>
		public bool HasParameters
		{
			get
			{
				if (this.parameters != null && this.parameters.Count > 0)
					return true;
				return 0 != 0;
			}
		}

private IList<AttributeSection> attributeSections;
private AccessorBody body;
private AccessorKind kind;
private Modifiers modifiers;
private IList<ParameterDeclaration> parameters;
}
}

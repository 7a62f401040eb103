using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation
{

	/// <summary>
	/// Represents an <see cref="IDocumentationProvider"/> which uses a documentation file to provide content.
	/// </summary>
	public class DocumentationProvider : IDocumentationProvider
	{

		private string xml;

		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentationProvider"/> class.
		/// </summary>
		/// <param name="documentation">The internal XML documentation.</param>
		public DocumentationProvider(string documentation)
		{
			// The fragments are wrapped in a single root element so that several sibling elements,
			// such as summary, param and typeparam, can be parsed as one well-formed document.
			this.xml = "<root>" + documentation + "</root>"; 
		}

		/// <summary>
		/// Formats type name representation to its non-limited version.
		/// </summary>
		/// <param name="sb">The <see cref="StringBuilder"/> to append to.</param>
		/// <param name="typeParamDictionary">The type parameter names mapped to their documentation indices, or <c>null</c>.</param>
		/// <param name="typeQualifiedName">The qualified name of the type.</param>
		private static void AppendTypeReferenceVersion(StringBuilder sb, Dictionary<string, string> typeParamDictionary, IQualifiedName typeQualifiedName)
		{
			// A bare single-identifier name with no type arguments that matches a type parameter
			// is written as its index form, so T becomes `0 or ``0 instead of the name T.
			if ((typeQualifiedName.Identifiers != null) && (typeParamDictionary != null) && (typeQualifiedName.Identifiers.Count == 1))
			{
				ISimpleName firstIdentifier = typeQualifiedName.Identifiers[0];
				if ((firstIdentifier != null) && (firstIdentifier.TypeArguments != null) && (firstIdentifier.TypeArguments.Count == 0) && (typeParamDictionary.ContainsKey(firstIdentifier.Text)))
				{
					sb.Append(typeParamDictionary[firstIdentifier.Text]);
					return;
				}
			}

			if (typeQualifiedName.Identifiers != null)
			{
				// Load all the identifiers
				int identifierCounter = 0;
				foreach (var identifier in typeQualifiedName.Identifiers)
				{
					if (identifier != null)
					{
						// The counter advances only for non-null identifiers, so a null entry
						// never produces a leading or doubled period.
						if (identifierCounter++ > 0)
							sb.Append('.');

						sb.Append(identifier.Text);
						if ((identifier.TypeArguments != null) && (identifier.TypeArguments.Count > 0))
						{
							// Type arguments use braces in documentation keys, so List<int> is
							// written as List{int}.
							sb.Append('{');
							for (int typeArgumentIndex = 0; typeArgumentIndex < identifier.TypeArguments.Count; typeArgumentIndex++)
							{
								if (typeArgumentIndex > 0)
									sb.Append(',');

								// A null type argument leaves an empty slot between commas, which
								// keeps the argument count the same.
								if (identifier.TypeArguments[typeArgumentIndex] != null)
									AppendTypeReferenceVersion(sb, typeParamDictionary, identifier.TypeArguments[typeArgumentIndex]);
							}
							sb.Append('}');
						}
					}
				}
			}

			if (typeQualifiedName.HasArrayRankSpecifiers && (typeQualifiedName.ArrayRankSpecifiers != null))
			{
				// Each rank specifier adds one bracket pair, and a rank of n adds n-1 commas. For
				// example, a rank of 2 gives [,] and a rank of 1 gives [].
				foreach (int arrayRankSpecifier in typeQualifiedName.ArrayRankSpecifiers)
				{
					sb.Append('[');
					if (arrayRankSpecifier > 1)
						sb.Append(new string(',', arrayRankSpecifier - 1));
					sb.Append(']');
				}
			}
		}
    
		/// <summary>
		/// Gets a documentation key for the specified type definition.
		/// </summary>
		/// <param name="typeDef">An <see cref="ITypeDefinition"/>.</param>
		/// <returns>The documentation key for the specified type definition.</returns>
		public static string GetDocumentationKey(ITypeDefinition typeDef)
		{
			// A null FullName still yields a key, the bare "T:", rather than an exception.
			if (typeDef == null)
				throw new ArgumentNullException("typeDef");
			
			string fullName = typeDef.FullName;
			if (fullName == null)
				fullName = string.Empty;

			// NOTE: The plus sign (+) is used by the C# compiler to denote that a type
			// is declared within another type.  But the documentation requires that we replace it with a period.
			return "T:" + fullName.Replace('+', '.');
		}

		/// <summary>
		/// Gets a documentation key for the specified type member definition.
		/// </summary>
		/// <param name="typeMemberDef">An <see cref="ITypeMemberDefinition"/>.</param>
		/// <param name="includeDeclaringType">Whether to include the declaring type in the key.</param>
		/// <returns>The documentation key for the specified type member definition.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="typeMemberDef"/> is a <c>null</c> (<c>Nothing</c> in Visual Basic) reference.</exception>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static string GetDocumentationKey(ITypeMemberDefinition typeMemberDef, bool includeDeclaringType)
		{
			if (typeMemberDef == null)
				throw new ArgumentNullException("typeMemberDef");

			StringBuilder sb = new StringBuilder();

			// Add the prefix
			switch (typeMemberDef.Kind)
			{
				case TypeMemberDefinitionKind.Event:
					sb.Append("E:");
					break;
				case TypeMemberDefinitionKind.Field:
					sb.Append("F:");
					break;
				case TypeMemberDefinitionKind.Property:
					sb.Append("P:");
					break;
				// Constructors, operators and every other non-event, non-field, non-property kind
				// share the method prefix.
				default:
					// all others are 'methods'
					sb.Append("M:");
					break;
			}

			// Build a list of type parameters that are valid for the method we're generating a key for
			List<string> parameterTypes = null;

			// Add the containing type, that is what namespace it is defined in, as well as any generic types
			ITypeDefinition containingType = typeMemberDef.DeclaringType;
			if (containingType != null)
			{
				string containingTypeName = typeMemberDef.DeclaringType.FullName ?? string.Empty;
				// When the declaring type is left out, its type parameters are still collected
				// below, so the parameter type forms stay the same either way.
				if (includeDeclaringType)
				{
					sb.Append(containingTypeName.Replace('+', '.'));
					sb.Append('.');
				}

				// Loop through this type and all parent declaring types
				do
				{
					// Each enclosing type inserts its parameters at the front of the list, so
					// outer parameters come before inner ones. For Outer<A>.Inner<B>, Inner gives
					// [B], then Outer gives [A,B], so A maps to `0 and B to `1.
					if ((containingType.IsGenericType) && (containingType.TypeParameters != null) && (containingType.TypeParameters.Count > 0))
					{
						if (parameterTypes == null)
							parameterTypes = new List<string>();
						for (int typeParameterIndex = 0; typeParameterIndex < containingType.TypeParameters.Count; typeParameterIndex++)
						{
							ITypeParameter typeParameter = containingType.TypeParameters[typeParameterIndex];
							parameterTypes.Insert(typeParameterIndex, typeParameter != null ? typeParameter.Name : null);
						}
					}
					containingType = containingType.DeclaringType;
				}
				while (containingType != null);
			}

			// Add the member
			if (typeMemberDef.Kind == TypeMemberDefinitionKind.Constructor)
			{
				// A static constructor is keyed as #cctor and an instance constructor as #ctor.
				if (typeMemberDef.IsStatic)
					sb.Append("#cctor");
				else
					sb.Append("#ctor");
			}
			else
				sb.Append(typeMemberDef.Name);

			Dictionary<string, string> typeParamDictionary = null;
			if ((parameterTypes != null) && (parameterTypes.Count > 0))
			{
				typeParamDictionary = new Dictionary<string, string>();

				int typeParameterIndex = 0;
				foreach (string parameterType in parameterTypes)
				{
					if (parameterType != null)
					{
						// This check leaves the index unchanged for an empty name, so later
						// parameters keep their positions.
						if ((!string.IsNullOrEmpty(parameterType)))
							typeParamDictionary[parameterType] = "`" + (typeParameterIndex);
						typeParameterIndex++;
					}
				}
			}

			// Add generic method type parameters
			if ((typeMemberDef.IsGenericMethod) && (typeMemberDef.TypeParameters != null) && (typeMemberDef.TypeParameters.Count > 0))
			{
				// A generic method adds a double backtick and its arity, for example M``2 for a
				// method with two type parameters.
				sb.Append("``");
				sb.Append(typeMemberDef.TypeParameters.Count);

				if (typeParamDictionary == null)
					typeParamDictionary = new Dictionary<string, string>();
				for (int typeParameterIndex = 0; typeParameterIndex < typeMemberDef.TypeParameters.Count; typeParameterIndex++)
				{
					ITypeParameter typeParameter = typeMemberDef.TypeParameters[typeParameterIndex];
					if ((typeParameter != null) && (!string.IsNullOrEmpty(typeParameter.Name)))
						typeParamDictionary[typeParameter.Name] = "``" + (typeParameterIndex);
				}
			}

			// Add method parameters
			if ((typeMemberDef.Parameters != null) && (typeMemberDef.Parameters.Count > 0))
			{
				// A member with no parameters gets no parentheses at all, because the
				// documentation key format leaves them off.
				sb.Append('(');

				for (int parameterIndex = 0; parameterIndex < typeMemberDef.Parameters.Count; parameterIndex++)
				{
					IParameterDefinition parameterDef = typeMemberDef.Parameters[parameterIndex];
					if ((parameterDef != null) && (parameterDef.Type != null) && (parameterDef.Type.QualifiedName != null))
					{
						if (parameterIndex > 0)
							sb.Append(',');

						AppendTypeReferenceVersion(sb, typeParamDictionary, parameterDef.Type.QualifiedName);

						if ((parameterDef.IsByReference) || (parameterDef.IsOutput))
							sb.Append('@');
					}
				}

				sb.Append(')');
			}

			return sb.ToString();
		}

		/// <summary>
		/// Returns the text of the specified parameter.
		/// </summary>
		/// <param name="name">The name of the parameter.</param>
		/// <returns>The text of the specified parameter; otherwise, <see cref="String.Empty"/>.</returns>
		public string GetParameter(string name)
		{
			if (string.IsNullOrEmpty(name))
				return string.Empty;

			// A fragment that is not well-formed makes the parse throw an XmlException. That
			// exception is swallowed, so the method returns an empty string instead.
			try
			{
				string xmlString = this.xml;
				// The fragment is parsed again on every call. Nothing parsed is cached between
				// calls.
				XDocument doc = XDocument.Parse(xmlString);
				if (doc != null)
				{
					// When several param elements share the same name, only the first one is used.
					XElement element = doc.Root.Elements("param")
						.Where(e => (e.Attribute("name") != null) && (e.Attribute("name").Value == name))
						.FirstOrDefault();
					if (element != null)
					{
						var nodes = element.Nodes();
						// Inner nodes are joined with their markup kept, so nested tags such as
						// see or paramref are returned as XML text, not as plain text.
						return nodes.Aggregate(string.Empty, (current, node) => current + node.ToString()).Trim();
					}
				}
			}
			catch (XmlException)
			{
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns the text of the element, which should correspond with a C# Summary.
		/// </summary>
		/// <returns>The text of the element; otherwise, <see cref="String.Empty"/>.</returns>
		public string GetSummary()
		{
			try
			{
				string xmlString = this.xml;
				XDocument doc = XDocument.Parse(xmlString);
				if (doc != null)
				{
					// Only the first summary element directly under the root is read.
					XElement element = doc.Root.Element("summary");
					if (element != null)
					{
						var nodes= element.Nodes();
						return nodes.Aggregate(string.Empty, (current, node) => current + node.ToString()).Trim();
					}
				}
			}
			catch (XmlException)
			{
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns the text of the specified type parameter.
		/// </summary>
		/// <param name="name">The name of the parameter.</param>
		/// <returns>The text of the specified type parameter; otherwise, <see cref="String.Empty"/>.</returns>
		public string GetTypeParameter(string name)
		{
			if (string.IsNullOrEmpty(name))
				return string.Empty;

			try
			{
				string xmlString = this.xml;
				XDocument doc = XDocument.Parse(xmlString);
				if (doc != null)
				{
					// This matches on the name attribute in the same way as GetParameter, but
					// looks at typeparam elements instead.
					XElement element = doc.Root.Elements("typeparam")
						.Where(e => (e.Attribute("name") != null) && (e.Attribute("name").Value == name))
						.FirstOrDefault();
					if (element != null)
					{
						var nodes = element.Nodes();
						return nodes.Aggregate(string.Empty, (current, node) => current + node.ToString()).Trim();
					}
				}
			}
			catch (XmlException)
			{
			}

			return string.Empty;
		}
	}

}

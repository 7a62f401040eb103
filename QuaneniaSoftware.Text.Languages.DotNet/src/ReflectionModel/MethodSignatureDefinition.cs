/*
 * Keeps a method's parameters and return type in internal fields that subclasses fill and the
 * overridden properties expose.
 */
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
namespace ReflectionModel {
	internal class MethodSignatureDefinition : TypeMemberDefinitionBase {
		internal ParameterCollection parameters;
		internal ITypeReference returnType;
		public override IParameterDefinitionCollection Parameters {
			get {
				// A signature never given a parameter list reports the shared empty collection
				// instead of null.
				if (this.parameters == null) {
					return ParameterCollection.EmptyCollection;
				}
				return this.parameters;
			}
		}
		public override ITypeReference ReturnType {
			get {
				return this.returnType;
			}
		}
	}
}

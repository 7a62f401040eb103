using System.Xml.Linq;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {
	internal static class XmlCommentSupport {
		public static readonly XName XmlAnonymous = "anonymous";
		public static readonly XName XmlName = "name";
		public static readonly XName XmlParam = "param";
		public static readonly XName XmlParamRef = "paramref";
		public static readonly XName XmlSee = "see";
		public static readonly XName XmlTypeParam = "typeparam";
	}
}

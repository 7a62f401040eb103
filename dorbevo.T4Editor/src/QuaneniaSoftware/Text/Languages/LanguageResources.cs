// The language definitions' string resources are not part of the project: these accessors are
// declared only, and each throws.
using System;

internal static class LexerResources
{
	internal static class StringResolver
	{
		/// <summary>
		/// Every index throws NotSupportedException, so any string lookup fails at the call itself.
		/// No value is cached or substituted.
		/// </summary>
		internal static string ResolveString(int index)
		{
			throw new NotSupportedException("The string table is not part of the project.");
		}
	}
}

namespace QuaneniaSoftware.Properties
{
	internal static class Resources
	{
		/// <summary>
		/// Each property below returns this, so reading any of them throws rather than yielding
		/// null or an empty name.
		/// </summary>
		private static string Missing { get { throw new NotSupportedException("The string table is not part of the project."); } }

		internal static string ClassificationType_Comment { get { return Missing; } }
		internal static string ClassificationType_Keyword { get { return Missing; } }
		internal static string ClassificationType_Number { get { return Missing; } }
		internal static string ClassificationType_Operator { get { return Missing; } }
		internal static string ClassificationType_RubyIgnored { get { return Missing; } }
		internal static string ClassificationType_RubyVariable { get { return Missing; } }
		internal static string ClassificationType_String { get { return Missing; } }
		internal static string Language_Ruby_Example_Text { get { return Missing; } }
		internal static string Language_Ruby_Name { get { return Missing; } }
	}
}

namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	internal static class Resources
	{
		/// <summary>
		/// Reading this throws, the same as the Missing accessors in the other resource classes.
		/// </summary>
		internal static string ClassificationTypeVariableDisplayName { get { throw new NotSupportedException("The string table is not part of the project."); } }
	}
}

namespace dorbevo.Text.TextLocalizer
{
	internal static class LanguageTextResources
	{
		private static string Missing { get { throw new NotSupportedException("The string table is not part of the project."); } }

		internal static string GenericExampleText { get { return Missing; } }
		internal static string JavadocCommentClassificationTypeName { get { return Missing; } }
		internal static string JavadocCommentTagClassificationTypeName { get { return Missing; } }
	}
}

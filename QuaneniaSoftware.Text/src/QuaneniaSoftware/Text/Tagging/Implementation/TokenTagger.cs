using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Tagging.Implementation
{
	/// <summary>
	/// Represents an <see cref="ITagger{T}"/> backed by an <see cref="ITokenizer"/>, which provides languages with a quick way to create tagged token classifications.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tagger")]
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public partial class TokenTagger : TaggerBase<ITokenTag>, IKeyedObject, IOrderable, ITagger<IClassificationTag>
	{
	}
}

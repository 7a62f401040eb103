using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Tagging;
using QuaneniaSoftware.Text.Lexing;
using Support;

namespace T4Editor
{
	internal sealed partial class T4ClassifierProvider
	{
		/// <summary>
		/// One classifier per buffer, kept in the buffer's properties until it is disposed.
		/// </summary>
		public IClassifier GetClassifier(ITextBuffer buffer)
		{
			return buffer.Properties.GetOrCreateSingletonProperty<T4Classifier>(() => new T4Classifier(buffer, TagAggregatorFactory.CreateTagAggregator<T4Tag>(buffer), ClassificationTypeRegistry, FormatMapService));
		}
	}

	internal sealed partial class T4Classifier
	{
		public event EventHandler<ClassificationChangedEventArgs> ClassificationChanged;

		/// <summary>
		/// Classifies each token of the span by the classification type whose name is the key of
		/// the token's classification; tokens without a known type are left unclassified.
		/// </summary>
		public IList<ClassificationSpan> GetClassificationSpans(SnapshotSpan span)
		{
			var spans = new List<ClassificationSpan>();
			if (this.hasDisposed)
				return spans;
			foreach (IMappingTagSpan<T4Tag> tagSpan in this.tagAggregator.GetTags(span))
			{
				var token = tagSpan.Tag.token as IMergableToken;
				if (token == null || token.ClassificationType == null)
					continue;
				IClassificationType type = this.classificationTypeCache.GetClassificationType(token.ClassificationType.Key);
				if (type == null)
					continue;
				foreach (SnapshotSpan tokenSpan in tagSpan.Span.GetSpans(span.Snapshot))
					spans.Add(new ClassificationSpan(tokenSpan, type));
			}
			return spans;
		}

		private void OnContentTypeChanged(object sender, ContentTypeChangedEventArgs e)
		{
			// A buffer that leaves the template content type loses its classifier.
			if (e.AfterContentType != null && e.AfterContentType.TypeName != StringResolver.ResolveString(1596))
				this.Dispose();
		}
	}

	partial class ClassificationTypeCache
	{
		/// <summary>
		/// Returns the classification type of that name, or null when the registry has none.
		/// </summary>
		internal IClassificationType GetClassificationType(string name)
		{
			IClassificationType type;
			return name != null && this._classDictionary.TryGetValue(name, out type) ? type : null;
		}
	}
}

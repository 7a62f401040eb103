using System;
using System.ComponentModel.Composition;

using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace T4Editor
{
	#region Classifier provider and classifier

	/// <summary>
	/// Provides classification information to editor clients.
	/// This is declared as a MEF exported type.
	/// </summary>
	[ContentType("dorbevoT4")]
	[TagType(typeof(ClassificationTag))]
	[Export(typeof(IClassifierProvider))]
	internal sealed partial class T4ClassifierProvider : IClassifierProvider
	{
		/// <summary>
		/// Defines the content type that the tagger, the classifier and the extension mappings
		/// below all refer to by the same name.
		/// </summary>
		[Export]
		[Name("dorbevoT4")]
		[BaseDefinition("code")]
		internal static ContentTypeDefinition T4ContentType;

		/// <summary>
		/// Files with these extensions open with the template content type, which brings in the
		/// tagger and classifier.
		/// </summary>
		[Export]
		[FileExtension(".t4")]
		[ContentType("dorbevoT4")]
		internal static FileExtensionToContentTypeDefinition T4FileExtension;

		[Export]
		[FileExtension(".tt")]
		[ContentType("dorbevoT4")]
		internal static FileExtensionToContentTypeDefinition TtFileExtension;

		[Export]
		[FileExtension(".ttinclude")]
		[ContentType("dorbevoT4")]
		internal static FileExtensionToContentTypeDefinition TtIncludeFileExtension;

		/// <summary>
		/// Imports are filled in by MEF on composition and stay null until then.
		/// </summary>
		[Import]
		internal IClassificationTypeRegistryService ClassificationTypeRegistry;

		[Import]
		internal IEditorFormatMapService FormatMapService;

		[Import]
		internal IBufferTagAggregatorFactoryService TagAggregatorFactory;
	}

	/// <summary>
	/// The object that associates the classifier with the buffer.
	/// </summary>
	internal sealed partial class T4Classifier : IDisposable, IClassifier
	{
		#region Instance Members
		/// <summary>
		/// The buffer the classifier will be applied to.
		/// </summary>
		private ITextBuffer buffer;
		/// <summary>
		/// The aggregator delivering the tags of the buffer.
		/// </summary>
		private ITagAggregator<T4Tag> tagAggregator;
		/// <summary>
		/// The cache of the known classification types.
		/// </summary>
		private ClassificationTypeCache classificationTypeCache;
		private bool hasDisposed;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="T4Classifier"/> class.
		/// </summary>
		internal T4Classifier(ITextBuffer buffer, ITagAggregator<T4Tag> tagAggregator, IClassificationTypeRegistryService typeService, IEditorFormatMapService formatMapService)
		{
			this.buffer = buffer;
			// The handler is detached again in Dispose; without that the buffer would keep this
			// classifier alive.
			this.buffer.ContentTypeChanged += new EventHandler<ContentTypeChangedEventArgs>(OnContentTypeChanged);
			this.tagAggregator = tagAggregator;
			// All classifiers share one cache, built from the first registry service passed in.
			this.classificationTypeCache = ClassificationTypeCache.DataCache(typeService);
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes the classifier.
		/// </summary>
		public void Dispose()
		{
			// Guards so the handler is removed and the aggregator disposed only once.
			if (!this.hasDisposed)
			{
				GC.SuppressFinalize(this);

				this.hasDisposed = true;
				if (this.buffer != null)
				{
					this.buffer.ContentTypeChanged -= new EventHandler<ContentTypeChangedEventArgs>(OnContentTypeChanged);
					// Dropping the property lets a new classifier be made for the buffer later.
					buffer.Properties.RemoveProperty(typeof(T4Classifier));
					// Clearing the buffer stops a second unsubscribe and lets the buffer be
					// collected.
					this.buffer = null;
				}
				if (this.tagAggregator != null)
					this.tagAggregator.Dispose();
			}
		}
		#endregion
	}
	#endregion
}

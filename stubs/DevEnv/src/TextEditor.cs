// The IDE's text editor, as far as DevEnv needs it: a file whose extension a FileExtensionToContentTypeDefinition export
// maps to a content type is held in a text buffer here, and the tagger and classifier providers exported for that content
// type are created as MEF creates them (each [Import] gets a stand-in service) and asked for their tags. The buffer, its
// snapshot and the services are EditorObject proxies answering only the members the providers call.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace DevEnv
{
	public partial class Host
	{
		private const string EditorExtensions = "dorbevo.T4Editor.dll";

		private static object Attribute(MemberInfo member, string name)
		{
			return CustomAttributeData.GetCustomAttributes(member).Where(a => a.AttributeType.Name == name)
				.Select(a => a.ConstructorArguments.Count > 0 ? a.ConstructorArguments[0].Value : a).FirstOrDefault();
		}

		/// <summary>The types of an assembly that Mono can load (some of the editor's need WPF, which Mono lacks).</summary>
		private static Type[] LoadableTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return e.Types.Where(t => t != null).ToArray();
			}
		}

		private bool OpenInTextEditor(string fileName)
		{
			Type[] types = LoadableTypes(Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, EditorExtensions)));
			string contentType = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => f.FieldType == typeof(FileExtensionToContentTypeDefinition)
					&& string.Equals((string)Attribute(f, "FileExtensionAttribute"), Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase))
				.Select(f => (string)Attribute(f, "ContentTypeAttribute")).FirstOrDefault();
			if (contentType == null)
				return false;
			string text = File.ReadAllText(fileName);
			ITextBuffer buffer = null;
			IContentType bufferContentType = EditorObject.Create<IContentType>(new Members { { "get_TypeName", a => contentType } });
			ITextSnapshot snapshot = EditorObject.Create<ITextSnapshot>(new Members
			{
				{ "get_TextBuffer", a => buffer }, { "get_ContentType", a => bufferContentType }, { "get_Length", a => text.Length }, { "GetText", a => text }
			});
			PropertyCollection properties = new PropertyCollection();
			buffer = EditorObject.Create<ITextBuffer>(new Members
			{
				{ "get_ContentType", a => bufferContentType }, { "get_CurrentSnapshot", a => snapshot }, { "get_Properties", a => properties }
			});
			properties.AddProperty(typeof(ITextDocument), EditorObject.Create<ITextDocument>(new Members { { "get_FilePath", a => fileName }, { "get_TextBuffer", a => buffer } }));
			SnapshotSpan all = new SnapshotSpan(snapshot, 0, snapshot.Length);
			foreach (Type type in types.Where(t => Attribute(t, "ExportAttribute") != null && (string)Attribute(t, "ContentTypeAttribute") == contentType && IsProvider(t)))
			{
				Out.WriteLine(type.FullName + ":");
				try
				{
					object provider = Activator.CreateInstance(type, true);
					foreach (FieldInfo import in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(ImportAttribute), false)))
						import.SetValue(provider, new EditorObject(import.FieldType, new Members()).GetTransparentProxy());
					IClassifierProvider classifierProvider = provider as IClassifierProvider;
					if (classifierProvider != null)
					{
						foreach (ClassificationSpan span in classifierProvider.GetClassifier(buffer).GetClassificationSpans(all))
							Out.WriteLine("  {0} {1}", span.Span.Span, span.ClassificationType.Classification);
						continue;
					}
					ITagger<ITag> tagger = (ITagger<ITag>)typeof(ITaggerProvider).GetMethod("CreateTagger").MakeGenericMethod((Type)Attribute(type, "TagTypeAttribute"))
						.Invoke(provider, new object[] { buffer });
					foreach (ITagSpan<ITag> tag in tagger.GetTags(new NormalizedSnapshotSpanCollection(all)))
					{
						ErrorTag error = tag.Tag as ErrorTag;
						IOutliningRegionTag region = tag.Tag as IOutliningRegionTag;
						Out.WriteLine("  {0} {1}", tag.Span.Span, error != null ? error.ErrorType + " " + error.ToolTipContent : region != null ? region.CollapsedForm : tag.Tag);
					}
				}
				catch (Exception e)
				{
					Out.WriteLine("  stops: " + e.GetBaseException().Message);
				}
			}
			return true;
		}

		private static bool IsProvider(Type type)
		{
			try
			{
				return typeof(ITaggerProvider).IsAssignableFrom(type) || typeof(IClassifierProvider).IsAssignableFrom(type);
			}
			catch (TypeLoadException)
			{
				// Types built on WPF classes do not load under Mono.
				return false;
			}
		}

		private class Members : Dictionary<string, Func<object[], object>>
		{
		}

		/// <summary>An editor object of an interface: the members in its table answer, the others return null.</summary>
		private class EditorObject : RealProxy
		{
			private readonly Members members;

			public EditorObject(Type type, Members members) : base(type)
			{
				this.members = members;
			}

			public static T Create<T>(Members members)
			{
				return (T)new EditorObject(typeof(T), members).GetTransparentProxy();
			}

			public override IMessage Invoke(IMessage message)
			{
				IMethodCallMessage call = (IMethodCallMessage)message;
				Func<object[], object> member;
				return new ReturnMessage(members.TryGetValue(call.MethodName, out member) ? member(call.Args) : null, null, 0, call.LogicalCallContext, call);
			}
		}
	}
}

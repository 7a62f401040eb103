/*
 * Supplies assembly documentation from two sources: a file on disk, reopened on every GetStream
 * call, and comments already attached to type and member definitions. The file-backed class
 * remembers the file's UTC write time and length and calls the base Refresh whenever either
 * changes.
 */
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation {
	public class FileAssemblyDocumentation : StreamAssemblyDocumentationBase {
		/// <summary>
		/// Null until the first successful open; with fileLength it holds the last file state seen.
		/// </summary>
		private System.Nullable<System.DateTime> lastWriteTimeUtc;
		private long fileLength;
		private string path;
		public FileAssemblyDocumentation(string path) {
			if (string.IsNullOrEmpty(path)) {
				throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19934));
			}
			this.path = path;
		}
		protected override System.IO.Stream GetStream() {
			try {
				if (System.IO.File.Exists(this.path)) {
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(this.path);
					System.DateTime writeTimeUtc = fileInfo.LastWriteTime.ToUniversalTime();
					long length = fileInfo.Length;
					System.DateTime? previousWriteTimeUtc = this.lastWriteTimeUtc;
					// True on the first call, when no time is stored yet, and afterwards when time
					// or size differs; for example, the same time with length 1200 against 1100
					// still refreshes.
					if ((!previousWriteTimeUtc.HasValue || !(writeTimeUtc == previousWriteTimeUtc.GetValueOrDefault())) || !(length == this.fileLength)) {
						this.lastWriteTimeUtc = writeTimeUtc;
						this.fileLength = length;
						this.Refresh();
					}
					return System.IO.File.OpenRead(this.path);
				}
			} catch (System.ArgumentException) {
			} catch (System.IO.DirectoryNotFoundException) {
			} catch (System.IO.FileNotFoundException) {
			} catch (System.NotSupportedException) {
			} catch (System.IO.PathTooLongException) {
			} catch (System.Security.SecurityException) {
			} catch (System.UnauthorizedAccessException) {
			}
			// Reached when the file does not exist or a caught path, access or security exception
			// occurs, so callers get null instead of a stream.
			return null;
		}
	}
}
namespace ReflectionModel {
	internal class AssemblyDocumentationProvider : IAssemblyDocumentation {
		public IDocumentationProvider GetDocumentation(ITypeDefinition typeDefinition) {
			if (typeDefinition == null) {
				throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19900));
			}
			// A null or empty comment yields null rather than a provider; the member overload
			// below does the same.
			string comment = typeDefinition.DocumentationComment;
			if (!string.IsNullOrEmpty(comment)) {
				return new DocumentationProvider(comment);
			}
			return null;
		}
		public IDocumentationProvider GetDocumentation(ITypeMemberDefinition memberDefinition) {
			if (memberDefinition == null) {
				throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19913));
			}
			string comment = memberDefinition.DocumentationComment;
			if (!string.IsNullOrEmpty(comment)) {
				return new DocumentationProvider(comment);
			}
			return null;
		}
	}
}

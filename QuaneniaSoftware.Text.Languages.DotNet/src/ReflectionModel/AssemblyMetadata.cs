/*
 * Holds an assembly file's location together with its last write time and size, which are filled
 * only when the file exists and FileInfo can read it. The parameterless constructor leaves all
 * three values null.
 */
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using System.IO;
using System.Reflection;

namespace ReflectionModel {
	internal class AssemblyMetadata: IBinaryAssemblyMetadata {
		public AssemblyMetadata() {}

		public AssemblyMetadata(string location) {
			this.Location = location;
			// Size and time stay null when location is null, the file is missing, or FileInfo
			// throws one of the caught exceptions.
			if (location != null && File.Exists(location)) {
				try {
					FileInfo fileInfo = new FileInfo(location);
					// Stored as UTC, so comparisons do not depend on the local time zone.
					this.LastModifiedDateTime = fileInfo.LastWriteTime.ToUniversalTime();
					this.Size = fileInfo.Length;
				}
				catch(ArgumentException) {}
				catch(NotSupportedException) {}
				catch(PathTooLongException) {}
				catch(System.Security.SecurityException) {}
				catch(UnauthorizedAccessException) {}
			}
		}

		public DateTime? LastModifiedDateTime { get; set; }
		public string Location { get; set; }
		public long? Size { get; set; }
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Xml;
using ReflectionModel;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation {

	/// <summary>
	/// Represents the base class for definitions of type members.
	/// </summary>
	public abstract class TypeMemberDefinitionBase : IReflectionDefinition, ITypeMemberReference, ITypeMemberDefinition {

		[Flags]
		internal enum TypeMemberFlags : long {
			None = 0,
			Constructor = 1,
			Event = 2,
			Field = 4,
			Method = 8,
			Operator = 16,
			Property = 32,
			KindMask = 63,
			Private = 64,
			Assembly = 128,
			Family = 256,
			FamilyOrAssembly = 384,
			Public = 512,
			AccessMask = 960,
			GetAccessorRestricted = 1024,
			SetAccessorRestricted = 2048,
			Flag3072 = 3072,
			PrivateAccessor = 4096,
			AssemblyAccessor = 8192,
			FamilyAccessor = 16384,
			Flag24576 = 24576,
			Flag28672 = 28672,
			Abstract = 32768,
			Advanced = 65536,
			Async = 131072,
			Default = 262144,
			Extension = 524288,
			Final = 1048576,
			GenericMethod = 2097152,
			GenericMethodDefinition = 4194304,
			Hidden = 8388608,
			Literal = 16777216,
			Obsolete = 33554432,
			ReadOnly = 67108864,
			Static = 134217728,
			Virtual = 268435456,
			WriteOnly = 536870912,
			AttributeTargetsMethod = 0x100000000,
			AttributeTargetsProperty = 0x200000000,
			HasFixedAttribute = 0x400000000,
		}

		/// <summary>
		/// Gets the access for the type member.
		/// </summary>
		public TypeMemberAccess Access {
			get {
				// FamilyOrAssembly (384) is Assembly (128) plus Family (256), so the whole masked
				// value is compared rather than single bits. A value with no access bits, or any
				// unlisted combination, maps to Private.
				switch ((this.MemberFlags & TypeMemberFlags.AccessMask)) {
					case TypeMemberFlags.Assembly: return TypeMemberAccess.Assembly;
					case TypeMemberFlags.Family: return TypeMemberAccess.Family;
					case TypeMemberFlags.FamilyOrAssembly: return TypeMemberAccess.FamilyOrAssembly;
					case TypeMemberFlags.Public: return TypeMemberAccess.Public;
					default: return TypeMemberAccess.Private;
				}
			}
		}

		/// <summary>
		/// Gets the declaring type.
		/// </summary>
		/// <value>The declaring type.</value>
		public ITypeDefinition DeclaringType {
			get {
				return this.OwningType;
			}
		}

		/// <summary>
		/// Gets the definition's documentation comment.
		/// </summary>
		/// <value>A <see cref="string"/> containing the definition's documentation comment.</value>
		public string DocumentationComment {
			get {
				return this.DocumentationText;
			}
		}

		/// <summary>
		/// Gets the extension type.
		/// </summary>
		/// <value>The extension type.</value>
		public ITypeDefinition ExtensionType {
			get {
				return null;
			}
		}

		/// <summary>
		/// Gets whether the definition represents an abstract method.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents an abstract method; otherwise, <c>false</c>.
		/// </value>
		public bool IsAbstract {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Abstract) == TypeMemberFlags.Abstract);
			}
		}

		/// <summary>
		/// Gets whether the definition represents an advanced member.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents an advanced member; otherwise, <c>false</c>.
		/// </value>
		public bool IsAdvanced {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Advanced) == TypeMemberFlags.Advanced);
			}
		}

		/// <summary>
		/// Gets whether the definition represents an async method.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents an async method; otherwise, <c>false</c>.
		/// </value>
		public bool IsAsync {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Async) == TypeMemberFlags.Async);
			}
		}

		/// <summary>
		/// Gets whether the definition represents a default member.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a default member; otherwise, <c>false</c>.
		/// </value>
		public bool IsDefault {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Default) == TypeMemberFlags.Default);
			}
		}

		/// <summary>
		/// Gets whether the definition represents an extension method or property.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents an extension method or property; otherwise, <c>false</c>.
		/// </value>
		public bool IsExtension {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Extension) == TypeMemberFlags.Extension);
			}
		}

		/// <summary>
		/// Gets whether the definition represents an implicit default constructor.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents an implicit default constructor; otherwise, <c>false</c>.
		/// </value>
		public virtual bool IsImplicitDefaultConstructor {
			get {
				return false;
			}
		}

		/// <summary>
		/// Gets whether the definition represents a final method.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a final method; otherwise, <c>false</c>.
		/// </value>
		public bool IsFinal {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Final) == TypeMemberFlags.Final);
			}
		}

		/// <summary>
		/// Gets whether the definition represents a generic method.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a generic method; otherwise, <c>false</c>.
		/// </value>
		public bool IsGenericMethod {
			get {
				return ((this.MemberFlags & TypeMemberFlags.GenericMethod) == TypeMemberFlags.GenericMethod);
			}
		}

		/// <summary>
		/// Gets whether the definition represents a generic method definition.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a generic method definition; otherwise, <c>false</c>.
		/// </value>
		public bool IsGenericMethodDefinition {
			get {
				return ((this.MemberFlags & TypeMemberFlags.GenericMethodDefinition) == TypeMemberFlags.GenericMethodDefinition);
			}
		}

		/// <summary>
		/// Gets whether the member definition is hidden.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a hidden member; otherwise, <c>false</c>.
		/// </value>
		public bool IsHidden {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Hidden) == TypeMemberFlags.Hidden);
			}
		}

		/// <summary>
		/// Gets whether the member definition is a compile-time constant.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a literal member; otherwise, <c>false</c>.
		/// </value>
		public bool IsLiteral {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Literal) == TypeMemberFlags.Literal);
			}
		}

		/// <summary>
		/// Gets whether the member definition is marked as obsolete.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition is marked as obsolete; otherwise, <c>false</c>.
		/// </value>
		public bool IsObsolete {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Obsolete) == TypeMemberFlags.Obsolete);
			}
		}

		/// <summary>
		/// Gets whether the definition represents a read-only field; such fields are initializable, unlike literal members.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a read-only field; otherwise, <c>false</c>.
		/// </value>
		public bool IsReadOnly {
			get {
				return ((this.MemberFlags & TypeMemberFlags.ReadOnly) == TypeMemberFlags.ReadOnly);
			}
		}

		/// <summary>
		/// Gets whether the definition represents a static member.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a static member; otherwise, <c>false</c>.
		/// </value>
		public bool IsStatic {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Static) == TypeMemberFlags.Static);
			}
		}

		/// <summary>
		/// Gets whether the definition represents a virtual method.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents a virtual method; otherwise, <c>false</c>.
		/// </value>
		public bool IsVirtual {
			get {
				return ((this.MemberFlags & TypeMemberFlags.Virtual) == TypeMemberFlags.Virtual);
			}
		}

		/// <summary>
		/// Gets whether the member definition is a write-only property.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition is a write-only property; otherwise, <c>false</c>.
		/// </value>
		public bool IsWriteOnly {
			get {
				return ((this.MemberFlags & TypeMemberFlags.WriteOnly) == TypeMemberFlags.WriteOnly);
			}
		}

		/// <summary>
		/// Gets the member kind.
		/// </summary>
		/// <value>The member kind.</value>
		public TypeMemberDefinitionKind Kind {
			get {
				// Each kind is one bit. A value with no kind bit, or with several kind bits set
				// (for example 9 = Constructor | Method), falls through to Unknown.
				switch ((this.MemberFlags & TypeMemberFlags.KindMask)) {
					case TypeMemberFlags.Constructor: return TypeMemberDefinitionKind.Constructor;
					case TypeMemberFlags.Event: return TypeMemberDefinitionKind.Event;
					case TypeMemberFlags.Field: return TypeMemberDefinitionKind.Field;
					case TypeMemberFlags.Method: return TypeMemberDefinitionKind.Method;
					case TypeMemberFlags.Operator: return TypeMemberDefinitionKind.Operator;
					case TypeMemberFlags.Property: return TypeMemberDefinitionKind.Property;
					default: return TypeMemberDefinitionKind.Unknown;
				}
			}
		}
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name {
			get {
				return this.MemberName;
			}
		}

		/// <summary>
		/// Gets the parameters.
		/// </summary>
		/// <value>An <see cref="IParameterDefinitionCollection"/> containing the parameters.</value>
		public virtual IParameterDefinitionCollection Parameters {
			get {
				return ParameterCollection.EmptyCollection; // Empty collection
			}
		}

		/// <summary>
		/// Gets the return type.
		/// </summary>
		/// <value>An <see cref="ITypeReference"/> representing the return type.</value>
		public virtual ITypeReference ReturnType {
			get {
				return null; // No return type by default
			}
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString() {
			return (Resources2.ResourceStrings.GetStringAt(19836) + this.MemberName + Resources2.ResourceStrings.GetStringAt(6026));
		}

		/// <summary>
		/// Gets the type arguments.
		/// </summary>
		/// <value>An <see cref="ITypeReferenceCollection"/> containing the type arguments.</value>
		public virtual ITypeReferenceCollection TypeArguments {
			get {
				return TypeReferenceCache.EmptyCollection; // Empty collection
			}
		}

		/// <summary>
		/// Gets the type parameters.
		/// </summary>
		/// <value>An <see cref="ITypeParameterCollection"/> containing the type parameters.</value>
		public virtual ITypeParameterCollection TypeParameters {
			get {
				return TypeParameterCollection.Empty; // Empty collection
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeMemberDefinitionBase"/> class.
		/// </summary>
		protected TypeMemberDefinitionBase() {
		}

        internal ITypeDefinition OwningType;
        internal string DocumentationText;
        internal TypeMemberDefinitionBase.TypeMemberFlags MemberFlags;
        internal string MemberName;

    }

	/// <summary>
	/// Defines a constructor definition.
	/// </summary>
	public class ConstructorDefinition : TypeMemberDefinitionBase {

		/// <summary>
		/// Gets the parameters.
		/// </summary>
		/// <value>An <see cref="IParameterDefinitionCollection"/> containing the parameters.</value>
		public override IParameterDefinitionCollection Parameters {
			get {
				if (this.ParameterList == null)
					return ParameterCollection.EmptyCollection;

				return this.ParameterList;
			}
		}

		/// <summary>
		/// Gets the return type.
		/// </summary>
		/// <value>An <see cref="ITypeReference"/> representing the return type.</value>
		public override ITypeReference ReturnType {
			get {
				// A constructor reports its declaring type as its return type, so it may be null
				// if OwningType was never set.
				return this.DeclaringType;
			}
		}

		internal ParameterCollection ParameterList;
		
	}
	
	
	/// <summary>
	/// Represents an implicit default constructor.
	/// </summary>
	public class ImplicitDefaultConstructorDefinition : ConstructorDefinition {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ImplicitDefaultConstructorDefinition"/> class.
		/// </summary>
		/// <param name="declaringType">A <see cref="ITypeDefinition"/> representing the default constructor's declaring type.</param>
		public ImplicitDefaultConstructorDefinition(ITypeDefinition declaringType) {
			this.OwningType = declaringType;
			// An implicit default constructor is always public and takes no parameters:
			// ParameterList stays null, so Parameters returns the empty collection.
			this.MemberFlags = TypeMemberFlags.Constructor | TypeMemberFlags.Public;
			this.MemberName = Resources2.ResourceStrings.GetStringAt(19873);
		}

		/// <summary>
		/// Gets whether the definition represents an implicit default constructor.
		/// </summary>
		/// <value>
		/// <c>true</c> if the definition represents an implicit default constructor; otherwise, <c>false</c>.
		/// </value>
		public override bool IsImplicitDefaultConstructor {
			get {
				return true;
			}
		}
	}

		
	/// <summary>
	/// Provides a base class for accessing assembly documentation via a stream.
	/// </summary>
	public abstract class StreamAssemblyDocumentationBase : IAssemblyDocumentation {
		/// <summary>
		/// This is a soft limit. Trimming happens just before an insert and only removes entries
		/// beyond this count, so the list can hold one entry more than this value.
		/// </summary>
		private const int MaxCachedEntryCount = 30; // Limit on stored documentation entries

		private List<StreamAssemblyDocumentationBase.DocumentationEntry> cachedEntries = new List<StreamAssemblyDocumentationBase.DocumentationEntry>();
		/// <summary>
		/// Maps the hash code of a member key to the byte offsets of every element whose key has
		/// that hash. Several keys can share a hash, so each candidate is checked against the real
		/// key when it is read. The map is null until the first seekable lookup builds it, and
		/// Refresh sets it back to null.
		/// </summary>
		private Dictionary<int, int[]> positionIndex;
		private object syncLock = new object();
		/// <summary>
		/// This delegate is created once and shared by all instances, so the scan loop does not
		/// allocate a new delegate for every buffer.
		/// </summary>
		private static Predicate<byte> lineBreakPredicate;

		/// <summary>
		/// Initializes a new instance of the <see cref="StreamAssemblyDocumentationBase"/> class.
		/// </summary>
		protected StreamAssemblyDocumentationBase() {
		}

		/// <summary>
		/// Gets the documentation for the specified type definition.
		/// </summary>
		/// <param name="typeDef">An <see cref="ITypeDefinition"/> representing a type definition.</param>
		/// <returns>An <see cref="IDocumentationProvider"/> containing the documentation for the specified type definition.</returns>
		public IDocumentationProvider GetDocumentation(ITypeDefinition typeDef) {
			if (typeDef == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19900));

			// Synchronize all access
			lock (this.syncLock) {
				string key = DocumentationProvider.GetDocumentationKey(typeDef);
				if (!string.IsNullOrEmpty(key))
					return GetDocumentation(key);
				return null;
			}
		}

		/// <summary>
		/// Gets the documentation for the specified type member definition.
		/// </summary>
		/// <param name="typeMemberDef">An <see cref="ITypeMemberDefinition"/> representing a type member definition.</param>
		/// <returns>An <see cref="IDocumentationProvider"/> containing the documentation for the specified type member definition.</returns>
		public IDocumentationProvider GetDocumentation(ITypeMemberDefinition typeMemberDef) {
			if (typeMemberDef == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19913));

			// Specialized members are unwrapped down to the innermost wrapped definition. The
			// documentation key is taken from that definition, not from the specialized wrapper.
			SpecializedMember specializedMember = typeMemberDef as SpecializedMember;
			while (specializedMember != null) {
				typeMemberDef = specializedMember.WrappedTypeMemberDefinition;
				specializedMember = typeMemberDef as SpecializedMember;
			}

			// Synchronize all access
			lock (this.syncLock) {
				string key = DocumentationProvider.GetDocumentationKey(typeMemberDef, true);
				if (!string.IsNullOrEmpty(key))
					return GetDocumentation(key);
				return null;
			}
		}

		/// <summary>
		/// The caller must hold syncLock. This method changes both the cache and the index without
		/// locking them itself.
		/// </summary>
		private IDocumentationProvider GetDocumentation(string key) {

			// Check for any documentation providers in cache
			for (int i = 0; i < this.cachedEntries.Count; ++i) {
				StreamAssemblyDocumentationBase.DocumentationEntry cachedInfo = this.cachedEntries[i];
				if (cachedInfo.Key == key) {
					// Moving a hit to the front keeps the list in most-recently-used order.
					// Trimming then drops the least recently used entries from the end.
					if (i > 0) {
						this.cachedEntries.RemoveAt(i);
						this.cachedEntries.Insert(0, cachedInfo);
					}
					return new DocumentationProvider(cachedInfo.Documentation);
				}
			}

			// Otherwise, if not found in cache, try to locate within the assembly's documentation file...
			Stream docStream = GetStream();
			if (docStream != null) {
				try {
					// Streams that cannot seek are never indexed or read, so their lookups always
					// return null.
					if (docStream.CanSeek) {
						// Build index
						if (this.positionIndex == null)							
							this.BuildIndex(docStream);
						int keyHash = key.GetHashCode();

						// Find all positions of key
						int[] positions;
						// A missing hash means no indexed element has this key. If BuildIndex
						// stopped early, the index may be empty; it then stays empty until Refresh
						// is called.
						if (this.positionIndex.TryGetValue(keyHash, out positions)) {
							for (int i = 0; i < positions.Length; ++i) {
								int keyPosition = positions[i];
								// A new XmlReader is started at each candidate offset. The offset
								// must point at the element's '<' so that the first Read returns
								// that element.
								docStream.Position = keyPosition;
								try {
									// Attempt to retrieve inner XML of node
									XmlReader docReader = XmlReader.Create(docStream);
									if ((!docReader.EOF) && 
										(docReader.Read()) && 
										(docReader.NodeType == XmlNodeType.Element) && 
										(docReader.Name == Resources2.ResourceStrings.GetStringAt(19891)) && 
										(docReader.GetAttribute(Resources2.ResourceStrings.GetStringAt(13256)) == key)) {
										string documentation = docReader.ReadInnerXml();
										if (!string.IsNullOrEmpty(documentation)) {

											// Maintain a maximum number of stored nodes with most recently accessed in front of collection for optimized caching
											if (this.cachedEntries.Count > StreamAssemblyDocumentationBase.MaxCachedEntryCount)
												this.cachedEntries.RemoveRange(StreamAssemblyDocumentationBase.MaxCachedEntryCount, this.cachedEntries.Count - StreamAssemblyDocumentationBase.MaxCachedEntryCount);
											this.cachedEntries.Insert(0, new StreamAssemblyDocumentationBase.DocumentationEntry() { Key = key, Documentation = documentation });

											return new DocumentationProvider(documentation);
										}
										// The first element whose key matches decides the result.
										// Empty inner XML returns null without trying the
										// remaining candidates, and that null is not cached.
										return null;
									}
								}
								catch (XmlException) {
									// Recover from any errors while reading document source
								}
							}
						}
					}
				}
				finally {
					docStream.Close();
				}
			}

			return null;
		}

		#region Indexing support

		// Builds an index that allows quick access to an assembly's documentation XML nodes
		private void BuildIndex(Stream baseStream) {

			// Build index of all member identifiers and their positions in the file
			if (baseStream == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19882));

			// The index is assigned before any checks, so an early return still leaves a non-null
			// index. BuildIndex is then not run again until Refresh.
			this.positionIndex = new Dictionary<int, int[]>();

			// Build file line position index
			int startPosition = (int)baseStream.Position;
			// Entry n holds the byte offset where line n+1 starts. Entry 0 is the start position
			// itself.
			List<int> filePositions = new List<int>();
			filePositions.Add(startPosition);

			// Read file as UTF-8
			StreamReader reader = new StreamReader(baseStream, Encoding.UTF8, true, 1024 /* buffer size */);
			// Reading one character lets the reader check for a byte order mark. Indexing only
			// continues when the detected encoding is UTF-8, because the line offsets below count
			// raw bytes.
			reader.Read(); // Determine the correct encoding
			if (reader.CurrentEncoding != Encoding.UTF8)
				return;

			// Build file line position index
			baseStream.Position = startPosition;
			byte[] buffer = new byte[1024];
			int bytesReadCount = baseStream.Read(buffer, 0, buffer.Length);
			int bytesReadTotal = 0;
			// Set to -1 so that each search starts at index characterIndex + 1, which is 0 for a
			// new buffer.
			int characterIndex = -1;
			bool isLastCarriageReturn = false;
			if (lineBreakPredicate == null)
				lineBreakPredicate = new Predicate<byte>(IsLineBreak);
			while (bytesReadCount > 0) {
				// The count argument is used as an exclusive end index, not as a length, so the
				// search stops at the bytes actually read.
				characterIndex = FindIndex<byte>(buffer, (characterIndex + 1), bytesReadCount, lineBreakPredicate);

				// Find next line feed
				while (characterIndex != -1) {
					byte b = buffer[characterIndex];
					if (b == /* CR */ '\u000D') {

						// Check ahead for LF or just record position based on CR
						if (characterIndex < (bytesReadCount - 1)) {
							if (buffer[characterIndex + 1] == /* LF */ '\u000A') {
								// For CRLF the next line begins two bytes after the CR. Skipping
								// the LF stops it from being recorded as a second line break.
								filePositions.Add(startPosition + bytesReadTotal + characterIndex + 2);
								++characterIndex;
							}
							else
								filePositions.Add(startPosition + bytesReadTotal + characterIndex + 1);
						}
						else
							isLastCarriageReturn = true;
					}
					else
						filePositions.Add(startPosition + bytesReadTotal + characterIndex + 1);

					// Get next line feed
					characterIndex = FindIndex<byte>(buffer, (characterIndex + 1), bytesReadCount, lineBreakPredicate);
				}

				// Read next buffer
				bytesReadTotal += bytesReadCount;
				bytesReadCount = baseStream.Read(buffer, 0, buffer.Length);
				characterIndex = -1;

				// Resolves a CR left at the end of the previous buffer. If the next buffer begins
				// with LF, the line starts one byte later, and characterIndex becomes 0 so the
				// scan continues after that LF.
				if (isLastCarriageReturn) {
					isLastCarriageReturn = false;
					if ((bytesReadCount > 0) && (buffer[0] == /* LF */ '\u000A')) {
						filePositions.Add(startPosition + bytesReadTotal + 1);
						++characterIndex;
					}
					else
						filePositions.Add(startPosition + bytesReadTotal);
				}
			}

			// Read through XML as reader...indexing all identifier attributes
			baseStream.Position = startPosition;
			XmlReader baseReader = XmlReader.Create(baseStream);
			IXmlLineInfo baseLineInfo = baseReader as IXmlLineInfo;
			// Lengths and offsets are stored as int, so streams longer than int.MaxValue bytes
			// fall outside what this index can address.
			int maxTextPosition = (int)baseStream.Length;
			if (baseLineInfo != null) {
				try {
					while (!baseReader.EOF) {
						baseReader.Read();
						if ((baseReader.NodeType == XmlNodeType.Element) && (baseReader.Name == Resources2.ResourceStrings.GetStringAt(19891))) {
							// IXmlLineInfo gives 1-based line numbers, while filePositions is
							// 0-based. Lines outside the recorded range are skipped.
							int lineIndex = baseLineInfo.LineNumber - 1;
							if ((lineIndex < 0) || (lineIndex >= filePositions.Count))
								continue;
							// LinePosition is the 1-based column of the element name, one
							// character after '<'. Subtracting 1 makes it 0-based and a second 1
							// moves back to '<'. Example: a line starting at byte 100 with
							// LinePosition 6 gives 100 + 5 - 1 = 104. The result is clamped to the
							// range 0 to the stream length.
							int xmlNodePosition = Math.Max(0, Math.Min(maxTextPosition, filePositions[lineIndex] + (baseLineInfo.LinePosition - 1) - 1));
							string attributeValue = baseReader.GetAttribute(Resources2.ResourceStrings.GetStringAt(13256));
							if (string.IsNullOrEmpty(attributeValue))
								continue;
							// Reading the inner XML also moves the reader past the element.
							// Elements with empty content are left out of the index, matching the
							// lookup, which returns nothing for empty content.
							string innerXml = baseReader.ReadInnerXml();
							if (string.IsNullOrEmpty(innerXml))
								continue;
							int key = attributeValue.GetHashCode();
							int[] existingXmlNodePositions;
							// Arrays grow by copying so that each hash keeps all of its offsets in
							// document order. The lookup tries them in that same order.
							if (this.positionIndex.TryGetValue(key, out existingXmlNodePositions)) {
								int[] xmlNodePositions = new int[existingXmlNodePositions.Length + 1];
								Array.Copy(existingXmlNodePositions, xmlNodePositions, existingXmlNodePositions.Length);
								xmlNodePositions[xmlNodePositions.Length - 1] = xmlNodePosition;
								this.positionIndex[key] = xmlNodePositions;
							}
							else
								this.positionIndex.Add(key, new int[] { xmlNodePosition });
						}
					}
				}
				catch (XmlException) {
					// Ignore...not well-formed; cannot index
				}
			}
		}

		/// <summary>
		/// Returns the first index in the range from startIndex up to count (exclusive) whose
		/// element matches, or -1 if none does.
		/// </summary>
		private static int FindIndex<T>(T[] array, int startIndex, int count, Predicate<T> match) {
			for (int i = startIndex; i < count; ++i) {
				T obj = array[i];
				if (match(obj))
					return i;
			}
			return -1;
		}

		#endregion

		#region IAssemblyDocumentation Members

		/// <summary>
		/// Refreshes the documentation provider.
		/// </summary>
		public void Refresh() {

			// Synchronize all access
			lock (this.syncLock) {
				// Clearing both the index and the cache makes the next lookup re-read the stream
				// and rebuild the index from scratch.
				this.positionIndex = null;
				this.cachedEntries.Clear();
			}
		}
		#endregion

		/// <summary>
		/// Gets the document's stream, which is used to access assembly information. When returning <c>null</c>, the property cannot be accessed.
		/// </summary>
		/// <returns>The document's stream, which is used to access assembly information; otherwise <c>null</c> when unavailable.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		protected abstract Stream GetStream();

		#region IsLineBreak

		private static bool IsLineBreak(byte b) {
			return ((b == /* CR */ '\u000D') || (b == /* LF */ '\u000A'));
		}

		#endregion


		#region DocumentationEntry

		private class DocumentationEntry
		{
			private string documentation;
			private string key;

			public string Documentation {
				get {
					return this.documentation;
				}
				set {
					this.documentation = value;
				}
			}

			public string Key {
				get {
					return this.key;
				}
				set {
					this.key = value;
				}
			}

		}
		
		#endregion

	}
}

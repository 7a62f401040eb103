using System;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// 拡張ポイント定義を持つ関係のシリアライザのための基本実装です。
	/// </summary>
	public class ExtendSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// This is a lookup from a derived class's XML tag name to its domain class. It is null
		/// until first built and is cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// This is a lookup from a derived class's moniker tag name to its domain class. It is null
		/// until built and is cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Both serializers use the same XML namespace for their root element.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "urn:extensible-properties");
		private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "urn:extensible-properties");

		/// <summary>
		/// XML シリアライズのためのタグ名を返します。
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "Extend"; }	
		}
    
		/// <summary>
		/// モニカー シリアライズのためのタグ名を返します。
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "ExtendMoniker"; }	
		}
        
		/// <summary>
		/// モニカー シリアライズのための属性名を返します。
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "id"; }
		}
		
		/// <summary>
		/// ExtendSerializer の新しいインスタンスを作成します。
		/// </summary>
		public ExtendSerializer()
		{
		}

		/// <summary>
		/// 派生クラスの検索テーブルを破棄します。
		/// </summary>
		public override void Reset()
		{
			// Dropping the tables makes them be rebuilt from the current domain directory on next
			// use.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// 拡張プロパティの値を XML として書き込みます。
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The element must implement IExtensiblePropertiesObject for this cast to yield a
			// usable object.
			List<ExtensiblePropertyInstance> values = (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues();
			this.customExtensiblePropertySerializer.Serialize(writer, values);
		}

		/// <summary>
		/// 拡張プロパティの値を XML から読み取り、要素に設定します。
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<ExtensiblePropertyInstance> values = null;
			// Any failure here is swallowed and leaves values null. A link with no property list,
			// or an unreadable one, then keeps its current property values, and no message is
			// recorded.
			try
			{
				values = (List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
				// Deserialize stops past the property list; MoveToContent skips whitespace so
				// ReadExtensions and ReadTargetRolePlayer start on the next element.
				reader.MoveToContent();
			}
			catch
			{
			}
			// Only a list that was read successfully replaces the element's values. A list that
			// was read but is empty is still applied.
			if (values != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(values);
			}
		}

		#region Read
		/// <summary>
		/// 1 つのインスタンスに対して XML 表現データから読み取ります。Read メソッドは、serializationContext で参照されるストアの変更を含みます。例外を発生させる代わりに、serializationContext.Result に失敗した理由を記録します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。コンテキストには、シリアル化結果とファイル・パスが含まれます。serializationContext は null にできませんので、渡す前に空のコンテキストを作成します。
		/// </param>
		/// <param name="element">
		/// ストアに挿入する要素を含んでいます。
		/// </param>
		/// <param name="reader">
		/// ターゲット要素を含んでいる正当な XML 表現データを含む XmlReader を渡します。
		/// </param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Enter Read
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			#endregion
			#region ReadPropertiesFromAttributes
			this.ReadPropertiesFromAttributes(serializationContext, element, reader); 
			#endregion //Read Properties From Attributes
			
			#region Move to nested values or ReadExtensiblePropertyValues
			if (!(serializationContext.Result.Failed))
			{
				// Helper (inside EmptyReader) and ReadTargetRolePlayer will check for empty element.
				if (!reader.IsEmptyElement)
				{
					//Advance to nested element
					SerializationUtilities.SkipToFirstChild(reader);
						
					// Read nested element
					this.ReadExtensiblePropertyValues(serializationContext, element, reader);
					// The nested children are consumed in a fixed order: extensible properties,
					// then extensions, then the target role player. Each step expects the reader
					// to be where the previous one left it.
					UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					this.ReadTargetRolePlayer(serializationContext, element, reader);
							
					// Whatever child elements remain go to ReadElements. An element it leaves
					// unconsumed is reported and skipped, so the reader always moves forward and
					// the loop ends.
					while (!(serializationContext.Result.Failed) && (!reader.EOF) && 
						(reader.NodeType == XmlNodeType.Element))
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed
							&& !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty Extend element has no child that could hold the target moniker, so
					// the link is reported as dangling.
					UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Extend");
				}
			}
			#endregion
			#region Exit read
			//Advance past the whole element
			SerializationUtilities.Skip(reader);
			#endregion //Exit read
		}
		
		/// <summary>
		/// ターゲットのロール プレイヤ要素のモニカー属性を解析しますモニカーの解析が成功すると、外部プレイヤが作成され、反対側の関係の要素が定義されます。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="element">
		/// ストアに挿入する要素を含んでいます。
		/// </param>
		/// <param name="reader">
		/// ターゲット要素を含んでいる XmlReader を渡します。
		/// </param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Enter ReadTargetRolePlayer
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			#endregion
			Moniker targetRolePlayerMoniker = null;
            DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
			// Helper will check for empty element.
			while (!(serializationContext.Result.Failed)
				&& (!reader.EOF && reader.NodeType == XmlNodeType.Element))
			{
				#region Read Target Role Player
            	
				// Each child element is tried in turn as a UseCase moniker. The first one that
				// yields a moniker becomes the Extended role player. Children before it are
				// reported as unexpected and skipped.
				targetRolePlayerMoniker = targetRolePlayerSerializer.TryCreateMonikerInstance(
					serializationContext, reader, ((Extend)element).Extending, Extend.DomainClassId, element.Partition);
				if (targetRolePlayerMoniker != null)
				{				
					// The Extended role is set by moniker, so the target use case is resolved
					// later rather than looked up here.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Extend.ExtendedDomainRoleId, targetRolePlayerMoniker);
					SerializationUtilities.Skip(reader);
					// Children after the moniker are left for the caller's ReadElements loop.
					break;
				}
				UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
				#endregion
			}
			/// Check to see if we found a target moniker element, if we didn't, add a
			/// serialization error
			if (targetRolePlayerMoniker == null)
			{
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Extend"); 
			}
			#region Exit ReadTargetRolePlayer
			#endregion
		}
        
		#region Read メソッド


		/// <summary>
		/// 関係モニカー上のすべての属性を解析します。派生クラスは、格納された XML 接尾辞属性とドメイン プロパティ間のマッピング オーバーロードとを解析します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="element">
		/// ストアに挿入する要素を含んでいます。
		/// </param>
		/// <param name="reader">
		///ワークを実行する要素を含む点で XmlReader 位置する XmlReader を渡します。
		/// </param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// First call the base implementation to read anything defined 
			// by another plug-in. If that fails, bail out.
			base.ReadPropertiesFromAttributes( serializationContext, element, reader);
			Extend targetElement = element as Extend;
            if (serializationContext.Result.Failed)
            {
                return;
            }

        		#region Read 拡張ポイント
                {
                    // A null result means the attribute is absent. ExtensionPoint then keeps
                    // whatever value the element already had.
                    string attributeString = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "ExtensionPoint");
                    if (attributeString != null)
                    {
                        string value;
                        if (SerializationUtilities.TryGetValue<string>(serializationContext, attributeString, out value))
                        {
                            targetElement.ExtensionPoint = value;
                        }
                        else
                        {
                            // A value that cannot be converted is only recorded as ignored. The
                            // property is not changed and reading continues.
                            UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "ExtensionPoint", typeof(string), attributeString);
                        }
                    }
                }
                #endregion
		}

		/// <summary>
		/// 関係の要素の下に格納されている XML サブ要素からデータを実際に読み取ります。派生クラスは、非属性ベースのデータを持つ登録される要素ソース （ドメイン クラス、ドメイン関係、ドメイン プロパティ、ドメイン ロール）には Read メソッドをオーバーライドできます。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="element">
		/// ストアに挿入する要素を含んでいます。
		/// </param>
		/// <param name="reader">
		/// 読み取られるサブ要素データを含む XmlReader を渡します。コードは、reader が属性名の代わりに有効なサブ要素データを含むことを保証します。
		/// </param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}


		/// <summary>
		/// ModelElement.InternalTryCreateInstance の初期状態でチェックおよび解析用の直接アクセスができない XML 要素をストアに存在し続けていないことに基づいて、操作格納されているデータをインスタンス化より派生クラスをサポートし、物理データ ストアな XmlReader で読み込まれます素体・モデルを保存します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="reader">
		/// 物理データ ストアは解析する XmlReader 操作を保存を実行します。
		/// </param>
		/// <param name="partition">
		/// 箇所は要素をリンクし、エンティティをインスタンス化する際にその（ファイルの領域）に割り当てなければなりません。
		/// </param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Enter TryCreateInstance
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// 格納されているデータ派生クラスをサポートし、物理データ ストアな XmlReader で読み込まれます素体・モデルを保存します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="reader">
		/// 物理データ ストアは解析する XmlReader 操作を保存を実行します。
		/// </param>
		/// <param name="partition">
		/// 箇所は要素をリンクし、エンティティをインスタンス化する際にその（ファイルの領域）に割り当てなければなりません。
		/// </param>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Enter TryCreateDerivedInstance
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// 取得するローカル名と修飾しない名前を比較して正しい
				// うまくいけばタグ名が新しいインスタンスを作成します」。
				string nodeName = reader.LocalName;
				// An exact match with "Extend" creates this class directly. When derivedTypesOnly
				// is true, that tag is never accepted and only derived tags are considered.
				if(!derivedTypesOnly && String.Compare(nodeName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);	
				}
				else
				{
					// The table is built once on first use and kept until Reset clears it.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					// If the element is not an instance of this class serializer, it may be an instance of a class which inherits from
					// this class. To handle inheritance, we need to have the specific serializer create the instance of the element.
					if (this.derivedClasses.TryGetValue(nodeName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ExtendSerializer derivedClassSerializer =
							serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ExtendSerializer;
						// The derived serializer is found by the class id from the table. It
						// builds the instance so that the derived type is created rather than
						// Extend.
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		/// <summary>
		/// 指定されたによは示されたドメイン クラス物理データ ストアから返され、新しいインスタンスを作成するタグ名を許容します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="reader">
		/// 読み込む XmlReader は、物理データ ストアを保存します。
		/// </param>
		/// <param name="partition">
		/// 箇所は要素に属する必要があります。
		/// </param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			String id = reader.GetAttribute(ElementFactory.IdAttributeFixedName);
			try
			{
				Guid idValue;
				// A missing or empty id gets a fresh Guid and a MissingId message, so loading goes
				// on. That element then gets a different id on each load until it is saved again.
				if (string.IsNullOrEmpty(id))
				{
					idValue = Guid.NewGuid();
					UseCasesSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
				}
				else
				{
					// A malformed id makes the Guid constructor throw. The handlers below record
					// an InvalidPropertyValue message and the method returns null.
					idValue = new Guid(id);
				}

				// Both roles start as placeholders. The Extended role player is filled in later
				// from the moniker read in ReadTargetRolePlayer.
				ModelElement element = new Extend(partition,
					new RoleAssignment[]{
						RoleAssignment.CreatePlaceholderRoleAssignment(Extend.ExtendingDomainRoleId),
						RoleAssignment.CreatePlaceholderRoleAssignment(Extend.ExtendedDomainRoleId),
						},
					new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, idValue) }
					);	

				return element;
			}
			catch (ArgumentNullException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", typeof(Guid), id); 
			}
			catch(FormatException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", typeof(Guid), id); 
			}
			catch(OverflowException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", typeof(Guid), id); 
			}
			// Null is returned only after one of the id errors above has been recorded.
			return null;
		}
		/// <summary>
		/// 実行時に派生クラスが見つかった場合 XML 要素の指定されたと一致するタグ名を含む XMl 要素の内容を保持するモデル要素のベースクラスを見つけ  XmlReader 方法から物理的なデータ ストアの読み取り EmptyReadTime ロード中にカスタマイズされたロード ロジックを含む派生クラスのキャッシュの作成。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="domainDataDirectory">
		/// スキーマ・ドメイン・データ ディレクトリ検索子クラス拡張メソッドの。
		/// </param>

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{

			// Add throws if two non-abstract derived classes report the same XML tag name, so tag
			// names must be unique within the hierarchy.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Extend.DomainClassId);
			// AllDescendants covers every level of inheritance below Extend, not only direct
			// subclasses.
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if(derivedClasses != null)
			{
				foreach(DomainClassInfo info in derivedClasses)
				{
					System.Type type = info.ImplementationClass;
					// Don't include abstract classes
					if(!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer =
							serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							// Classes whose serializer gives no tag name cannot be matched from
							// XML, so they are not entered.
							if (!String.IsNullOrEmpty(tagName))
							{
								this.derivedClasses.Add(tagName, info);
							}
						}                    
					}
				}
			}
		}
		/// <summary>
		/// モニカー要素が格納されていると派生要素は、知られていないように、XML 表現で起因受け取られるモニカーからデータストアに基本クラスを追加します。特定ソースなし参照、モニカー文字列のエンコードはシリアライザの実装によって違います。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="reader">
		/// モニカー要素のエンコードが含まれている XmlReader を渡します。
		/// </param>
		/// <param name="sourceRolePlayer">
		/// モニカーが引用されている要素を渡します。
		/// </param>
		/// <param name="relDomainClassId">
		/// モニカーを解決する関係クラスの識別子を渡します。
		/// </param>
		/// <param name="partition">
		/// ストア内の関係から解決されるモニカーを渡します。
		/// </param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			UseCasesSerializationHelper helper = UseCasesSerializationHelper.Instance;
            string monikerString = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing moniker attribute is reported, and null tells the caller this child is not
			// a usable moniker.
			if (string.IsNullOrEmpty(monikerString))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			string guidString = monikerString;
            try
            {
                Guid id = new Guid(guidString);
                // The parsed id is rewritten in "D" form, 32 hex digits in groups of 8-4-4-4-12
                // with hyphens. A braced or unhyphenated spelling of the same Guid therefore gives
                // the same key as CalculateQualifiedName produces on write.
                guidString = id.ToString("D", CultureInfo.CurrentCulture);
                Moniker monikerInstance = new Moniker(new MonikerKey(guidString, relDomainClassId, Extend.DomainClassId, partition.Store), partition.Store);
                monikerInstance.Location = serializationContext.Location;

                // Remember where we are in the serialization file so that in the case of an error, we
                // can give a good indication of where in the file to search.                
                IXmlLineInfo lineInfo = reader as IXmlLineInfo;
                if (lineInfo != null)
                {
                    monikerInstance.Line = lineInfo.LineNumber;
                    monikerInstance.Column = lineInfo.LinePosition;
                }
                return monikerInstance;
            }
            catch (FormatException)
            {
                // guidString still holds the raw attribute here, because the reassignment above
                // happens only after a successful parse.
                UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), guidString);
            }
            catch (OverflowException)
            {
                UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), guidString);
            }

			return null;
		}
		/// <summary>
		/// 現在格納および派生階層をプローブ派生階層に基本記憶位置のモニカー文字列を起因します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="domainDataDirectory">
		/// ドメイン データ ディレクトリは、スキーマ ドメイン クラス キー値を含む拡張メソッド。
		/// </param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{

			// Like derivedClasses, this uses current-culture string comparison for its keys, and
			// Add throws on a duplicate moniker tag.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Extend.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if(derivedClasses != null)
			{
				foreach(DomainClassInfo info in derivedClasses)
				{
					DomainClassXmlSerializer serializer =
						serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, info);
						}
					}
				}
			}
		}

		#endregion

		#endregion


		#region Write

		/// <summary>
		/// モニカー属性を介して XML 反結語類型要素としてシリアライズになります。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="element">
		/// シリアライズすべき現在の要素を含んでいます。
		/// </param>
		/// <param name="writer">
		/// 反作結語類型要素を書き込まれる XmlWriter を渡します。
		/// </param>
		/// <param name="sourceRolePlayer">
		/// 外部キーを割り当てられる要素を渡します。
		/// </param>
		/// <param name="relSerializer">
		/// 現在の要素のシリアライズに責任を関係 シリアライザを渡します。
		/// </param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Enter WriteMoniker
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null) throw new ArgumentNullException("relationshipSerializer");
			#endregion
		    // The moniker is written as an ExtendMoniker element whose id attribute is this link's
		    // Guid in "D" form, matching what CreateMonikerInstance parses.
		    string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
		    writer.WriteStartElement(this.MonikerTagName);
            UseCasesSerializationHelper helper = UseCasesSerializationHelper.Instance;
		    helper.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
		    writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the link as the base does, with the extensible property values between the
		/// attributes and the target moniker, where Read looks for them.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Extend extend = (Extend)element;
			writer.WriteStartElement(this.XmlTagName);
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			if (extend.Extended != null)
				serializationContext.Directory.GetSerializer(extend.Extended.GetDomainClass().Id).WriteMoniker(serializationContext, extend.Extended, writer, extend.Extending, this);
			this.WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// なるよう擁護する XML 属性にモデル要素上に定義済みプロパティをレンダリングします。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="element">
		/// シリアライズすべき現在の要素を含んでいます。
		/// </param>
		/// <param name="writer">
		///持つプロパティを <see cref="T:System.Xml.XmlWriter" />要素を含んでいる要素の開始タグの途中で位置します。
		/// </param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Call the base implementation to serialize anything defined by a different plug-in.
			// If that fails, bail out.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

		    Extend owningElement = element as Extend;
		    // Nothing of this class is written if the base call recorded a failure.
		    if (serializationContext.Result.Failed) return;
            
            #region 拡張ポイント
            {
                // The value is read before the default check, so null and empty are treated
                // differently: null is skipped outright, while empty is written only when defaults
                // are requested.
                string value = owningElement.ExtensionPoint;
                if (!serializationContext.Result.Failed && value != null)
                {
                    // Write property as attribute if it's not the default value.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue ||
                        String.CompareOrdinal(value, String.Empty) != 0)
                    {    
                        UseCasesSerializationHelper helper = UseCasesSerializationHelper.Instance;
                        helper.WriteAttributeString(serializationContext, element, writer, "ExtensionPoint", value);
                    }
                }
            }
            #endregion
		}
        
		/// <summary>
		/// 要素属性である XML として書き込まれていない一次要素のプロパティを登録します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="element">
		/// シリアライズすべき現在の要素を含んでいます。
		/// </param>
		/// <param name="writer">
		/// XML 要素属性プロパティを登録する XmlWriter を渡します。
		/// </param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// 結語類型要素の CreateMonikerInstance メソッドによって解析される一意のドメイン モデル データ ストア内のエンティティを識別する文字列を生成します。
		/// </summary>
		/// <param name="directory">
		/// 現在のサービスを識別 XmlSerializerDirectory を渡します。
		/// </param>
		/// <param name="element">
		/// 結語類型要素が生成される現在の要素を含んでいます。
		/// </param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Enter CalculateQualifiedName
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			#endregion
			Extend targetElement = element as Extend;
			// This gives the same "D" form that CreateMonikerInstance normalises to on read.
			return targetElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// モニカー属性部分を返します。
		/// </summary>
		/// <param name="directory">
		/// 現在のシリアル化サービス</param>
		/// <param name="element">
		/// シリアル化される要素を渡します。
		/// </param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Enter GetMonikerQualifier
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			#endregion
			// The qualifier is always empty. In MonikerizeReference an unqualified string "abc"
			// becomes "" + Type.Delimiter + "abc", that is ".abc".
			return String.Empty;
		}

		/// <summary>
		/// モニカー属性のコンテンツに基づくモニカー要素を解決します。
		/// </summary>
		/// <param name="serializationContext">
		/// シリアル化操作のためのコンテキストを維持します。
		/// </param>
		/// <param name="sourceElement">
		/// モニカーを持っている要素を渡します。
		/// </param>
		/// <param name="domainClassId">
		/// 参照しているモニカーのドメイン クラスを渡します。
		/// </param>
		/// <param name="monikerString">
		/// 解消するモニカー属性にその内容を渡します。
		/// </param>
		/// <param name="store">
		/// ストアがロードされている Store を渡します。
		/// </param>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			#region Enter MonikerizeReference
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			if (string.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			if (store == null) throw new ArgumentNullException("store");
			#endregion
			MonikerKey key = null;
			// A fully qualified string is used as the key unchanged. Any other string is prefixed
			// with the source element's qualifier and a delimiter.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new MonikerKey(monikerString, Extend.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceRolePlayerSerializer =
					serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = sourceRolePlayerSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The format string joins qualifier and moniker with Type.Delimiter.
				key = new MonikerKey(String.Format(CultureInfo.CurrentCulture, "{0}" + Type.Delimiter + "{1}", qualifier, monikerString), Extend.DomainClassId, domainClassId, store);
			}
			
			return new Moniker(key, store);
		}

		/// <summary>
		/// なる派生クラスの ID を生成して格納する格納固有のものに常にシリアライザーが true 他の値の代わりに。
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Ids are always written and read, which CreateInstance and CalculateQualifiedName
				// both depend on.
				return true;
			}
		}

		/// <summary>
		/// 常に true もバイナリの場合も完全修飾名は、このシリアライザーをサポートするために XML 要素モニカールートのシリアライズにバインドされていることを示すポリモーフィック クラス基底クラスでもないです。
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// The full moniker form is always used, so a moniker is written as its own element
				// with an id attribute.
				return true;
			}
		}
		#endregion

	}
}

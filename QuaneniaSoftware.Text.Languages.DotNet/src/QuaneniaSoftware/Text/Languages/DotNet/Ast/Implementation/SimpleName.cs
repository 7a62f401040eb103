using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
///<summary>
/// Represents a simple name.
///</summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
public class SimpleName : Expression, ISimpleName {

	private string text;
	private IList<QualifiedName> typeArguments;

	///<summary>
	/// Clones the <see cref="SimpleName"/>.
	///</summary>
	///<returns>
	/// A copy of the <see cref="SimpleName"/>.
	///</returns>
	public SimpleName Clone() {
		SimpleName result = new SimpleName();
		result.StartOffset = StartOffset;
		result.EndOffset = EndOffset;
		SimpleName current = result;
		current.Text = text;
		if (HasTypeArguments) {
			foreach (QualifiedName item in TypeArguments) {
				current.TypeArguments.Add(item.Clone());
			}
		}
		return result;
	}

	/// <summary>
	/// Gets the unique ID of the <see cref="AstNodeBase"/> type.
	/// </summary>
	/// <value>The unique ID of the <see cref="AstNodeBase"/> type.</value>
	public override int Id {
		get { return 10099; }
	}

	/// <summary>
	/// Gets or sets the text.
	/// </summary>
	/// <value>The text.</value>
	public string Text {
		get { return this.text; }
		set { this.text = value; }
	}

	/// <summary>
	/// Gets the collection of type arguments.
	/// </summary>
	/// <value>The collection of type arguments.</value>
	public IList<QualifiedName> TypeArguments {
		get {
			if (this.typeArguments == null) this.typeArguments = new List<QualifiedName>();
			return this.typeArguments;
		}
	}

	/// <summary>
	/// Gets whether the node has TypeArguments child collection values.
	/// </summary>
	/// <value>
	/// <see langword="true"/> if the node has values; otherwise, <see langword="false"/>.
	/// </value>
	public bool HasTypeArguments {
		get { return ((this.typeArguments != null) && (this.typeArguments.Count > 0)); }
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SimpleName"/> class.
	/// </summary>
	public SimpleName() : base() {
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SimpleName"/> class.
	/// </summary>
	public SimpleName(string text, params QualifiedName[] typeArguments) : this() {
		this.Text = text;
		if (typeArguments != null) {
			foreach (QualifiedName item in typeArguments) {
				if (item != null) TypeArguments.Add(item);
			}
		}
	}

	/// <summary>
	/// Returns an enumerator that enumerates the direct <see cref="IAstNode"/> children.
	/// </summary>
	/// <returns>An <see cref="IEnumerator{T}"/> implementation.</returns>
	protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
		IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
		while (baseEnumerator.MoveNext()) yield return baseEnumerator.Current;
		if (this.HasTypeArguments) {
			foreach (IAstNode item in this.TypeArguments) yield return item;
		}
	}

	/// <summary>
	/// Gets the value of the node as a string.
	/// </summary>
	/// <value>A string representing the value of the node.</value>
	public override string Value {
		get { return String.Format(CultureInfo.CurrentCulture, "{0}: {1}", GetType().Name, ToString()); }
		set { throw new NotSupportedException(); }
	}

	#region Explicit Interface Implementation

	ISimpleName ISimpleName.Clone() {
		return this.Clone();
	}

	IList<IQualifiedName> ISimpleName.TypeArguments {
		get {
			if (!this.HasTypeArguments)
				return new IQualifiedName[0];
			else {
				IQualifiedName[] result = new IQualifiedName[this.TypeArguments.Count];
				for (int i = 0; i < result.Length; i++)
					result[i] = this.TypeArguments[i];
				return result;
			}
		}
	}

	#endregion
	
	/// <summary>
	/// Determines if the specified object is equal to the current object.
	/// </summary>
	/// <returns>
	/// true is the specified object is equal to the current object; otherwise, false.
	/// </returns>
	public override bool Equals(object obj) {
		SimpleName left = obj as SimpleName;
		if (left == null) return false;
		SimpleName other = left;
		if (this.Text != other.Text) return false;
		if ((this.HasTypeArguments != other.HasTypeArguments) || (this.TypeArguments.Count != other.TypeArguments.Count)) return false;
		for (int i = this.TypeArguments.Count - 1; i >= 0; i--) {
			if ((this.TypeArguments[i] == null) || (!this.TypeArguments[i].Equals(other.TypeArguments[i]))) return false;
		}
		return true;
	}

	/// <summary>
	/// Serves as a hash function for a particular type.
	/// </summary>
	/// <returns>A hash code for the current <see cref="SimpleName"/>.</returns>
	public override int GetHashCode() {
		string localText = this.Text;
		if (localText != null) return localText.GetHashCode();
		return base.GetHashCode();
	}

	/// <summary>
	/// Returns a <see cref="String"/> that represents the current <see cref="SimpleName"/>.
	/// </summary>
	/// <returns>A <see cref="String"/> that represents the current <see cref="SimpleName"/>.</returns>
	public override string ToString() {
		System.Text.StringBuilder localSB = new System.Text.StringBuilder();
		localSB.Append(Text);
		if (HasTypeArguments) {
			localSB.Append("<");
			bool addDelimiter = true;
			foreach (QualifiedName item in TypeArguments) {
				if (!addDelimiter) localSB.Append(", ");
				addDelimiter = false;
				localSB.Append(item.ToString());
			}
			localSB.Append(">");
		}
		return localSB.ToString();
	}

}
}

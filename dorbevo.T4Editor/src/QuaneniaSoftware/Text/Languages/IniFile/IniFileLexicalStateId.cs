namespace QuaneniaSoftware.Text.Languages.IniFile {
  /// <summary>
  /// Identifies the lexical states for the lexer.
  /// </summary>
  public class IniFileLexicalStateId : QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase {
    /// <summary>
    /// Default
    /// </summary>
    public const int Default = 1;
    /// <summary>
    /// Section
    /// </summary>
    public const int Section = 2;
    /// <summary>
    /// Primary string	
    /// </summary>
    [System.ComponentModel.Description("Primary string")]
    public const int PrimaryString = 3;
    /// <summary>
    /// Single-line comment	
    /// </summary>
    [System.ComponentModel.Description("Single-line comment")]
    public const int SingleLineComment = 4;
    
    /// <summary>
    /// Gets the minimum ID value for this object.
    /// </summary>
    /// <value>A <see cref="System.Int32"/> representing the minimum ID value for this object.</value>
    public override int MinId { get { return IniFileLexicalStateId.Default; } }

    /// <summary>
    /// Gets the maximum ID value for this object.
    /// </summary>
    /// <value>A <see cref="System.Int32"/> representing the maximum ID value for this object.</value>
    public override int MaxId { get { return IniFileLexicalStateId.SingleLineComment; } }
    
    /// <summary>
    /// Returns a value indicating whether the specified identifier is contained in the object.
    /// </summary>
    /// <param name="id">A <see cref="System.Int32"/> representing the identifier to check.</param>
    /// <returns><c>true</c> if the identifier is contained in the object; otherwise, <c>false</c>.</returns>
    public override bool ContainsId(int id) {
      // The IDs run without gaps from 1 to 4, so a single range test is enough; adding a state
      // means moving MaxId as well.
      return ((id >= this.MinId) && (id <= this.MaxId));
    }
    
    /// <summary>
    /// Gets the description for the specified ID value.
    /// </summary>
    /// <param name="id">A <see cref="System.Int32"/> representing the identifier whose description is to be retrieved.</param>
    /// <returns>The description for the specified ID value.</returns>
    public override string GetDescription(int id) {
      // Every public static field is scanned, and each constant value appears only once, so the
      // first field whose value matches is the one returned.
      foreach (System.Reflection.FieldInfo field in typeof(IniFileLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
        // Equals boxes the int and compares it with the boxed field value, so a field of any other
        // numeric type would never match.
        if (id.Equals(field.GetValue(null))) {
          object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
          // The description is taken when the field has one, for example "Primary string" for 3;
          // otherwise the field name, for example "Section".
          return (((attributes != null) && (attributes.Length > 0)) ? ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description : field.Name);
        }
      }
      // IDs outside 1 to 4 have no description and give null.
      return null;
    }
    
    /// <summary>
    /// Gets the key for the specified ID value.
    /// </summary>
    /// <param name="id">A <see cref="System.Int32"/> representing the identifier whose key is to be retrieved.</param>
    /// <returns>The key for the specified ID value.</returns>
    public override string GetKey(int id) {
      foreach (System.Reflection.FieldInfo field in typeof(IniFileLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
        // The key is always the field name, for example "PrimaryString" for 3, and ignores any
        // Description attribute.
        if (id.Equals(field.GetValue(null))) return field.Name;
      }
      return null;
    }
  }
}

using System.Collections.Generic;

using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

using System;
using System.Windows.Media;

namespace QuaneniaSoftware.Text.Languages.Lua {
	/// <summary>
	/// Supplies the Lua classification types, creating each one lazily on first access and reusing
	/// any type of the same key that the registry already holds.
	/// </summary>
	public class LuaClassificationTypeProvider: ILuaClassificationTypeProvider {
		

		/// <summary>
		/// Initializes a new instance of the <see cref="LuaClassificationTypeProvider"/> class.
		/// </summary>
		public LuaClassificationTypeProvider(): this(null) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LuaClassificationTypeProvider"/> class.
		/// </summary>
		/// <param name="targetRegistry">The <see cref="IHighlightingStyleRegistry"/> to populate with the classification types used by this instance.</param>
		public LuaClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
			
			// A null registry falls back to the shared ambient registry, so types created here are
			// visible to every editor using that registry.
			if (targetRegistry != null)
				this.registry = targetRegistry;
			else
				this.registry = AmbientHighlightingStyleRegistry.Instance;
		}
		
		/// <summary>
		/// Gets the 'Keyword' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType Keyword {
			get {
				// The lookup runs only once per instance; after that the cached value is returned
				// even if the registry is later changed.
				if (this.keyword == null) {
					string key = "Keyword";
					
					IHighlightingStyleRegistry registry = this.registry;
					// An existing "Keyword" type is reused as is, so its registered style wins and
					// the default below is never applied.
					this.keyword = registry.GetClassificationType(key);
					
					if (this.keyword == null) {
						// The default style is registered only when this instance creates the
						// type; a type found in the registry keeps its own style.
						this.keyword = new ClassificationType(key, "Keyword");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.keyword, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, (byte)0x00, (byte)0x00, (byte)0xFF)), null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.keyword;
			}
		}

		/// <summary>
		/// Gets the 'LuaFunction' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType LuaFunction {
			get {
				// Same pattern as Keyword: reuse the registered type by key, otherwise create it
				// with a default style.
				if (this.luaFunction == null) {
					string key = "LuaFunction";
					
					IHighlightingStyleRegistry registry = this.registry;
					this.luaFunction = registry.GetClassificationType(key);
					
					if (this.luaFunction == null) {
						this.luaFunction = new ClassificationType(key, "Lua Function");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.luaFunction, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, (byte)0xFF, (byte)0x00, (byte)0xFF)), null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.luaFunction;
			}
		}

		/// <summary>
		/// Gets the 'LuaGlobalVariable' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType LuaGlobalVariable {
			get {
				// The key, not the display name, is what matches a type registered elsewhere, so
				// renaming the key splits the colouring.
				if (this.luaGlobalVariable == null) {
					string key = "LuaGlobalVariable";
					
					IHighlightingStyleRegistry registry = this.registry;
					this.luaGlobalVariable = registry.GetClassificationType(key);
					
					if (this.luaGlobalVariable == null) {
						this.luaGlobalVariable = new ClassificationType(key, "Lua Global Variable");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.luaGlobalVariable, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, (byte)0x00, (byte)0x80, (byte)0x80)), null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.luaGlobalVariable;
			}
		}

		/// <summary>
		/// Gets the 'Operator' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType Operator {
			get {
				// The backing field is named symbol, but the key and the property are "Operator".
				if (this.symbol == null) {
					string key = "Operator";
					
					IHighlightingStyleRegistry registry = this.registry;
					this.symbol = registry.GetClassificationType(key);
					
					if (this.symbol == null) {
						this.symbol = new ClassificationType(key, "Operator");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.symbol, new HighlightingStyle());
					}
				}
				return this.symbol;
			}
		}

		/// <summary>
		/// Gets the 'Number' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType Number {
			get {
				if (this.number == null) {
					string key = "Number";
					
					IHighlightingStyleRegistry registry = this.registry;
					this.number = registry.GetClassificationType(key);
					
					if (this.number == null) {
						// Numbers get a plain default style, so they look like ordinary text until
						// a colour is mapped.
						this.number = new ClassificationType(key, "Number");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.number, new HighlightingStyle());
					}
				}
				return this.number;
			}
		}

		/// <summary>
		/// Gets the 'String' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType String {
			get {
				// The @ prefix lets the field use the keyword name string.
				if (this.@string == null) {
					string key = "String";
					
					IHighlightingStyleRegistry registry = this.registry;
					this.@string = registry.GetClassificationType(key);
					
					if (this.@string == null) {
						this.@string = new ClassificationType(key, "String");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.@string, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, (byte)0x80, (byte)0x00, (byte)0x00)), null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.@string;
			}
		}

		/// <summary>
		/// Gets the 'Comment' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType Comment {
			get {
				if (this.comment == null) {
					string key = "Comment";
					
					IHighlightingStyleRegistry registry = this.registry;
					this.comment = registry.GetClassificationType(key);
					
					if (this.comment == null) {
						this.comment = new ClassificationType(key, "Comment");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.comment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, (byte)0x00, (byte)0x80, (byte)0x00)), null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.comment;
			}
		}
		
		/// <summary>
		/// Gets the 'Identifier' <see cref="IClassificationType"/>.
		/// </summary>
		public IClassificationType Identifier {
			get {
				if (this.identifier == null) {
					string key = "Identifier";
					
					IHighlightingStyleRegistry registry = this.registry;
					this.identifier = registry.GetClassificationType(key);

					// Identifiers get a plain default style, as operators and numbers do.
					if (this.identifier == null) {
						this.identifier = new ClassificationType(key, "Identifier");
						
						// Provide a default highlighting style in case one isn't mapped
						this.registry.Register(this.identifier, new HighlightingStyle());
					}
				}
				
				return this.identifier;
			}
		}
		

		/// <summary>
		/// Gets the <see cref="IHighlightingStyleRegistry"/> that the classification types are/were registered with for this instance.
		/// </summary>
		public IHighlightingStyleRegistry Registry {
			get { return this.registry; }
		}

		/// <summary>
		/// Registers all of the classification types with the registry.
		/// </summary>
		/// <returns>An <see cref="IEnumerable{T}"/> instance that contains all of the <see cref="IClassificationType"/> instances that were created by the method.</returns>
		/// <remarks>This method is useful to ensure that all of the classification types are properly registered for immediate use.</remarks>
		public IEnumerable<IClassificationType> RegisterAll() {
			// Each property getter is read once here, which forces every type to be created and
			// registered now rather than on first lexing.
			return new IClassificationType[] {
				this.Keyword,
				this.LuaFunction,
				this.LuaGlobalVariable,
				this.Operator,
				this.Number,
				this.String,
				this.Comment,
				this.Identifier,
			};
		}
		
		
		/// <summary>
		/// Set only in the constructor and never null after it.
		/// </summary>
		IHighlightingStyleRegistry registry;
		private IClassificationType keyword;
		private IClassificationType luaFunction;
		private IClassificationType luaGlobalVariable;
		private IClassificationType symbol;
		private IClassificationType number;
		private IClassificationType @string;
		private IClassificationType comment;
		private IClassificationType identifier;
	}
	
}

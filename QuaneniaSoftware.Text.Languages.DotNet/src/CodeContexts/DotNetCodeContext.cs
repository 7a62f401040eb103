/*
 * Holds what is known about one offset in a text snapshot and hands it to the project's resolver.
 * The offset and kind are fixed by the constructor, and the argument, target, initialization,
 * location and AST details are filled in afterwards through internal setters. Resolve wraps
 * TargetExpression in a ResolverRequest whose Context is this object, so the resolver can read the
 * other properties from it. ContainingAstTypeDeclaration is worked out lazily from
 * ContainingAstNode and then cached, and equality and hashing rest on InitializationSnapshotRange
 * alone.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace CodeContexts
{
	internal class DotNetCodeContext : IDotNetContext
	{
		private IAstNode _containingAstNode;
		/// <summary>
		/// Cache for ContainingAstTypeDeclaration; it stays null until a walk up from
		/// ContainingAstNode finds a TypeDeclaration.
		/// </summary>
		private TypeDeclaration _containingAstTypeDeclaration;
		/// <summary>
		/// Null means no argument index has been assigned through the internal setter.
		/// </summary>
		private int? _argumentIndex;
		private TextSnapshotOffset? _argumentListSnapshotOffset;
		private TextSnapshotOffset? _argumentSnapshotOffset;
		private TextSnapshotRange? _initializationSnapshotRange;
		private DotNetContextKind _kind;
		private IDotNetContextLocation _location;
		private IProjectAssembly _projectAssembly;
		private TextSnapshotOffset _snapshotOffset;
		private Expression _targetExpression;
		private TextSnapshotOffset? _targetSnapshotOffset;
	
        /// <summary>
        /// Kind and SnapshotOffset have private setters, so this constructor is the only place they
        /// are assigned.
        /// </summary>
        public DotNetCodeContext(TextSnapshotOffset snapshotOffset, DotNetContextKind kind)
		{
			// A deleted offset is rejected with an exception before any state is stored.
			if (snapshotOffset.IsDeleted)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19614));

			this.SnapshotOffset = snapshotOffset;
			this.Kind = kind;
		}
		public int? ArgumentIndex
		{
			get
			{
                return _argumentIndex;
			}

			internal set
			{
                _argumentIndex = value;
			}
		}

		public TextSnapshotOffset? ArgumentListSnapshotOffset
		{
			get
			{
                return _argumentListSnapshotOffset;
			}

			internal set
			{
                _argumentListSnapshotOffset = value;
			}
		}

		public TextSnapshotOffset? ArgumentSnapshotOffset
		{
			get
			{
                return _argumentSnapshotOffset;
			}

			internal set
			{
                _argumentSnapshotOffset = value;
			}
		}

		public IAstNode ContainingAstNode
		{
			get
			{
                return _containingAstNode;
			}

			internal set
			{
                _containingAstNode = value;
			}
		}

		public TypeDeclaration ContainingAstTypeDeclaration
		{
			get
			{
				// While the cache is null the walk runs again on every read, but once a
				// declaration is found it is returned without looking at ContainingAstNode again.
				if (_containingAstTypeDeclaration == null)
				{
					// Bubble up the ast node tree since some contexts may start at a TypeDeclaration
					var parent = this.ContainingAstNode;
					while (parent != null)
					{
						// The walk starts at the node itself and returns the nearest enclosing
						// declaration, so a node in a method of a class nested in an outer class
						// yields the nested class.
						var typeDeclaration = parent as TypeDeclaration;
						if (typeDeclaration != null)
						{
							_containingAstTypeDeclaration = typeDeclaration;
							break;
						}

						parent = parent.Parent;
					}
				}

				return _containingAstTypeDeclaration;
			}
		}

		/// <summary>
		/// Two contexts without an initialization range compare equal, because two null nullable
		/// values are equal, whatever their kind or offsets.
		/// </summary>
		public override bool Equals(object obj)
		{
			DotNetCodeContext typed = obj as DotNetCodeContext;
			if (typed == null)
				return false;

			// Equality compares only InitializationSnapshotRange, which GetHashCode also uses.
			return (
				(typed.InitializationSnapshotRange == this.InitializationSnapshotRange)
			);
		}

		/// <summary>
		/// A context without an initialization range hashes to 0, which agrees with all such
		/// contexts being equal.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes InitializationSnapshotRange, the same member that Equals compares.
			return this.InitializationSnapshotRange.GetHashCode();
		}

		public TextSnapshotRange? InitializationSnapshotRange
		{
			get
			{
                return _initializationSnapshotRange;
			}

			internal set
			{
                _initializationSnapshotRange = value;
			}
		}

		public DotNetContextKind Kind
		{
			get
			{
                return _kind;
			}

			private set
			{
                _kind = value;
			}
		}

		public IDotNetContextLocation Location
		{
            get { return _location; }
			internal set
			{
                _location = value;
			}
		}

		public IProjectAssembly ProjectAssembly
		{
            get { return _projectAssembly; }

			internal set
			{
                _projectAssembly = value;
			}
		}

		public IResolverResultSet Resolve()
		{
			IResolverResultSet resultSet = null;

            // Returns null when there is no ProjectAssembly or it has no Resolver, so callers must
            // handle a null result set.
            if (this.ProjectAssembly != null)
            {
                var resolver = this.ProjectAssembly.Resolver;
                if (resolver != null)
                {
                    // Setting Context to this gives the resolver the offsets, location and
                    // containing nodes as well as the expression.
                    resultSet = resolver.Resolve(
                        new ResolverRequest(this.TargetExpression)
                        {
                            Context = this,
                        }
                    );
                }
            }

			return resultSet;
		}

		public TextSnapshotOffset SnapshotOffset
		{
			get
			{
                return _snapshotOffset;
			}

			private set
			{
                _snapshotOffset = value;
			}
		}

		public Expression TargetExpression
		{
			get
            {
                return _targetExpression;
            }

			internal set
			{
                _targetExpression = value;
			}
		}

		public TextSnapshotOffset? TargetSnapshotOffset
		{
			get
			{
                return _targetSnapshotOffset;
			}

			internal set
			{
                _targetSnapshotOffset = value;
			}
		}
	}
}

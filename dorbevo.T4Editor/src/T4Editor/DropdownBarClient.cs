using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text.Outlining;
using Microsoft.VisualStudio.Editor;
using VSConstants = Microsoft.VisualStudio.VSConstants;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System.Drawing;
using Support;
using Controls;
using Kinds;

namespace T4Editor
{
	/// <summary>
	///   Makes the code-navigation dropdown bar for editors.
	/// </summary>
	internal partial class DropdownBarClient : IVsDropdownBarClient
	{
		IVsDropdownBar _dropDownBar = null;
		IVsEditorAdaptersFactoryService _edFactory = null;
		ITextView _host = null;
		IOutliningManagerService _outliningService = null;
		IVsDropdownBarManager _theIVsDropdownBarManager;
		ICodeDocument _doc = null;    // the SyntaxEditor document for this document
		ICodeDocument CSharpDocument = null;  // the parsed C# code of the template
		IParseData theParseData = null;
		bool _typesChanged = true;
		SnapshotPoint _currentCursorPosition = default (SnapshotPoint);
		DateTime _currentCursorStop = DateTime.MinValue;
		List<ITypeDefinition> _types = new List<ITypeDefinition> ();
		List<ITypeMemberDefinition> _members = new List<ITypeMemberDefinition> ();
		
		public DropdownBarClient (IVsDropdownBarManager theIVsDropdownBarManager, ITextView textView, IOutliningManagerService outliningService, IVsEditorAdaptersFactoryService editorFactory) {
			_edFactory = editorFactory;
			_theIVsDropdownBarManager = theIVsDropdownBarManager;
			_host = textView;
			_outliningService = outliningService;
			_doc = DocumentUtilities.FindDocumentForSnapshot (_host.TextSnapshot);
			CSharpDocument = DocumentUtilities.ResolveDocumentForSnapshot (_host.TextSnapshot);
			CSharpDocument.ParseDataChanged += theSourceFile_SourceFileChanged;
			_host.Closed += new EventHandler (_host_Closed);
			_host.TextBuffer.ContentTypeChanged += contentTypeChanged;
			_host.Caret.PositionChanged += new EventHandler<CaretPositionChangedEventArgs> (Caret_PositionChanged);			// be notified when user moves the cursor around, to know which namespace and class
			_theIVsDropdownBarManager.AddDropdownBar (2, this);
			_theCursorWatch = new System.Threading.Thread (_CursorCheck);
			_theCursorWatch.Name = StringResolver.ResolveString (22725);
			_theCursorWatch.IsBackground = true;
			_theCursorWatch.Start ();
		}

		bool _closing = false;
		System.Threading.Thread _theCursorWatch = null;   // this is used to detect the C# element that the cursor is currently on. It can't be on the GUI thread or the GUI responsiveness will degrade, so it runs on its own thread. It regularly
														// checks the location of the cursor, then when the cursor moves, it waits till parsing has caught up,
														// then it determines which element the cursor is on and selects it in the dropdown bar on the GUI thread.
		void _CursorCheck () {
			while (!_closing && !_host.IsClosed) {
				try {
					if (theParseData != null) {
						DateTime T = DateTime.Now;
						System.TimeSpan thestop = System.TimeSpan.FromTicks ((T - _currentCursorStop).Ticks);
						// The caret must have stayed put for over 200 ms before the dropdowns are
						// updated, so fast cursor movement does not trigger a context lookup on
						// every check.
						if (thestop.TotalMilliseconds > 200) {   // cursor must be there a while to apply.
							SnapshotPoint _currentLocation = _currentCursorPosition;
							// Comparing against the last handled position means an unmoved caret
							// causes no work; the stored position is updated before the parse wait
							// so the same move is not handled twice.
							if (_currentLocation != _host.Caret.Position.BufferPosition) {
								_currentCursorPosition = _host.Caret.Position.BufferPosition;
								// the parse data has to catch up with the snapshot the cursor position belongs to
								while (
									((QuaneniaSoftware.Text.Implementation.TextSnapshot)(((DotNetParseData)theParseData).Snapshot)).AccordingVSSnapShotVersion.Value
											<
									_currentCursorPosition.Snapshot.Version.VersionNumber
									)
									System.Threading.Thread.Sleep(10);

								// A null offset means the caret position could not be mapped into
								// the parsed document, and nothing is selected this round.
								TextSnapshotOffset? TSSO = DocumentUtilities.ToSnapshotOffset (_currentCursorPosition);  // where the cursor is located, for determining where to make the selection in the dropdown bar
								if (TSSO != null) {
									var theContext = new CSharpContextFactory ().CreateContext (TSSO.Value, DotNetContextKind.Self);
									if (theContext.ContainingAstTypeDeclaration != null) {
										// The dropdown bar and the type and member lists are
										// touched only on the GUI thread; this call blocks the
										// watcher until the delegate has run.
										ThreadHelper.Generic.Invoke (delegate {
											// The list is rebuilt here when parse data arrived
											// after the last fill, so the index looked up below
											// refers to the current list.
											if (_typesChanged)
												CheckForChanges ();
											string typeName = _getInfoAboutEntireChainOfParents (theContext.ContainingAstTypeDeclaration);
											int indexPosition = _types.FindIndex (delegate (ITypeDefinition definition) {
												// Type definition names use a different separator
												// than the chain built from declarations, so the
												// separator is replaced before the two names are
												// compared.
												return definition.FullName.Replace (StringResolver.ResolveString (22754), StringResolver.ResolveString (1691)) == typeName; });
											if (indexPosition >= 0) {
												OnItemSelected (0, indexPosition);
												IAstNode Element = theContext.ContainingAstNode;
												// Walks up from the innermost node to the enclosing
												// member declaration; if there is none, the walk
												// stops at the root and no member is selected.
												while (Element != null && (!(Element is TypeMemberDeclaration)) && Element.Parent != null)
													Element = Element.Parent;
												int memberPosition1 = -1;
												if (Element is TypeMemberDeclaration) {
													IList<ParameterDeclaration> parameters = null;
													int indexPosition1;
													string memberName = GetInfo (Element as TypeMemberDeclaration, out parameters, out indexPosition1);
													if (!System.String.IsNullOrEmpty (memberName)) 
														memberPosition1 = _members.FindIndex (delegate (ITypeMemberDefinition definition) {
															// Members are matched by their own name, the same
															// rule FindDeclarationOffset uses.
															return definition.Name == memberName; });
												}
												if (memberPosition1 >= 0)
													OnItemSelected (1, memberPosition1);
											}
										});
									}
								}
							}
						}
					}
				}
				catch (Exception)   // the thread must not exit; the next check is worth trying again.
				{
				}
				System.Threading.Thread.Sleep (200);		// this is the throttle/check frequency on the cursor.
			}
		}

		
		void contentTypeChanged (object sender, Microsoft.VisualStudio.Text.ContentTypeChangedEventArgs e) {  // when the content type changes, this object needs to close itself.
			if (e.AfterContentType != null) {
				string newContentType = e.AfterContentType.TypeName;
				string expectedContentType = StringResolver.ResolveString (1596);
				if (newContentType != expectedContentType) {
					_host_Closed (this, EventArgs.Empty);
				}
			}
		}
		
		
		void theSourceFile_SourceFileChanged (object sender, ParseDataPropertyChangedEventArgs e) {  // when the document is parsed again, we need to get a new list to put in the dropdown bar.
			bool pending;
			// The lock pairs with the one in CheckForChanges so the parse data and the stale flag
			// are never seen half-updated.
			lock (this) {
				// Only the first parse data triggers the initial fill on the GUI thread; later
				// ones just flag the lists as stale for the next lookup.
				pending = (theParseData == null);
				theParseData = e.NewValue;
				_typesChanged = true;
			}
			if (pending)
				ThreadHelper.Generic.Invoke (OnParseDataReady);
		}

		static private System.Windows.Forms.ImageList _imageListV = null;
		void CheckForChanges () {
			if (!_host.IsClosed) {
				lock (this) {
					// Before any parse event has fired, the parse data is fetched directly from
					// the current snapshot.
					if (theParseData == null)
						theParseData = DocumentUtilities.ResolveDocumentForSnapshot (_host.TextBuffer.CurrentSnapshot).ParseData;
					if (theParseData != null) {
						_types.Clear ();			// start fresh regardless.
						_members.Clear ();
						IList<IProjectAssembly> assemblies = CSharpDocument.GetServices<IProjectAssembly> ();
						// Only the first project assembly is listed; with none, the lists stay
						// empty and the flag stays set, so a later call tries again.
						if (assemblies != null && assemblies.Count > 0) {
							IProjectAssembly theProject = assemblies [0];
							foreach (INamespaceDefinition theNamespace in theProject.Namespaces) {
								foreach (ITypeDefinition theType in theNamespace.Types) {
									_types.Add (theType);
									_memberCreation (theType);
								}
							}
							// Nested types are added right after their parent by _memberCreation,
							// and this sort then reorders the whole list, so selection indices are
							// valid only after sorting.
							_types.Sort (CompareTypes);
							// Cleared only after a successful fill, so a failed fill is retried on
							// the next lookup.
							_typesChanged = false;			// set again when the parse data changes.
							if (_dropDownBar != null)
								_dropDownBar.RefreshCombo (0, 0);
							if (_dropDownBar != null)
								_dropDownBar.RefreshCombo (1, 0);
						}
					}
				}
			}
		}
		/// <summary>
		/// Types are compared by reference, so the definition must come from the same project data
		/// as the source files; returns null when none declares it.
		/// </summary>
		internal static ISourceFile FindSourceFile (ICodeDocument theDocument, ITypeDefinition WantedTypeDefinition) {
			ISourceFileCollection filesInProject = PropertyCreators.GetSourceFiles (theDocument);
			if (filesInProject != null) {
				return filesInProject.FirstOrDefault (delegate (ISourceFile thisFile) {
					return thisFile.TypeDefinitions.Any ( delegate (ITypeDefinition oneTypeToCheck) {
						return oneTypeToCheck == WantedTypeDefinition; });
				});
			}
			return null;
		}
		void _memberCreation (ITypeDefinition type) {    // recursive, appends all nested types to the type list.
			foreach (ITypeDefinition subT in type.NestedTypes) {
				_types.Add (subT);
				_memberCreation (subT);
			}
		}
		/// <summary>
		/// Walks the whole tree depth first and leaves startingOffset at -1 when nothing matches.
		/// Each pass narrows the search: first the type, then a member inside it, then a local or
		/// parameter inside that member. Because the loop over children always runs, a later match
		/// overwrites an earlier one.
		/// </summary>
		static internal void FindDeclarationOffset ( IAstNode someSpecification, ref int startingOffset, ITypeDefinition T, ITypeMemberDefinition M = null, IVariableDefinition localVariable = null, IParameterDefinition parameterVariable = null)
		{
			if (localVariable != null && T == null && M == null) {	// Local Variable: after the member was found, we have to check names of the declarations below it.
				if (someSpecification is LocalVariableDeclaration) {
					LocalVariableDeclaration LVD = someSpecification as LocalVariableDeclaration;
					if (LVD.HasDeclarators) {
						VariableDeclarator VDecl = LVD.Declarators.FirstOrDefault (delegate (VariableDeclarator thisDeclartion) { 
							return thisDeclartion.Name != null && thisDeclartion.Name.Text == localVariable.Name; });
						if (VDecl != null) {
							startingOffset = VDecl.Name.StartOffset.Value;
							return;
						}
					}
				} else if (someSpecification is VariableDeclarationExpression) {	// foreach loop
					VariableDeclarationExpression VD = someSpecification as VariableDeclarationExpression;
					if (VD.HasDeclarators) {
						VariableDeclarator VDecl = VD.Declarators.FirstOrDefault (delegate (VariableDeclarator thisDeclartion) {
							return thisDeclartion.Name != null && thisDeclartion.Name.Text == localVariable.Name; });
						if (VDecl != null) {
							startingOffset = VDecl.Name.StartOffset.Value;
							return;
						}
					}
				}
			}
			if (T == null && M == null && parameterVariable != null) {	// Parameter Variable: after the member was found, we have to check names of the parameters below it.
				if (someSpecification is ParameterDeclaration) {
					ParameterDeclaration PD = someSpecification as ParameterDeclaration;
					if (PD.Name != null)
						if (PD.Name.Text == parameterVariable.Name) {
							startingOffset = PD.Name.StartOffset.Value;
							return;
						}
				}
			} else if (T == null && M != null && someSpecification is TypeMemberDeclaration) {	// Class Member: the type was found, now the member within it.
				IList<ParameterDeclaration> parameters = null;
				int indexPosition = -1;
				string name = GetInfo (someSpecification as TypeMemberDeclaration, out parameters , out indexPosition );
				// Members are compared by their own name, mirroring the member lookup in
				// _CursorCheck.
				if (name == M.Name)
				{
					// The parameter count is the only overload check, so overloads with the same
					// number of parameters resolve to whichever matches last in the walk.
					if (M.Parameters.Count == (parameters != null ? parameters.Count : 0)) {
						if (localVariable == null && parameterVariable == null) {
							startingOffset = indexPosition;
							return;
						}
						FindDeclarationOffset (someSpecification, ref startingOffset, null, null, localVariable, parameterVariable);
					}
				}
			} else if (T != null && someSpecification is TypeDeclaration && _getInfoAboutEntireChainOfParents (someSpecification) == T.FullName.Replace (StringResolver.ResolveString (22754), StringResolver.ResolveString (1691))) {   // first find only the type
				// An implicit default constructor has no declaration of its own, so the type name
				// is the target.
				if (M == null || M.IsImplicitDefaultConstructor) {	// no member to look for, so the type declaration itself is the target
					startingOffset = (someSpecification as TypeDeclaration).Name.StartOffset.Value;
					return;
				}
				FindDeclarationOffset (someSpecification, ref startingOffset, null, M, localVariable, parameterVariable); // continue with the member inside this type.
			}
			foreach (IAstNode iterationCode in someSpecification.Children  ) { 
					FindDeclarationOffset (iterationCode, ref startingOffset, T, M, localVariable, parameterVariable);
			}
		}
		/// <summary>
		/// Builds a dotted path of namespace and type names from the root down to this node, for
		/// example a namespace N containing class A containing class B gives "N", the separator,
		/// "A", the separator, "B". Other nodes add nothing, and null comes back when the chain has
		/// no such names.
		/// </summary>
		static private string _getInfoAboutEntireChainOfParents (IAstNode Iast) {  // only class and namespaces matter, so only names for classes and namespaces will be returned, otherwise recursive
			IAstNode newIAst = Iast.Parent != null ? Iast.Parent : null;
			string NamespaceChildrenName;
			if (newIAst != null)
				NamespaceChildrenName = _getInfoAboutEntireChainOfParents (newIAst);  // send the interior up to be processed, until it comes back null.
			else NamespaceChildrenName = null;
			string names = null;
			TypeDeclaration T = Iast as TypeDeclaration;
			if (T != null)
				names = T.Name.Text;
			else {
				NamespaceDeclaration N = Iast as NamespaceDeclaration;
				if (N != null) {
					names = N.Name.Value;
				}
			}
			if (NamespaceChildrenName != null && names != null) {
				return NamespaceChildrenName + StringResolver.ResolveString (1691) + names;
			} else if (names != null) return names;
			else if (NamespaceChildrenName != null) return NamespaceChildrenName;
			else return null;
		}
		/// <summary>
		/// Events and unknown kinds give a null name and offset -1; fields use their first
		/// declarator only.
		/// </summary>
		static private string GetInfo (TypeMemberDeclaration M ,  out IList<ParameterDeclaration> parameters, out int indexPosition) {  // gets a name, parameter list, and the offset of the name.
			var temporaryMemberName = M.Kind;
			string name = null;
			parameters = null;
			indexPosition = -1;
			switch (temporaryMemberName) {
				case TypeMemberDeclarationKind.Constructor:
					ConstructorDeclaration ctDecl = M as ConstructorDeclaration;
					if (ctDecl.Name != null) {
						name = ctDecl.Name.Text;
						parameters = ctDecl.Parameters;
						indexPosition = ctDecl.Name.StartOffset.Value;
					}
					break;
				case TypeMemberDeclarationKind.Event:
					break;
				case TypeMemberDeclarationKind.Field:
					FieldDeclaration FDecl = M as FieldDeclaration;
					if ( !FDecl.HasDeclarators ) break;
					name = FDecl.Declarators[0].Name.Text;
					int? indexWhenDeclaring = FDecl.Declarators[0].Name.StartOffset;
					indexPosition = indexWhenDeclaring.Value;
					break;
				case TypeMemberDeclarationKind.Method:
					MethodDeclaration mDecl = M as MethodDeclaration;
					if (mDecl.Name != null) {
						name = mDecl.Name.Text;
						parameters = mDecl.Parameters;
						int? index1 = mDecl.Name.StartOffset;
						indexPosition = index1.Value;
					}
					break;
				case TypeMemberDeclarationKind.Property:
					PropertyDeclaration propDecl = M as PropertyDeclaration;
					if (propDecl.Name != null) {
						name = propDecl.Name.Text;
						indexPosition = propDecl.Name.StartOffset.Value;
					}
					break;
				case TypeMemberDeclarationKind.EnumerationMember:
					EnumerationMemberDeclaration EMD = M as EnumerationMemberDeclaration;
					if (EMD.Name != null) {
						name = EMD.Name.Text;
						indexPosition = EMD.Name.StartOffset.Value;
					}
					break;
				default: break;
			}
			return name;
		}

		void _createImageList () {
			const int side = 16;
			_imageListV = new System.Windows.Forms.ImageList ();
			_imageListV.ColorDepth = ColorDepth.Depth32Bit;
			_imageListV.ImageSize = new System.Drawing.Size (side, side);
			_imageListV.TransparentColor = Color.Transparent;
			foreach (string name in System.Enum.GetNames(typeof(CommonImage))) {
				_imageListV.Images.Add (name, _imageListForIndex  (name));
			}
		}
		public int OnItemChosen (int combo, int index) {  // this is called when one of the combos has a change in the selection, we want to translate this to a visible movement in the editor
			try {
				int newIndex = -1;
				ISourceFile file = null;
				ITypeDefinition type = null;		// the type to head the hunt for the member
				ITypeMemberDefinition member = null;
				ITextView container = _host; 
				// An index beyond the list is ignored, and the method goes on with nothing
				// selected to search for.
				if (combo == 0 && _types != null && _types.Count > index) {
					type = _types [index];
					file = FindSourceFile ( CSharpDocument, _types [index] ) ;
					if ( ( file == null || file.Key == CSharpDocument.FileName ) && type.Name == StringResolver.ResolveString (7086) )
						return VSConstants.S_OK;
				
				} else if (combo == 1 && _members != null && _members.Count > index) {
					member = _members [index];
					type = member.DeclaringType;
					file = FindSourceFile ( CSharpDocument, _members [index].DeclaringType );
					if ( file == null || ( file != null && file.Key == CSharpDocument.FileName ))
						if ( type.Name == StringResolver.ResolveString (7086) && member.Name == StringResolver.ResolveString (22893) )
							return VSConstants.S_OK;
				}

				IDotNetParseData parseData = theParseData as IDotNetParseData;
				// Jumping into another file opens that file and searches its own parse data,
				// preferring the live document's parse data once the view exists.
				if ( file != null && file.Key != CSharpDocument.FileName ) {	// the element is declared in another file, so that file is opened
					if ( !LicenseChecker.IsLicensed () )
						return VSConstants.S_OK;
					container = OpenTextView ( file.Key, _edFactory );
					parseData = (file as SourceFile).ParseData;
					if ( container != null ) {
						ICodeDocument containerDocument = DocumentUtilities.ResolveDocumentForBuffer ( container.TextBuffer );
						if ( containerDocument != null && containerDocument.ParseData != null )
							parseData = containerDocument.ParseData as IDotNetParseData;
					}
				}

				FindDeclarationOffset (parseData.Ast, ref newIndex, type, member, null, null);
				// Offset 0 is treated like not found, so a declaration at the very start of the
				// file is never navigated to.
				if ( container != null && parseData != null && newIndex > 0 ) {
					// The found offset belongs to the parsed snapshot, so it is mapped onto the
					// current snapshot in case the text changed since parsing.
					int leftOffset = PositionMapper.TranslateOffset (parseData.Snapshot, newIndex, container.TextBuffer.CurrentSnapshot);
					if (_outliningService != null) {
						IOutliningManager outlineManager = _outliningService.GetOutliningManager (container);
						if (outlineManager != null) {
							// Any folded region covering the target is expanded so the caret lands
							// on visible text.
							IEnumerable<ICollapsed> collapsedCollection = outlineManager.GetCollapsedRegions ((new SnapshotSpan (container.TextBuffer.CurrentSnapshot, leftOffset, 1)));  // this gets all the collapsed region(s) we are being sent to, because we want to be able to see the place where we are sent.
							foreach (ICollapsed expand in collapsedCollection) {
								outlineManager.Expand (expand);
							}
						}
					}
					container.Selection.Clear ();
					container.Caret.MoveTo (new SnapshotPoint (container.TextBuffer.CurrentSnapshot, leftOffset));   
					container.Caret.EnsureVisible ();
					if (_host == container) {
						IVsTextView topTextView = null;
						(_theIVsDropdownBarManager as IVsCodeWindow).GetLastActiveView (out topTextView);
						if (topTextView != null)
							topTextView.SendExplicitFocus ();  // make sure the caret is really live after we do all of this
					}
				}
			} catch (Exception newException) {
				AppDataLocation.Log ( StringResolver.ResolveString (22914), new object [] { newException.Message } );
			}
			// Success is returned even after an exception, so the dropdown keeps showing the
			// user's choice.
			return VSConstants.S_OK;  // "If the callee returns a failure code to the caller, then the drop-down bar does not change what is shown on its controls.", according to the Microsoft VSSDK
		}
	}
}

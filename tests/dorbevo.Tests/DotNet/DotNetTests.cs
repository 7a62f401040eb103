using System;
using System.Linq;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution.Implementation;
using QuaneniaSoftware.Text.Languages.VB.Implementation;
using Xunit;

namespace dorbevo.Tests.DotNet
{
	public class DotNetTests
	{
		// The lexers name their lexical states from the hidden string table, so lexing stops there.
		[Fact]
		public void LexingStopsAtTheStringTable()
		{
			Assert.Contains("string table", Assert.Throws<NotSupportedException>(() => new CSharpLexer()).Message);
			Assert.Contains("string table", Assert.Throws<NotSupportedException>(() => new VBLexer()).Message);
		}

		[Fact]
		public void LoadingAssemblyMetadataStopsAtTheStringTable()
		{
			var project = new CSharpProjectAssembly("Test");
			Assert.Contains("string table", Assert.Throws<NotSupportedException>(() => project.AssemblyReferences.AddMsCorLib()).Message);
		}

		// A walk of the tree (children, the node at an offset) reaches the expression a statement holds.
		[Fact]
		public void AStatementListsItsExpressionAsAChild()
		{
			var expression = new SimpleName { Text = "error" };
			Assert.Contains(expression, new ThrowStatement { Expression = expression }.Children);
		}

		// A compilation unit as the parser would build it for "namespace Shapes { interface Circle { } }".
		[Theory]
		[InlineData("Circle", "Circle")]
		[InlineData("Square", null)]
		public void ResolvesAQualifiedNameAgainstTheProjectModel(string typeName, string expected)
		{
			var project = new CSharpProjectAssembly("Test");
			var namespaceDeclaration = new NamespaceDeclaration { Name = new QualifiedName(), Body = new NamespaceBody() };
			namespaceDeclaration.Name.Identifiers.Add(new SimpleName { Text = "Shapes" });
			namespaceDeclaration.Body.Members.Add(new InterfaceDeclaration { Name = new SimpleName { Text = "Circle" } });
			var compilationUnit = new CompilationUnit();
			compilationUnit.Members.Add(namespaceDeclaration);
			project.SourceFiles.Add("Shapes.cs", compilationUnit);

			var name = new QualifiedName();
			name.Identifiers.Add(new SimpleName { Text = "Shapes" });
			name.Identifiers.Add(new SimpleName { Text = typeName });
			var result = project.Resolver.Resolve(new ResolverRequest(name)).Results.FirstOrDefault();

			Assert.Equal(expected, result?.Name);
		}

		// A method body as the parser would build it for "x = a + b;": the node at the offset of "b" is found through the child nodes.
		[Fact]
		public void FindsTheNodeAtAnOffsetThroughTheChildNodes()
		{
			var b = new SimpleName { Text = "b", StartOffset = 8, EndOffset = 9 };
			var sum = new BinaryOperatorExpression { LeftExpression = new SimpleName { Text = "a", StartOffset = 4, EndOffset = 5 }, RightExpression = b, StartOffset = 4, EndOffset = 9 };
			var assignment = new AssignmentExpression { LeftExpression = new SimpleName { Text = "x", StartOffset = 0, EndOffset = 1 }, RightExpression = sum, StartOffset = 0, EndOffset = 9 };
			var body = new MethodBody();
			body.Statements.Add(new ExpressionStatement { Expression = assignment, StartOffset = 0, EndOffset = 10 });

			Assert.Same(b, body.FindDescendantNode(8));
		}
	}
}

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("dorbevo.Tests")]

using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("RMCF.Tests")]

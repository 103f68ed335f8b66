using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("NanoDetect.Tests")]

using System.Runtime.CompilerServices;

// The host views of found parts (DtoImpl) are internal; their rules are tested through host fakes.
[assembly: InternalsVisibleTo("Melnotro.Tests")]

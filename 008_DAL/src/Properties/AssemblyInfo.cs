using System.Runtime.CompilerServices;

// DALHelper's helpers are internal; the tests in tests/DAL.Tests reach them.
[assembly: InternalsVisibleTo("DAL.Tests")]

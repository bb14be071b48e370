using System.IO;
using EA;
using Xunit;

// The tests share the forms of one process and the plugin host's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh model file, opened in the EA stand-in, for one test.
    /// </summary>
    internal static class TestModel
    {
        internal static Repository New()
        {
            var repository = new Repository();
            repository.OpenFile(Path.GetTempFileName());
            return repository;
        }

        internal static Package Root(Repository repository)
        {
            return (Package)repository.Models.GetAt(0);
        }
    }
}

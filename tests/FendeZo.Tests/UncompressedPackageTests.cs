/*
 * Checks UncompressedPackage against a temp folder. Opening an existing file truncates it to zero
 * length, and a new path is created. Name is the file name alone, Delete removes the file, and
 * disposing releases it.
 */
using System.IO;
using FendeZo.DataStorage;
using Xunit;

namespace FendeZo.Tests
{
    public class UncompressedPackageTests
    {
        [Fact]
        public void CreatesOrTruncatesTheFileAndFollowsItOnDisk()
        {
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            string existing = Path.Combine(directory, "old.pak");
            File.WriteAllText(existing, "earlier content");

            UncompressedPackage truncated = new UncompressedPackage(directory, "old.pak");
            Assert.Equal(0, new FileInfo(existing).Length);
            Assert.Equal("old.pak", truncated.Name);

            UncompressedPackage created = new UncompressedPackage(Path.Combine(directory, "new.pak"));
            Assert.True(created.Exists);
            Assert.Equal("new.pak", created.Name);
            created.Delete();
            Assert.False(created.Exists);

            // Disposed, the package lets go of its file.
            using (new UncompressedPackage(directory, "held.pak")) { }
            // Opening with FileShare.None throws while any handle to held.pak is still open, so
            // this succeeds only if disposing closed the file.
            using (new FileStream(Path.Combine(directory, "held.pak"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }

            Directory.Delete(directory, true);
        }
    }
}

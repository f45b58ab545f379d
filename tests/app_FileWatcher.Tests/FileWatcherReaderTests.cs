/*
 * Checks that FileWatcherReader reads incrementally. The first Read returns the whole file, and
 * each later Read returns only the text appended since the last one. A reader without a path
 * returns a fixed message instead, and a reader whose file is missing raises FileNotFound with
 * that path.
 */
namespace app_FileWatcher.Tests
{
    using System.IO;
    using Xunit;

    public class FileWatcherReaderTests
    {
        [Fact]
        public void Read_ReturnsTheWholeFileFirstAndThenOnlyWhatWasAppended()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "Zeile 1\n");
                FileWatcherReader reader = new FileWatcherReader(path);
                Assert.Equal("Zeile 1\n", reader.Read());
                File.AppendAllText(path, "Zeile 2\n");
                Assert.Equal("Zeile 2\n", reader.Read());
                // With nothing appended since the last read, Read returns an empty string rather
                // than null.
                Assert.Equal("", reader.Read());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Read_WithoutAFile_ReportsIt()
        {
            Assert.Equal("Filepath is empty", new FileWatcherReader().Read());

            // A random name in the temp directory is never created, so this file is surely
            // missing.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string reported = null;
            FileWatcherReader reader = new FileWatcherReader(path);
            reader.FileNotFound += delegate(string filepath) { reported = filepath; };
            // A missing file gives an empty string from Read, and the path comes only through the
            // event.
            Assert.Equal("", reader.Read());
            Assert.Equal(path, reported);
        }
    }
}

/*
 * Checks the CodeMetrics line counters against a throwaway tree of files under the temp folder.
 * Each file has a different line count, so every expected total tells exactly which files were
 * counted. The single-file counters return 0 for a file of another language, and the folder
 * counters search subfolders.
 */
using System.IO;
using FendeZo.Diagnostics.Source;
using Xunit;

namespace FendeZo.Tests
{
    public class CodeMetricsTests
    {
        private static string Write(string directory, string name, int lines)
        {
            string path = Path.Combine(directory, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // new string[lines] holds only nulls, which WriteAllLines writes as empty lines, so
            // the file has exactly that many lines.
            File.WriteAllLines(path, new string[lines]);
            return path;
        }

        [Fact]
        public void CountsTheLinesOfEachLanguageInAFileAndUnderAFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string cpp = Write(root, "main.cpp", 3);
            Write(root, Path.Combine("include", "main.h"), 2);
            string cs = Write(root, "Program.cs", 4);
            Write(root, Path.Combine("deep", "more", "Form.cs"), 5);
            string vb = Write(root, Path.Combine("vb", "Module.vb"), 6);
            string html = Write(root, Path.Combine("site", "index.html"), 7);
            Write(root, Path.Combine("site", "style.css"), 8);
            string text = Write(root, "notes.txt", 9);

            Assert.Equal(3, CodeMetrics.GetLinesInCPlusPlusSourceFile(cpp));
            Assert.Equal(4, CodeMetrics.GetLinesInCSharpSourceFile(cs));
            Assert.Equal(6, CodeMetrics.GetLinesInVisualBasicSourceFile(vb));
            Assert.Equal(7, CodeMetrics.GetLinesInWebFile(html));
            Assert.Equal(0, CodeMetrics.GetLinesInCPlusPlusSourceFile(text));
            Assert.Equal(0, CodeMetrics.GetLinesInCSharpSourceFile(cpp));
            Assert.Equal(0, CodeMetrics.GetLinesInVisualBasicSourceFile(cs));

            // This is 3 from main.cpp plus 2 from include/main.h, so headers count as C++ and
            // subfolders are searched.
            Assert.Equal(5, CodeMetrics.GetLinesInCPlusPlusSourceFiles(root));
            // This is 4 plus 5, and the 5 comes from Form.cs two folder levels down.
            Assert.Equal(9, CodeMetrics.GetLinesInCSharpSourceFiles(root));
            Assert.Equal(6, CodeMetrics.GetLinesInVisualBasicSourceFiles(root));
            // Web files take in the C# and VB files too: 9 + 6 + 7 + 8.
            Assert.Equal(30, CodeMetrics.GetLinesInWebFiles(root));

            Directory.Delete(root, true);
        }
    }
}

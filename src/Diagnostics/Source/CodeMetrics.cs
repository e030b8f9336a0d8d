using System;
using System.IO;
using System.Linq;

namespace FendeZo.Diagnostics.Source
{
	public static class CodeMetrics
	{
		/// <summary>
		/// Returns the number of logical lines in C++ Source File
		/// </summary>
		/// <param name="sourceFilePath">The source file path of the C++ source file</param>
		/// <returns>The number of logical lines in C++ source file</returns>
		public static int GetLinesInCPlusPlusSourceFile(string sourceFilePath)
		{
			// Returns zero for any other extension, so a directory scan cannot count a wrong file.
			FileInfo file = new FileInfo(sourceFilePath);
			
			// The extension check is case-sensitive, so ".CPP" returns zero.
			if(file.Extension!=".cpp" && file.Extension!=".h")
				return 0;
			
			string[] sourceCode=System.IO.File.ReadAllLines(sourceFilePath);
			// Every physical line counts, including blank and comment lines.
			return sourceCode.Count();
		}
		
		/// <summary>
		/// Returns the number of logical lines of C++ source files in a source files CppDirectory
		/// </summary>
		/// <param name="sourceFilesDirectory">Path to the directory where all the C++ files should be</param>
		/// <returns>The number of logical lines of C++ Source Files in a CppDirectory</returns>
		public static int GetLinesInCPlusPlusSourceFiles(string sourceFilesDirectory)
		{
			DirectoryInfo di = new DirectoryInfo(sourceFilesDirectory);
            // Both searches recurse into all subdirectories; the two sums are added together.
            FileInfo[] cppfiles = di.GetFiles("*.cpp", SearchOption.AllDirectories);
            FileInfo[] hfiles = di.GetFiles("*.h", SearchOption.AllDirectories);

            int CppLogLinesCount = 0;

            foreach (FileInfo cppfile in cppfiles)
            {
                CppLogLinesCount += CodeMetrics.GetLinesInCPlusPlusSourceFile(cppfile.FullName);
            }

            foreach (FileInfo hfile in hfiles)
            {
                CppLogLinesCount += CodeMetrics.GetLinesInCPlusPlusSourceFile(hfile.FullName);
            }
            return CppLogLinesCount;
		}

		/// <summary>
		/// Returns the number of logical lines in C# Source File
		/// </summary>
		/// <param name="sourceFilePath">The source file path of the C# source file</param>
		/// <returns>The number of logical lines in C# source file</returns>
		public static int GetLinesInCSharpSourceFile(string sourceFilePath)
		{
			FileInfo file = new FileInfo(sourceFilePath);
			
			// The comparison is case-sensitive; ".CS" files return zero.
			if(file.Extension!=".cs")
				return 0;
			
			string[] sourceCode=System.IO.File.ReadAllLines(sourceFilePath);
			return sourceCode.Count();
		}
		
		/// <summary>
		/// Returns the number of logical lines of C# source files in a source files CsDirectory
		/// </summary>
		/// <param name="sourceFilesDirectory">Path to the directory where all the C# files should be</param>
		/// <returns>The number of logical lines of C Sharp Source Files in a CsDirectory</returns>
		public static int GetLinesInCSharpSourceFiles(string sourceFilesDirectory)
		{
			DirectoryInfo di = new DirectoryInfo(sourceFilesDirectory);
            // Files matched by the pattern are still filtered again by the per-file extension
            // check.
            FileInfo[] csfiles = di.GetFiles("*.cs", SearchOption.AllDirectories);

            int CsLogLinesCount = 0;

            foreach (FileInfo csfile in csfiles)
            {
                CsLogLinesCount += CodeMetrics.GetLinesInCSharpSourceFile(csfile.FullName);
            }
            return CsLogLinesCount;
		}
		
		/// <summary>
		/// Returns the number of logical lines in Visual Basic Source File
		/// </summary>
		/// <param name="sourceFilePath">The source file path of the Visual Basic source file</param>
		/// <returns>The number of logical lines in Visual Basic source file</returns>
		public static int GetLinesInVisualBasicSourceFile(string sourceFilePath)
		{
			FileInfo file = new FileInfo(sourceFilePath);
			
			if(file.Extension!=".vb")
				return 0;
			
			string[] sourceCode=System.IO.File.ReadAllLines(sourceFilePath);
			return sourceCode.Count();
		}
		
		/// <summary>
		/// Returns the number of logical lines of Visual Basic source files in a source files VbDirectory
		/// </summary>
		/// <param name="sourceFilesDirectory">Path to the directory where all the Visual Basic files should be</param>
		/// <returns>The number of logical lines of Visual Basic Source Files in a VbDirectory</returns>
		public static int GetLinesInVisualBasicSourceFiles(string sourceFilesDirectory)
		{
			DirectoryInfo di = new DirectoryInfo(sourceFilesDirectory);
			FileInfo[] vbfiles		= di.GetFiles("*.vb", SearchOption.AllDirectories);
			
			int VbLogLinesCount = 0;
			
			foreach(FileInfo vbfile in vbfiles)
			{
				VbLogLinesCount += GetLinesInVisualBasicSourceFile(vbfile.FullName);
			}
			return VbLogLinesCount;
		}
		
		/// <summary>
		/// Returns the number of logical lines in Web File
		/// </summary>
		/// <param name="webFilePath">The source file path of the web file</param>
		/// <returns>The number of logical lines in web file</returns>
		public static int GetLinesInWebFile(string webFilePath)
		{
			// No extension check here: every file passed in is counted line by line.
			string[] sourceCode = System.IO.File.ReadAllLines(webFilePath);
			return sourceCode.Count();
		}
		
		/// <summary>
		/// Returns the number of logical lines of Web source files in a source files WebDirectory
		/// </summary>
		/// <param name="webFilesDirectory">Path to the directory where all the web files should be</param>
		/// <returns>The number of logical lines of Web Source Files in a webDirectory</returns>
		public static int GetLinesInWebFiles(string webFilesDirectory)
		{
			// Each pattern is searched separately, recursing into all subdirectories. A three-letter
			// pattern such as "*.htm" also matches ".html" on Windows, so only a file whose own
			// extension is the pattern's is counted, and none is counted twice.
			string[] extensions = new string[] {
				"*.asax",
				"*.aspx",
				"*.cs",
				"*.css",
				"*.htm",
				"*.html",
				"*.js",
				"*.master",
				"*.php",
				"*.php5",
				"*.vb",
				"*.xml"
			};
			
			int WebLogLinesCount = 0;
			
			foreach(string extension in extensions) {
				// A missing directory throws on the first search.
				FileInfo[] files = new DirectoryInfo(webFilesDirectory).GetFiles(extension, SearchOption.AllDirectories);
				
				foreach(FileInfo file in files) {
					if(string.Equals("*" + file.Extension, extension, StringComparison.OrdinalIgnoreCase))
						WebLogLinesCount += GetLinesInWebFile(file.FullName);
				}
			}
			return WebLogLinesCount;
		}
	}
}

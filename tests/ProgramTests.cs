/*
 * Runs ConsoleApp3.dll as a child process, CGI style, with a hex query in QUERY_STRING, then
 * checks that the HTML page on standard output has every template place name replaced by the
 * decoded, escaped query.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ConsoleApp3.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// The cases expect an odd trailing hex digit to be dropped and decoded markup to be
        /// escaped.
        /// </summary>
        [Theory]
        [InlineData("E69DB1E4BAACE983BD", "東京都")]
        [InlineData("E69DB1E4BAACE983BD0", "東京都")]
        [InlineData("E", "")]
        [InlineData("3C623E", "&lt;b&gt;")]
        [InlineData("", "")]
        public void ServesTemplateWithPlace(string query, string place)
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // Path.Combine returns a rooted second argument unchanged on Windows.
            File.WriteAllText(Path.Combine(folder, @"V:\jobmail\m\nn.txt"), "<p>大阪市と大阪市</p>\n");
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ConsoleApp3.dll"))
            {
                WorkingDirectory = folder,
                RedirectStandardOutput = true
            };
            start.Environment["QUERY_STRING"] = query;
            using (var program = Process.Start(start))
            {
                // Reading the output before WaitForExit keeps the child from blocking on a full
                // pipe.
                string page = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                Directory.Delete(folder, true);
                Assert.Equal(0, program.ExitCode);
                Assert.StartsWith("Content-type: text/html\n\n", page);
                Assert.Contains("<head><meta charset = 'UTF-8'>\n", page);
                Assert.Contains($"\n<p>{place}と{place}</p>\n", page);
            }
        }
    }
}

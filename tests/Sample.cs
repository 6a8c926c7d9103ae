using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EntLibRepositoryGen.Tests
{
    /// <summary>
    /// The sample database that stubs/SqlServer/start.sh loads, and Mono's compiler for the
    /// generated code.
    /// </summary>
    static class Sample
    {
        public const string ConnectionString = "Server=localhost;Database=BackEndSample;User Id=backend;Password=backend;";

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "backend-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Runs mcs and fails the test with its messages when it does not compile.
        /// </summary>
        public static void Compile(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mcs", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, "mcs " + arguments + Environment.NewLine + output);
            }
        }
    }
}

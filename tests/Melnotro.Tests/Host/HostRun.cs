using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Melnotro.Tests.HostTests
{
    /// <summary>
    /// Runs the host stand-in (Host.exe, under mono) as a user would, in its own process: each run
    /// loads its plug-in fresh, from the folder the test made.
    /// </summary>
    internal static class HostRun
    {
        // The build output, not the test runner's shadow copy: the plug-ins and the host's
        // dependencies sit there.
        private static string HostExe => new Uri(typeof(global::Host.Program).Assembly.CodeBase).LocalPath;

        public static string OutputFolder => Path.GetDirectoryName(HostExe);

        /// <summary>A file in another part's build output (the tests' configuration), as its build lays it out.</summary>
        public static string PartOutput(string part, string file)
        {
            var framework = new DirectoryInfo(OutputFolder);
            var configuration = framework.Parent;
            return Path.Combine(configuration.Parent.Parent.Parent.Parent.FullName, part, "bin", configuration.Name, framework.Name, file);
        }

        /// <summary>Copies a plug-in built beside the tests into <paramref name="folder"/>.</summary>
        public static string CopyPlugin(string dllName, string folder)
        {
            Directory.CreateDirectory(folder);
            string target = Path.Combine(folder, dllName);
            File.Copy(Path.Combine(OutputFolder, dllName), target, true);
            return target;
        }

        public static (int Code, string Output) Run(params string[] args)
        {
            string exe = HostExe;
            string arguments = string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\""));
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? arguments : arguments.Substring(exe.Length + 3))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(info))
            {
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output + error.Result);
            }
        }
    }
}

// Stand-in for the Keysight SI solver (epscan_cli.exe): it reads the command line the SI analyzer
// writes and, holding no licence for the token it is handed (none is made), refuses the run.
using System;
using System.Linq;

namespace KeysightSolver
{
    public static class Program
    {
        private static int Main(string[] args)
        {
            string Arg(string name) => args.Where(a => a.StartsWith("--" + name + "=")).Select(a => a.Substring(name.Length + 3).Trim('"')).FirstOrDefault();
            Console.WriteLine("epscan_cli: input " + Arg("input") + ", output " + Arg("output") + ", nets " + Arg("net-file"));
            if (string.IsNullOrEmpty(Arg("melnotro-token")))
                Console.Error.WriteLine("Error: no licence token given");
            else
                Console.Error.WriteLine("Error: licence token refused");
            return 1;
        }
    }
}

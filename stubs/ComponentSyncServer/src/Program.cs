// Stand-in for the component server that ComponentSync.Executor (part 178) synchronizes to.
// Runs it on 127.0.0.1 until Enter is pressed or the process is ended.
using System;
using System.IO;

namespace ComponentSyncServer
{
    public static class Program
    {
        /// <summary>
        /// ComponentSyncServer.exe &lt;port&gt; &lt;imports folder&gt;. Exit code 2 on wrong arguments.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("Usage: ComponentSyncServer.exe <port> <imports folder>");
                return 2;
            }

            using (var server = new StandInServer(port, Path.GetFullPath(args[1])))
            {
                server.Start();
                Console.WriteLine($"Component server stand-in at {server.Address} (user '{StandInServer.UserName}', password '{StandInServer.Password}'); imports go to {server.ImportsFolder}. Press Enter to stop.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}

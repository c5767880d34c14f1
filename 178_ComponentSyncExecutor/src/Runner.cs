/*
 * COM-visible entry point that forwards the process's command-line arguments, minus the executable
 * path, to Program.Main.
 */
using System;
using System.Runtime.InteropServices;

namespace ComponentSync.Executor
{
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class Runner
    {
        public void Run()
        {
            var fullArgs = Environment.GetCommandLineArgs();
            // Index 0 holds the executable path.
            var args = new string[fullArgs.Length - 1];
            Array.Copy(fullArgs, sourceIndex: 1, args, destinationIndex: 0, length: args.Length);
            Program.Main(args);
        }
    }
}

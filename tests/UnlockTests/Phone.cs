using System;
using System.IO;
using Xunit;

// The host is one phone: its window and sensor are the process's.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnlockTests
{
    internal static class Phone
    {
        /// <summary>
        /// Starts an app through its Main with the given input lines and returns the windows that
        /// it printed: the first at launch, then one after each line taken.
        /// </summary>
        public static string[] Run(Action main, params string[] input)
        {
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", input)));
            Console.SetOut(output);
            try
            {
                main();
            }
            finally
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return output.ToString().Split("--\n", StringSplitOptions.RemoveEmptyEntries);
        }
    }
}

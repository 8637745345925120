// Does the recipe host's part for the wizard pages: creates the wizard, seeds the arguments that
// the recipe or earlier pages would give, adds the real pages, shows them and prints the arguments.
using System;

namespace Example
{
    internal static class Program
    {
        private const string Modes = "Modes: (none yet)";

        [STAThread]
        private static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                default:
                    Console.WriteLine(Modes);
                    return 1;
            }
        }
    }
}

/*
 * Reads commands from standard input line by line, echoes each with a > prefix and hands it to
 * Host until quit or end of input.
 */
using System;

namespace Example
{
    public static class Program
    {
        public static int Main()
        {
            var host = new Host();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine($"> {line}");
                if (!host.Run(line))
                    break;
            }
            return 0;
        }
    }
}

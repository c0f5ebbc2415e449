/*
 * Passes the first command-line argument, parsed as an integer, to Brightness.SetBr, then prints
 * Brightness.GetBrInfo.
 */
using System;

namespace Brightness
{
    public class Example
    {
        public static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                // Convert.ToInt32 throws on text that is not a number.
                Brightness.SetBr(Convert.ToInt32(args[0]));
            }

            Console.WriteLine(Brightness.GetBrInfo());
        }
    }
}

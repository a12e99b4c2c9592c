// The start: loads the first scene, then reads commands, one a line, from standard input (see App.Help).
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            App.Start(args);
            Console.Write(App.TakeOutput());
            var echo = Console.IsInputRedirected;
            string line;
            while (!App.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (echo && line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
                Console.Write(App.Execute(line));
                Console.Out.Flush();
            }
            return 0;
        }
    }
}

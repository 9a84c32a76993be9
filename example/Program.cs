// Starts the game on the Splash for the flyland index given (0 by default) and reads commands.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine("Commands: " + Host.Commands);
        string line;
        while (host.Running && (line = Console.ReadLine()) != null)
        {
            host.Execute(line);
        }
    }
}

// The start of the game: the host sets up the scenes and plays the typed commands.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Setup();
        Console.WriteLine("Type: tap NAME, hold NAME SECONDS, wait SECONDS, show, quit");
        Console.WriteLine(Host.Show());
        Host.Run(Console.In);
    }
}

using System;
using System.Globalization;

// The start: plays the game on the stand-in engine, one command a line from standard input.
public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Player player = new Player();
        Console.Write(player.Print());
        string line;
        while ((line = Console.ReadLine()) != null && player.Run(line))
        {
            Console.Write(player.Print());
        }
    }
}

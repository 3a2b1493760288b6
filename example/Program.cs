using System;

/// <summary>
/// Plays the scene one input line a frame until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null && scene.Run(line, Console.Out))
        {
        }
    }
}

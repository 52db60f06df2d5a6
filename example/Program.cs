// The host's part of starting the map: what the game engine does before and after it calls Main().
// Arguments: scenario file, player 1's civilisation (default Greek), player 1's level (default 20).
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        RMScript map = new RMScript();
        if (args.Length > 0)
        {
            map.Variables["scenarioFile"] = args[0];
        }
        map.PlayerCivs[1] = args.Length > 1 ? args[1] : "Greek";
        map.PlayerLevels[1] = args.Length > 2 ? int.Parse(args[2]) : 20;
        map.Main();
        foreach (string strLine in map.Log)
        {
            Console.WriteLine(strLine);
        }
    }
}

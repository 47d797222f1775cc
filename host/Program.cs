// The start: the game from its splash (or the build index given second, as the editor plays the scene that is
// open), saved progress in ./game.prefs, commands from a file or standard input.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Start(Path.GetFullPath("game.prefs"), args.Length > 1 ? int.Parse(args[1]) : 0);
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		var commands = new Commands();
		for (string line; (line = input.ReadLine()) != null; ) commands.Run(line);
	}
}

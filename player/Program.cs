using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: registers the scenes, loads generalMenu and plays one typed command a line, printing the
/// report and then the loaded level and the active camera. Ends at Quit or at the end of input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		List<string> lines = new List<string>();
		World.Reporter = lines.Add;
		Scenes.Register();
		World.Load("generalMenu");
		Print(lines);
		string line;
		while (!World.quit && (line = Console.ReadLine()) != null)
		{
			Commands.Execute(line);
			Print(lines);
		}
	}

	/// <summary>Prints the lines, a run of the same line once with its count.</summary>
	static void Print(List<string> lines)
	{
		for (int i = 0, run; i < lines.Count; i += run)
		{
			for (run = 1; i + run < lines.Count && lines[i + run] == lines[i]; run++) { }
			Console.WriteLine(run > 1 ? lines[i] + " (x" + run + ")" : lines[i]);
		}
		lines.Clear();
		Console.WriteLine(Commands.Status());
	}
}

// The start: does Unity's part (scenes, frames, touches) and no more. Input lines come from the
// file given, or from standard input.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		Runner.Start();
		string line;
		while ((line = input.ReadLine()) != null) Runner.Line(line);
		return 0;
	}
}

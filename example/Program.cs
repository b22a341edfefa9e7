// The start: does Unity's part (scenes, frames, touches) and no more. Input lines come from the
// file given, or from standard input.
using System;
using System.IO;

public static class Program
{
	/// <summary>Arguments: [--server FOLDER] [SCRIPT]. With --server, the more-apps server's
	/// stand-in serves FOLDER for this run, as its proxy.</summary>
	public static int Main(string[] args)
	{
		using (MoreAppsServer server = args.Length > 1 && args[0] == "--server" ? new MoreAppsServer(args[1]) : null)
		{
			if (server != null)
			{
				server.UseAsProxy();
				args = args[2..];
			}
			TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
			Runner.Start();
			string line;
			while ((line = input.ReadLine()) != null) Runner.Line(line);
		}
		return 0;
	}
}

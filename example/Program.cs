// The start: a console host that does Unity's part. It builds the scene named on the command line,
// then runs each command read from standard input and prints the screen after it.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Scene scene = Scene.Create(args.Length > 0 ? args[0] : "");
			if (scene == null)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- room|menu|uix");
				return 2;
			}
			scene.Print();
			for (string line; (line = Console.ReadLine()) != null;)
			{
				if (line.Trim().Length == 0) continue;
				Console.WriteLine("> " + line);
				try
				{
					scene.Do(line);
				}
				catch (Exception e)
				{
					Console.WriteLine("! " + e.Message);
				}
				scene.Print();
			}
			return 0;
		}
	}
}

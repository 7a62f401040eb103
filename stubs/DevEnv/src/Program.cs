// Plain stand-in for the Visual Studio IDE (devenv): "DevEnv [file]" opens the file in its package's editor, then runs
// the commands read from standard input (see Host.Execute) until the input ends or "quit".
using System;

namespace DevEnv
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			Host host = new Host(Console.Out);
			try
			{
				if (args.Length > 0)
					host.Open(args[0]);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine((e.InnerException ?? e).Message);
				return 1;
			}
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
					continue;
				try
				{
					host.Execute(line.Trim());
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + (e.InnerException ?? e).Message);
				}
			}
			return 0;
		}
	}
}

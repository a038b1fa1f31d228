// The host: does Unity's part for the game's scripts. It builds a scene's objects, runs frames and
// passes the user's typed commands (see README.md).
using System;

namespace GameHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 2 && args[0] == "--encrypt-data")
				return HostSession.EncryptSystemData(args[1]);

			HostSession session = new HostSession(Console.Out);
			session.Start(HostSession.DefaultDataDir());
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!session.Execute(line))
					return 0;
			}
			// With no more input the game runs on, in real time, until it quits.
			session.RunUntilQuit();
			return 0;
		}
	}
}

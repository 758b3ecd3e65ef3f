// The start: `dotnet run --project host [-- --data <folder>] [--attach]`. Runs the game's frame loop and reads typed
// commands from standard input between frames (frames keep running while nothing is typed). Debug output goes to
// stderr. --data names the folder of the device's saved state (default UserData beside the program); --attach uses
// stand-in servers that another process already runs on 127.0.0.1 instead of starting them.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(AppContext.BaseDirectory, "UserData");
		bool attach = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length)
				data = args[++i];
			else if (args[i] == "--attach")
				attach = true;
			else
			{
				Console.Error.WriteLine("usage: Host [--data <folder>] [--attach]");
				return 2;
			}
		}

		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
				lines.Add(line);
			lines.CompleteAdding();
		});
		reader.IsBackground = true;

		using (GameHost host = new GameHost(data, null, !attach))
		{
			host.Notices = Console.Out;
			Console.Out.WriteLine("data folder: " + host.DataPath);
			try
			{
				host.Start();
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("could not start: " + ex.Message);
				return 1;
			}
			Console.Out.WriteLine(GameHost.Help);
			reader.Start();
			while (host.IsRunning)
			{
				string line;
				while (host.IsRunning && lines.TryTake(out line))
				{
					Console.Out.Write(host.Command(line));
					Console.Out.Flush();
				}
				if (lines.IsCompleted)
					break;
				host.Step(1);
			}
		}
		return 0;
	}
}

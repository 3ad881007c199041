// The start: plays the host's part. It loads the scene, runs the engine's frames in real time
// (about 50 a second) and, after each typed line, prints the screen.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Load();
		// Console.ReadLine blocks, so a background thread queues typed lines while the main loop
		// keeps stepping frames.
		BlockingCollection<string> input = new BlockingCollection<string>();
		new Thread(() =>
		{
			string read;
			while ((read = Console.ReadLine()) != null)
			{
				input.Add(read);
			}
			input.CompleteAdding();
		}) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		// Sleeps about 20 ms, then passes the engine the measured time since the last frame, so
		// time spent on input and printing counts too.
		void Frame()
		{
			Thread.Sleep(20);
			double now = clock.Elapsed.TotalSeconds;
			Engine.Step(now - last);
			last = now;
		}

		Console.WriteLine(Scene.Screen());
		// IsCompleted turns true only after CompleteAdding and once the queue is emptied, so lines
		// typed before the input ends are still handled.
		while (!Application.isQuitting && !input.IsCompleted)
		{
			if (!input.TryTake(out string line))
			{
				Frame();
				continue;
			}
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// "wait 1.5" runs frames for 1.5 clock seconds; the invariant culture reads the dot as
			// the decimal point.
			if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
			{
				double end = clock.Elapsed.TotalSeconds + seconds;
				while (clock.Elapsed.TotalSeconds < end)
				{
					Frame();
				}
			}
			else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
			{
				Engine.PressKey(key);
			}
			else if (words.Length == 2 && words[0] == "city" && int.TryParse(words[1], out int number))
			{
				if (!Scene.PressCity(number))
				{
					Console.WriteLine("city " + number + " is not on screen");
				}
			}
			else if (words.Length > 0 && !Scene.Press(line.Trim()))
			{
				Console.WriteLine(line.Trim() + " is not on screen or not pressable");
			}
			// Every handled line, even one that failed, gets one frame before the screen is
			// printed.
			Frame();
			Console.WriteLine("----");
			Console.WriteLine(Scene.Screen());
		}
	}
}

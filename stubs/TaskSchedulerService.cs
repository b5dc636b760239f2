/*
 * Stand-in for the Windows Task Scheduler service, which is not on this machine. Each saved task
 * is a file of name=value lines, named after the task, in the folder that the environment variable
 * TASK_SCHEDULER_FOLDER names (a "Tasks" folder in the temporary folder when it is unset). The
 * password is kept there as plain text.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LogicNP
{
	internal static class TaskSchedulerService
	{
		private static string FileOf(string name)
		{
			string folder = Environment.GetEnvironmentVariable("TASK_SCHEDULER_FOLDER");
			return Path.Combine(folder ?? Path.Combine(Path.GetTempPath(), "Tasks"), name + ".job");
		}

		internal static void Save(string name, IDictionary<string, string> values)
		{
			string file = FileOf(name);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		/// <summary>
		/// The saved values of the task, or none when it was never saved.
		/// </summary>
		internal static Dictionary<string, string> Load(string name)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			string file = FileOf(name);
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return values;
		}
	}
}

// Drives the windows that the code under test opens: each dialog is handed to the test's handler,
// which answers and closes it, and message boxes give up their text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LogicNP.Tests
{
	static class Ui
	{
		/// <summary>
		/// Runs action; each window that opens meanwhile goes to the next handler, which closes it.
		/// </summary>
		public static void Run(Action action, params Action<Form>[] handlers)
		{
			HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			int next = 0;
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					if (form.Visible && seen.Add(form))
					{
						timer.Stop();
						try { handlers[next++](form); }
						catch (Exception e) { failure = failure ?? e; form.Close(); }
						timer.Start();
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			if (failure != null)
				throw failure;
			Assert.Equal(handlers.Length, next);
		}

		public static string MessageText(Form messageBox)
		{
			return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
		}

		public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T;
				if (found != null && (match == null || match(found)))
					return found;
				found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		public static Button Button(Control parent, string text)
		{
			return Find<Button>(parent, b => b.Text == text && b.Visible);
		}

		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		public static void CloseAll()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				form.Dispose();
		}

		/// <summary>
		/// Puts a stand-in xdg-open first on PATH that writes each target it is given to a file,
		/// and returns that file.
		/// </summary>
		public static string RecordOpenedTargets()
		{
			string folder = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string log = Path.Combine(folder, "opened.txt");
			File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
			return log;
		}
	}
}

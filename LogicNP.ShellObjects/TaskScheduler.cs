/*
 * The task scheduler component that TaskSchedulerDesigner designs, the scheduled tasks it opens and
 * their triggers. Tasks are kept by the Task Scheduler service: a task saved with Save is the one
 * that OpenTask finds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using LogicNP.ShellObjects.Design;

namespace LogicNP.ShellObjects
{
	[Designer(typeof(TaskSchedulerDesigner))]
	public class TaskScheduler : Component
	{
		/// <summary>
		/// The saved task of that name, or a new one when no task of that name was saved.
		/// </summary>
		public Task OpenTask(string name)
		{
			Task task = new Task(name);
			Dictionary<string, string> values = TaskSchedulerService.Load(name);
			if (values.Count == 0)
				return task;
			task.ApplicationName = values["Application"];
			task.WorkingDirectory = values["WorkingDirectory"];
			task.SetAccountInformation(values["User"], values["Password"]);
			foreach (string trigger in values["Triggers"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				task.Triggers.Add((Trigger)Activator.CreateInstance(typeof(Trigger).Assembly.GetType(trigger)));
			return task;
		}
	}

	public class Task
	{
		private string name;
		private string user = "";
		private string password = "";
		private List<Trigger> triggers = new List<Trigger>();

		internal Task(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		[Editor(typeof(TaskSchedulerAccntInfoDlgEditor), typeof(UITypeEditor))]
		public string ApplicationName { get; set; }

		[Editor(typeof(TaskSchedulerWorkingDirectoryEditor), typeof(UITypeEditor))]
		public string WorkingDirectory { get; set; }

		[Editor(typeof(TriggerCollectionEditor), typeof(UITypeEditor))]
		public List<Trigger> Triggers
		{
			get { return triggers; }
		}

		/// <summary>
		/// The user whose account runs the task.
		/// </summary>
		public string GetAccountInformation()
		{
			return user;
		}

		/// <summary>
		/// A null password is kept as none.
		/// </summary>
		public void SetAccountInformation(string user, string password)
		{
			this.user = user;
			this.password = password ?? "";
		}

		public void Save()
		{
			List<string> kinds = new List<string>();
			foreach (Trigger trigger in triggers)
				kinds.Add(trigger.GetType().FullName);
			Dictionary<string, string> values = new Dictionary<string, string>();
			values["Application"] = ApplicationName;
			values["WorkingDirectory"] = WorkingDirectory;
			values["User"] = user;
			values["Password"] = password;
			values["Triggers"] = string.Join(",", kinds);
			TaskSchedulerService.Save(name, values);
		}

		public void Close()
		{
		}
	}

	/// <summary>
	/// When a task runs; each kind of trigger derives from this.
	/// </summary>
	public abstract class Trigger
	{
	}

	public class RunOnceTrigger : Trigger { }
	public class EventTrigger : Trigger { }
	public class DailyTrigger : Trigger { }
	public class WeeklyTrigger : Trigger { }
	public class MonthlyTrigger : Trigger { }
	public class MonthlyDOWTrigger : Trigger { }
}

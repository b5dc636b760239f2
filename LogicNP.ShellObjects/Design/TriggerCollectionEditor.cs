/*
 * Lets the collection editor's Add button create any of six trigger kinds, offered in the order
 * listed here.
 */
using System;
using System.ComponentModel.Design;

namespace LogicNP.ShellObjects.Design
{
	internal class TriggerCollectionEditor : CollectionEditor
	{
		public TriggerCollectionEditor( Type type ) : base(type)
		{
		}

		protected override Type[] CreateNewItemTypes()
		{
			return new Type[] {
				typeof(RunOnceTrigger),
				typeof(EventTrigger),
				typeof(DailyTrigger),
				typeof(WeeklyTrigger),
				typeof(MonthlyTrigger),
				typeof(MonthlyDOWTrigger)
				};
		}
	}
}

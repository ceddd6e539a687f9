/*
 * Thread-safe set of tasks stored as dictionary keys with null values; a registered task stays
 * referenced, so its finalizer cannot release native state meanwhile.
 */
namespace Ralvotor.QuotesMgr
{
using System.Collections.Generic;

    internal sealed class TaskStorage
	{
		private Dictionary<Task, object> mTasks = new Dictionary<Task, object>(); 
		
        public void registerTask(Task task)
		{
			if (null == task)
			{
				return;
			}

			lock (mTasks)
			{
				if (mTasks.ContainsKey (task))
				{
					return;
				}

				mTasks.Add (task, null);
			}
		}


        public void unregisterTask(Task task)
		{
			if (null == task)
			{
				return;
			}

			lock (mTasks)
			{
				mTasks.Remove (task);
			}
		}


        public void clear()
		{
			lock (mTasks)
			{
				mTasks.Clear ();
			}
		}
	}
}

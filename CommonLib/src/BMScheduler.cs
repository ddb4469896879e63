using System;
using System.Collections.Generic;

namespace CommonLib
{
	/// <summary>
	///Its a common class for storing data for both 
	///Manage schedules for user creation and deletion .
	/// </summary>
	public class BMScheduler
	{
		#region fields
		public string Name;
		public DateTime ExecutionTime;
		public ObjectType AccType;
		public ActionType ActType;
		/// <summary>
		/// The job input and its results are kept as CSV text.
		/// </summary>
		public string ResolvedCSVStr;
		public string ResultCSVStr;
		public string ResultMessage;
		public bool Enabled;
		public bool Status;
		
		/// <summary>
		/// Subject and content are held as dictionaries of strings, keyed separately from the
		/// recipient list in AdminEmailIds.
		/// </summary>
		public Dictionary<string, string> AdminNotifySubject;
		public Dictionary<string, string> AdminNotifyContent;
		public List<string> AdminEmailIds;
		#endregion
	}
}

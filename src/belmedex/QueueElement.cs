using System;

namespace belmedex
{
	/// <summary>
	/// One picture waiting in the Queue table to be indexed.
	/// </summary>
	public class QueueElement
	{
		public int IdQueue = -1;
		public Guid IdQueue_Global;
		public int IdFolders = -1;
		public string FullName = "";
	}
}

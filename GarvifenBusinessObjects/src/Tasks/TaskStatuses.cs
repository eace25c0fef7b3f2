namespace Garvifen.BusinessObjects.Tasks
{
	/// <summary>
	/// Value 4 is skipped: InProcess is 2 and Processed is 3, then numbering resumes at 5.
	/// </summary>
	public enum TaskStatuses
	{
		WaitingToProcess = 1,
		InProcess,
		Processed,
		WaitingToGetStatus = 5,
		Error = 6,
		CriticalError = 7,
		WaitingToCancel = 8,
		WaitingToReProcess = 9,
		Canceled = 10
	}
}

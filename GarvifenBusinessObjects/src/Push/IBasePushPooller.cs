using System;

namespace Garvifen.BusinessObjects.Push
{
	/// <summary>
	/// Callers check InPollProcess and wait on WaitPollProcessEvent before disposing or polling
	/// again.
	/// </summary>
	public interface IBasePushPooller : IDisposable
	{
		/// <summary>
		/// Объект утилизирован
		/// </summary>
		bool Disposed
		{
			get;
		}

		/// <summary>
		/// Необходимый интервал между двумя опросами в ms
		/// </summary>
		int Interval
		{
			get;
		}

		/// <summary>
		/// Показываает занят или нет в данный момент пуллер.
		/// </summary>
		bool InPollProcess
		{
			get;
		}

		/// <summary>
		/// Blocks for at most the given milliseconds, 20000 (20 seconds) by default.
		/// </summary>
		void WaitPollProcessEvent(int millisecondsTimeout = 20000);
	}
}

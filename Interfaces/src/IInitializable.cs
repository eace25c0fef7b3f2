using Garvifen.BusinessObjects.Enums;

namespace Interfaces
{
	public interface IInitializable
	{
		/// <summary>
		/// Initialization order is decided by InitPriority.
		/// </summary>
		InitializePriority InitPriority { get; }
		/// <summary>
		/// Returns false when initialization did not succeed.
		/// </summary>
		bool Initialize();
		void Uninitialize();
		bool IsInitialized { get; }
	}
}

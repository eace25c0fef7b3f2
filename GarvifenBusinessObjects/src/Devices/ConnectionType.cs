namespace Garvifen.BusinessObjects.Devices {
	/// <summary>
	/// Starts at 1, so a default value of 0 is not a valid connection type.
	/// </summary>
	public enum ConnectionType {
		USB = 1,
		TCP_IP = 2
	}
}

using System;

namespace Interfaces
{
	/// <summary>
	/// The overloads narrow by service id and target name, and the defaultValue forms supply a
	/// fallback.
	/// </summary>
	public interface IServiceParametersProvider
	{
		T GetValue<T>(string property);
		T GetValue<T>(string property, T defaultValue);
		T GetValue<T>(int serviceId, string property);
		T GetValue<T>(string targetName, string property);
		T GetValue<T>(int serviceId, string targetName, string property);
		T GetValue<T>(string targetName, string propertyName, T defaultValue);
		T GetValue<T>(int serviceId, string targetName, string propertyName, T defaultValue);
		/// <summary>
		/// A non-generic form for callers that only know the target Type at runtime.
		/// </summary>
		object GetValue(int serviceId, string targetName, string propertyName, object defaultValue, Type type);
	}
}

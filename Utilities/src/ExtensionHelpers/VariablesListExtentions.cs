using System;
using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects;

namespace Utilities.ExtensionHelpers
{
	/// <summary>
	/// Extensions over variable lists. Only HasVariable matches names ignoring case. Every other
	/// lookup compares names exactly and returns the first match.
	/// </summary>
	public static class VariablesListExtentions
	{
		/// <summary>
		/// Shared by every list. Only SetValue and MoveToReserv take this lock; the other members
		/// read and change lists without it.
		/// </summary>
		private static readonly object _locker = new object();

		/// <summary>
		/// Suffix for the reserve copy, so "Pin" is reserved as "Pin_reserv".
		/// </summary>
		private static readonly string PostFix = "_reserv";

		public static bool HasVariable<T>(this IEnumerable<T> items, string name) where T : Variable
		{
			return items?.FirstOrDefault(o => string.Equals(o.Name, name, StringComparison.InvariantCultureIgnoreCase)) != null;
		}

		public static T ValueFor<T>(this IEnumerable<Variable> items, string name, VariableType? variableType = null) where T : class
		{
			return items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value as T;
		}

		/// <summary>
		/// The variable is removed only when it is found. The result is null if its value is not a
		/// T, yet the variable is removed all the same.
		/// </summary>
		public static T PopValueFor<T>(this IList<Variable> items, string name, VariableType? variableType = null) where T : class
		{
			Variable variable = items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value));
			object value = variable?.Value;
			if (variable != null)
			{
				items.Remove(variable);
			}
			return value as T;
		}

		public static bool ValueFor<T>(this IEnumerable<Variable> items, string name, out T value, VariableType? variableType = null) where T : class
		{
			value = items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value as T;
			return value != null;
		}

		/// <summary>
		/// Returns null when the name is missing or the stored value is not exactly T, since boxed
		/// values do not convert between numeric types.
		/// </summary>
		public static T? Value<T>(this IEnumerable<Variable> items, string name, VariableType? variableType = null) where T : struct
		{
			Variable variable = items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value));
			T? result;
			if (variable != null && variable.Value is T)
			{
				result = (T?)variable.Value;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Removes the variable before checking its type, so a value of another type is lost and
		/// null is returned.
		/// </summary>
		public static T? PopValue<T>(this IList<Variable> items, string name, VariableType? variableType = null) where T : struct
		{
			Variable variable = items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value));
			if (variable != null)
			{
				items.Remove(variable);
			}
			T? result;
			if (variable != null && variable.Value is T)
			{
				result = (T?)variable.Value;
			}
			else
			{
				result = null;
			}
			return result;
		}

		public static T ValueForOrDefault<T>(this IEnumerable<Variable> items, string name, T defValue = null, VariableType? variableType = null) where T : class
		{
			return items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value as T ?? defValue;
		}

		public static bool ValueForOrDefault<T>(this IEnumerable<Variable> items, string name, out T value, T defValue = null, VariableType? variableType = null) where T : class
		{
			value = (items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value as T) ?? defValue;
			return value != null;
		}

		/// <summary>
		/// Never returns null. A missing name or a value of another type gives defValue.
		/// </summary>
		public static T? ValueOrDefault<T>(this IEnumerable<Variable> items, string name, T defValue = default(T), VariableType? variableType = null) where T : struct
		{
			return (items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value as T?) ?? defValue;
		}

		/// <summary>
		/// Matches by name alone, whatever the type. A null variableType becomes
		/// default(VariableType) and overwrites the existing type.
		/// </summary>
		public static void SetValue(this IList<Variable> items, string name, object value, VariableType? variableType = null)
		{
			lock (_locker)
			{
				Variable variable = items?.FirstOrDefault(x => x.Name == name);
				VariableType valueOrDefault = variableType.GetValueOrDefault();
				if (variable != null)
				{
					variable.Value = value;
					variable.VarType = valueOrDefault;
				}
				else
				{
					items.Add(new Variable(name, value, valueOrDefault));
				}
			}
		}

		/// <summary>
		/// The reserve copy always gets default(VariableType) and replaces any earlier reserve of
		/// the same name. The original is removed only after it is copied.
		/// </summary>
		public static void MoveToReserv(this IList<Variable> items, string name, VariableType? variableType = null)
		{
			lock (_locker)
			{
				Variable variable = items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value));
				if (variable != null)
				{
					items.SetValue(name + PostFix, variable.Value, default(VariableType));
					items.Remove(variable);
				}
			}
		}

		/// <summary>
		/// Looks only at the default type, matching how MoveToReserv stores reserve copies.
		/// </summary>
		public static T ReservValueFor<T>(this IEnumerable<Variable> items, string name) where T : class
		{
			return items.ValueFor<T>(name + PostFix, default(VariableType));
		}

		public static bool HasReservVariable<T>(this IEnumerable<T> items, string name) where T : Variable
		{
			return items.HasVariable(name + PostFix);
		}

		/// <summary>
		/// A reserve copy carries default(VariableType), so passing any other type finds nothing.
		/// </summary>
		public static void RemoveReservVariable(this IList<Variable> items, string name, VariableType? variableType = null)
		{
			items.RemoveVariable(name + PostFix, variableType);
		}

		public static void RemoveVariable(this IList<Variable> items, string name, VariableType? variableType = null)
		{
			Variable variable = items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value));
			if (variable != null)
			{
				items.Remove(variable);
			}
		}

		public static bool TryGetVariable<T>(this IList<Variable> items, string name, out T value, VariableType? variableType = null) where T : class
		{
			value = items.ValueFor<T>(name, variableType);
			return value != null;
		}

		public static bool TryGetValue<T>(this IEnumerable<Variable> items, string name, out T value, VariableType? variableType = null) where T : struct
		{
			value = default(T);
			// The lookup runs twice, once to test the type and once to unbox the value.
			if (items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value is T)
			{
				value = (T)items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value;
				return true;
			}
			return false;
		}

		public static bool TryGetValue<T>(this IEnumerable<Variable> items, string name, out T? value, VariableType? variableType = null) where T : struct
		{
			value = null;
			if (items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value is T)
			{
				value = (T?)items?.FirstOrDefault(x => x.Name == name && (!variableType.HasValue || x.VarType == variableType.Value))?.Value;
				return true;
			}
			return false;
		}
	}
}

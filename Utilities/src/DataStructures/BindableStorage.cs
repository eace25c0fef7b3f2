using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Interfaces.DataStructures;
using Newtonsoft.Json;
using Garvifen.BusinessObjects;

namespace Utilities.DataStructures
{
	/// <summary>
	/// Variable store for data binding. With a filter, reads, lookups and removals see only
	/// variables of that type.
	/// </summary>
	public class BindableStorage : IBindableStorage, INotifyPropertyChanged
	{
		private readonly VariableType? _variableFilter;

		/// <summary>
		/// Static, so all instances share one lock.
		/// </summary>
		private static object lockObj = new object();

		public IList<Variable> Variables { get; protected set; } = new List<Variable>();

		public object this[string name]
		{
			get
			{
				lock (lockObj)
				{
					return Variables.FirstOrDefault(x => x.Name == name && (!_variableFilter.HasValue || x.VarType == _variableFilter.Value))?.Value;
				}
			}
			set
			{
				lock (lockObj)
				{
					// Without a filter this writes default(VariableType).
					this[name, _variableFilter.GetValueOrDefault()] = value;
				}
			}
		}

		public object this[string name, VariableType type]
		{
			set
			{
				lock (lockObj)
				{
					// Matches by exact name regardless of type, so it can retype a variable hidden
					// by the filter. HasVariable and Remove ignore case instead.
					Variable variable = Variables.FirstOrDefault(x => x.Name == name);
					if (variable != null)
					{
						variable.Value = value;
						variable.VarType = type;
					}
					else
					{
						Variables.Add(new Variable(name, value, type));
					}
				}
				// Raised outside the lock so handlers cannot block other writers. "Item[]" tells
				// bindings that every indexer value may have changed.
				NotifyPropertyChanged("Item[]");
			}
		}

		public BindableStorage()
		{
		}

		public BindableStorage(VariableType filterType)
			: this()
		{
			_variableFilter = filterType;
		}

		public T ValueFor<T>(string name) where T : class
		{
			return this[name] as T;
		}

		/// <summary>
		/// Empty, missing or non-string values and any deserialization error all give null. Only an
		/// empty name throws.
		/// </summary>
		public T JsonValueFor<T>(string name) where T : class
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException("name");
			}
			string text = ValueFor<string>(name);
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			try
			{
				return JsonConvert.DeserializeObject<T>(text);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public bool HasVariable(string name)
		{
			return Variables.Any(o => string.Equals(o.Name, name, StringComparison.InvariantCultureIgnoreCase) && (!_variableFilter.HasValue || o.VarType == _variableFilter.Value));
		}

		public bool HasVariable<T>(string name, T value)
		{
			return Variables != null && Variables.Any(delegate (Variable o)
			{
				if (string.Equals(o.Name, name, StringComparison.InvariantCultureIgnoreCase) && (!_variableFilter.HasValue || o.VarType == _variableFilter.Value))
				{
					return o.Value is T tValue && tValue.Equals(value);
				}
				return false;
			});
		}

		public bool HasNotNullVariable(string name)
		{
			return Variables.Any(delegate (Variable o)
			{
				if (string.Equals(o.Name, name, StringComparison.InvariantCultureIgnoreCase) && (!_variableFilter.HasValue || o.VarType == _variableFilter.Value))
				{
					return o.Value != null;
				}
				return false;
			});
		}

		/// <summary>
		/// Takes no lock and raises no change notice.
		/// </summary>
		public bool Remove(string name)
		{
			Variable variable = Variables.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.InvariantCultureIgnoreCase) && (!_variableFilter.HasValue || x.VarType == _variableFilter.Value));
			if (variable == null)
			{
				return false;
			}
			Variables.Remove(variable);
			return true;
		}

		public void RemoveWhere(Func<Variable, bool> expr)
		{
			// Copied to an array first so the list is not changed while it is being enumerated.
			// This also raises no notice.
			Variable[] array = Variables.Where(expr).ToArray();
			foreach (Variable item in array)
			{
				Variables.Remove(item);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string name)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}

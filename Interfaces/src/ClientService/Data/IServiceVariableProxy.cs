using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects;

namespace Interfaces.ClientService.Data
{
    /// <summary>
    /// Обертка для List{Variable}
    /// </summary>
    public interface IServiceVariableProxy
    {
        IList<Variable> Variables { get; }

        /// <summary>
        /// Untyped values; ValueFor and JsonValueFor read them as a class type T.
        /// </summary>
        object this[string name] { get; set; }

        /// <summary>
        /// Set-only: stores the value along with its variable type.
        /// </summary>
        object this[string name, VariableType type] { set; }

        T ValueFor<T>(string name) where T: class;

        bool HasVariable(string name);

        bool HasVariable<T>(string name, T value);

        /// <summary>
        /// Unlike HasVariable, also needs a non-null value.
        /// </summary>
        bool HasNotNullVariable(string name);

        bool Remove(string name);

        void RemoveWhere(Func<Variable, bool> expr);

        /// <summary>
        /// Reads the stored value as JSON into T.
        /// </summary>
        T JsonValueFor<T>(string name) where T : class;
    }
}

using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects;

namespace Interfaces.DataStructures
{
    /// <summary>
    /// Store of named variables that screens bind to; values are read by name or as JSON.
    /// </summary>
    public interface IBindableStorage
    {
        IList<Variable> Variables { get; }
        object this[string name] { get; set; }
        /// <summary>
        /// Setter only: assigns a value along with its declared type.
        /// </summary>
        object this[string name, VariableType type] { set; }
        /// <summary>
        /// Class constraint, so a missing value can be returned as null.
        /// </summary>
        T ValueFor<T>(string name) where T : class;
        bool HasVariable(string name);
        bool HasVariable<T>(string name, T value);
        bool HasNotNullVariable(string name);
        bool Remove(string name);
        void RemoveWhere(Func<Variable, bool> expr);
        /// <summary>
        /// Reads the stored value and deserializes it from JSON into T.
        /// </summary>
        T JsonValueFor<T>(string name) where T : class;
    }
}

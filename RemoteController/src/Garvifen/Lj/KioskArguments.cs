using System.Collections.Generic;
using System.Linq;
using System;

namespace Garvifen.Lj
{
    /// <summary>
    /// Parses "name=value;name=value". Names are trimmed and lowercased, values trimmed; lookups
    /// ignore case.
    /// </summary>
    public class KioskArguments
    {
        private string _rawArg;
        private Dictionary<string, string> parsedArgs;

        public KioskArguments(string rawArgs)
        {
            RawArgs = rawArgs;
        }

        /// <summary>
        /// Исходная строка аргументов
        /// </summary>
        public string RawArgs
        {
            get { return _rawArg; }
            set
            {
                _rawArg = value; ParseRawArgs();
            }
        }

        public event KioskArgumentsValidatorHandler OnValidatingArgs;

        private void OnValidateArgument(KioskArgumentsValidatorArgs kioskArgumentsValidatorArgs)
        {
            if (OnValidatingArgs != null)
                OnValidatingArgs(this, kioskArgumentsValidatorArgs);
        }

        protected virtual void ParseRawArgs()
        {
            // Empty segments are dropped, so "a=1;;b=2" parses as two pairs and an empty string as
            // none.
            string[] args = _rawArg.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            parsedArgs = new Dictionary<string, string>();
            foreach (var item in args)
            {
                // Split at the first '=' only, so a value may contain '=' (a URL's query, an SQL
                // condition) or be empty ("a="); a pair without a name or without '=' throws.
                string[] keyValue = item.Split(new char[] { '=' }, 2);
                if (keyValue.Length != 2 || string.IsNullOrWhiteSpace(keyValue[0]))
                {
                    throw new KioskArgumentsTokenException(
                        "Формат пары аргументов должен быть <Имя>=<Значение>", _rawArg, item);
                }
                string argumensName = keyValue[0].Trim().ToLower();
                string argsValue = keyValue[1].Trim();

                var eargs = new KioskArgumentsValidatorArgs(argumensName, argsValue);
                // Handlers can reject a pair by setting Exception, or drop it by setting Skip.
                OnValidateArgument(eargs);

                if (eargs.Exception != null) 
                    throw eargs.Exception;

                if (!eargs.Skip)
                {
                    try
                    {
                        // A repeated name, after lowercasing, makes Add throw, and that is wrapped
                        // with the offending pair.
                        parsedArgs.Add(argumensName, argsValue);
                    }
                    catch (Exception ex)
                    {
                        throw new KioskArgumentsArgsException("Исключение при добавлении пары аргументов во внутреннюю коллекцию",
                            RawArgs, item, argumensName, argsValue, ex);
                    }
                }
            }
        }

        /// <summary>
        /// 	Возвращает значение аргумента по его имени
        /// </summary>
        /// <param name="name">
        /// 	Имя аргумента
        /// </param>
        public virtual string this[string name]
        {
            get
            {
                try
                {
                    // A missing name returns null instead of throwing.
                    return parsedArgs[name.ToLower()];
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 	Возвращает значение аргумента по индексу в коллекции
        /// </summary>
        /// <param name="index">
        /// 	Индекс в коллекции аргументов
        /// </param>
        public virtual string this[int index]
        {
            get
            {
                try
                {
                    // Dictionary enumeration order is not guaranteed, so index lookups have no
                    // fixed order. An index out of range returns null.
                    var parsedArg = parsedArgs.Skip(index).First();
                    return parsedArg.Value;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }

    public class KioskArgumentsValidatorArgs : EventArgs
    {
        public string ArgumentName { get; private set; }

        public string ArgumentValue { get; private set; }

        public Exception Exception { get; set; }

        public bool Skip { get; set; }

        public KioskArgumentsValidatorArgs(string argumentName, string argumentValue)
        {
            ArgumentName = argumentName;
            ArgumentValue = argumentValue;
        }
    }
}

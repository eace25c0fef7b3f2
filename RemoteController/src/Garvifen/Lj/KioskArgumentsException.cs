using System;

namespace Garvifen.Lj
{
    /// <summary>
    /// Root of the argument exceptions. RawArgs keeps the whole argument string for diagnostics and
    /// stays null when not given.
    /// </summary>
    public class KioskArgumentsGeneralException : Exception
    {
        public KioskArgumentsGeneralException()
            : base("Общее исключение аргументов возникло")
        { }

        public KioskArgumentsGeneralException(string message)
            : base(message)
        { }


        public KioskArgumentsGeneralException(string message, string rawargs)
            : base(message)
        { 
            RawArgs = rawargs;
        }

        public KioskArgumentsGeneralException(Exception innerException)
            : base("Общее исключение аргументов возникло", innerException)
        { }

        public KioskArgumentsGeneralException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public KioskArgumentsGeneralException(string message, string rawargs, Exception innerException)
            : base(message, innerException)
        { 
            RawArgs = rawargs;
        }

        public string RawArgs { get; private set; }
    }

    /// <summary>
    /// Adds Token, the single "name=value" segment that failed.
    /// </summary>
    public class KioskArgumentsTokenException : KioskArgumentsGeneralException
    {
        public KioskArgumentsTokenException(string message, string rawArgs, string token)
            : base(message, rawArgs)
        {
            Token = token;
        }

        /// <summary>
        /// Uses a default message when the caller gives none.
        /// </summary>
        public KioskArgumentsTokenException(string rawArgs, string token)
            : this("Неверный токен среди аргументов", rawArgs, token)
        { }

        public KioskArgumentsTokenException(string message, string rawArgs, string token, Exception innerException)
            : base(message, rawArgs, innerException)
        {
            Token = token;
        }

        public KioskArgumentsTokenException(string rawArgs, string token, Exception innerException)
            : this("Неверный токен среди аргументов", rawArgs, token, innerException)
        { }

        public string Token { get; private set; }
    }

    /// <summary>
    /// Adds the parsed name and value of the pair that failed.
    /// </summary>
    public class KioskArgumentsArgsException : KioskArgumentsTokenException
    {
        public KioskArgumentsArgsException(string mesasge, string rawArgs, string token,
            string argumentName, string argumentValue)
            : base(mesasge, rawArgs, token)
        {
            ArgumentName = argumentName;
            ArgumentValue = argumentValue;
        }

        public KioskArgumentsArgsException(string rawArgs, string token, string argumentName,
            string argumentValue)
            : this("Неверный токен среди аргументов", rawArgs, token, argumentName, argumentValue)
        { }

        public KioskArgumentsArgsException(string mesasge, string rawArgs, string token,
            string argumentName, string argumentValue, Exception innerException)
            : base(mesasge, rawArgs, token, innerException)
        {
            ArgumentName = argumentName;
            ArgumentValue = argumentValue;
        }

        /// <summary>
        /// RawArgs and Token are left null here.
        /// </summary>
        public KioskArgumentsArgsException(string message, string argumentName, string argumentValue,
            Exception innerException)
            : this(message, null, null, argumentName, argumentValue, innerException)
        { }


        public KioskArgumentsArgsException(string rawArgs, string token, string argumentName,
            string argumentValue, Exception innerException)
            : this("Неверный токен среди аргументов", rawArgs, token, argumentName, argumentValue, innerException)
        { }

        public string ArgumentName { get; private set; }

        public string ArgumentValue { get; private set; }
    }
}

using System;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    /// Message stays null when the parameterless constructor is used.
    /// </summary>
    public class ValidatorErrorEventArgs : EventArgs
    {
        public ValidatorErrorEventArgs()
        {
        }

        public ValidatorErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }
}

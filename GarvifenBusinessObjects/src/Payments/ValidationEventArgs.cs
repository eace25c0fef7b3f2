using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects.NonCashPayments;
using Garvifen.BusinessObjects.Validation;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Предоставляет данные для событий <see cref="ValidateResult"/>, <see cref="ValidateMessage"/>.
    /// </summary>
    public class ValidationEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields may be null. The accessors below guard only args.
        /// </summary>
        private readonly OutValidateArgs args;

        private readonly ValidationParam param;

        /// <summary>
        /// загрузить данные из транспортного уровня
        /// </summary>
        /// <param name="args"></param>
        /// <param name="param"></param>
        public ValidationEventArgs(OutValidateArgs args, ValidationParam param)
        {
            this.args = args;
            this.param = param;
        }

        public bool ValidateResult
        {
            // A missing result counts as a failed validation, so this returns false.
            get { return args != null && args.ValidateResult; }
        }

        /// <summary>
        /// Returns the same list that OutValidateArgs holds, not a copy. Changes to it show up in
        /// the result object.
        /// </summary>
        public List<Variable> Vars
        {
            get
            {
                if (args != null)
                {
                    return args.Vars;
                }
                else
                {
                    return null;
                }
            }
        }

        public string ValidateMessage
        {
            get
            {
                if (args != null)
                {
                    return args.ValidateMessage;
                }
                return null;
            }
        }

        public ValidationParam ValidationParameters
        {
            get { return param; }
        }

        public FinMonValidateArgs FinMonValidateArgs
        {
            // Null when there is no result or the result carries no financial-monitoring data.
            get { return args?.FinMonValidateArgs; }
        }

        public bool? AllowVerification
        {
            // Null means the result did not state it. This is distinct from false.
            get { return args?.AllowVerification; }
    }
    }
}

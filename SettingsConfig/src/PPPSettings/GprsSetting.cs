/*
 * Holds one mobile-operator dial-up profile as plain XML-serializable properties. The two command
 * lists are stored as single '|'-joined strings so they serialize as text, and are split into
 * arrays on demand.
 */
using System;
using System.Xml.Serialization;

namespace SettingsConfig.PPPSettings
{
    [Serializable]
    public class GprsSetting
    {
        public string Name { get; set; }

        /// <summary>
        /// Mobile Country Code
        /// </summary>
        public string MCC { get; set; }

        /// <summary>
        /// Mobile Network Code
        /// </summary>
        public string MNC { get; set; }

        public string InitializeCommand { get; set; }

        public string Number { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Comands separated by '|'
        /// </summary>
        public string BalanceCommands { get; set; }

        /// <summary>
        /// Splits on every read and drops empty pieces, so "a||b|" gives ["a","b"], and null or
        /// empty gives an empty array. Being XmlIgnore'd, only the joined string is persisted.
        /// </summary>
        [XmlIgnore]
        public string[] BalanceCommandsArray
        {
            get { return (BalanceCommands ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries); }               
        }

        /// <summary>
        /// Comands separated by '|'
        /// </summary>
        public string PhoneNumberCommands { get; set; }

        /// <summary>
        /// Same splitting rule as BalanceCommandsArray.
        /// </summary>
        [XmlIgnore]
        public string[] PhoneNumberCommandsArray
        {
            get { return (PhoneNumberCommands ?? string.Empty).Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries); }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.WatchDog
{
    /// <summary>
    /// Remote maintenance command; fields, not properties, are the data members.
    /// </summary>
    [DataContract(Name = "WatchDogCommand", Namespace = "")]
    public class WatchDogCommand
    {
        public WatchDogCommand()
        { }

        public WatchDogCommand(Int32 watchDogCommandId, Int32 kioskId, Int32 commandId, DateTime creationTime, DateTime executionTime)
            : this()
        {
            _watchDogCommandId = watchDogCommandId;
            _commandId = commandId;
            _kioskId = kioskId;
            _creationTime = creationTime;
            _executionTime = executionTime;

        }

       

        /// <summary>
        /// Args use the format key=value;key=value, which ParsedRawArgs reads.
        /// </summary>
        public WatchDogCommand(Int32 watchDogCommandId, Int32 kioskId, Int32 commandId, DateTime creationTime, DateTime executionTime, String args)
            : this(watchDogCommandId, kioskId, commandId, creationTime, executionTime)
        {
            _args = args;
        }

        #region Properties

       [DataMember()]
        private Int64 _watchDogCommandId;
        public Int64 WatchDogCommandId { get { return _watchDogCommandId; } set { _watchDogCommandId = value; } }

        [DataMember()]
        private Int32 _kioskId;
        public Int32 KioskID { get { return _kioskId; } set { _kioskId = value; } }

        [DataMember()]
        private Int32 _commandId;
        public Int32 CommandID { get { return _commandId; } set { _commandId = value; } }

        [DataMember(EmitDefaultValue = false)]
        private DateTime _creationTime;
        public DateTime CreationTime { get { return _creationTime; } set { _creationTime = value; } }

        [DataMember(EmitDefaultValue = false)]
        private DateTime _executionTime;
        public DateTime ExecutionTime { get { return _executionTime; } set { _executionTime = value; } }

        [DataMember(EmitDefaultValue = false)]
        private DateTime? _receivedTime;
        public DateTime? ReceivedTime { get { return _receivedTime; } set { _receivedTime = value; } }

        [DataMember(EmitDefaultValue = false)]
        private DateTime? _executedTime;
        public DateTime? ExecutedTime { get { return _executedTime; } set { _executedTime = value; } }

        [DataMember(EmitDefaultValue = false)]
        private Boolean? _executeSuccess;
        public Boolean? ExecutedSuccess { get { return _executeSuccess; } set { _executeSuccess = value; } }

        [DataMember(EmitDefaultValue = false)]
        private String _args;
        public String RawArgs { get { return _args; } set { _args = value; } }

        [DataMember(EmitDefaultValue = false)]
        private String _errorMessage;
        public String ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

        [DataMember()]
        private decimal _userId;
        /// <summary>
        /// The attribute on the property has no effect on serialization because the private field
        /// is the member.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public decimal UserId { get { return _userId; } set { _userId = value; } }
        
        /// <summary>
        /// Local state only; never serialized.
        /// </summary>
        [IgnoreDataMember]
        public bool IsStatusSended { get; set; }

        [DataMember()]
        private String _extendedData;
        public String ExtendedData { get { return _extendedData; } set { _extendedData = value; } }

        /// <summary>
        /// Parsed again on each read, so a changed RawArgs shows up at once. Null or empty RawArgs
        /// gives an empty dictionary.
        /// </summary>
        public Dictionary<String, String> ParsedRawArgs
        {
            get
            {
                // Empty entries are dropped, so "a=1;;b=2;" gives two pairs.
                var pairs = RawArgs?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
                var parsedArgs = new Dictionary<string, string>();

                foreach (string t in pairs)
                {
                    // Empty parts are dropped too, so "a=" or "=1" gives one element and throws;
                    // "a=1=2" gives three and throws as well.
                    var valuePair = t.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                    if (valuePair.Length != 2)
                    {
                        throw new Exception("Форат пари аргументів повинен бути <ArgsKey>=<Value>;");
                    }

                    var key = valuePair[0].Trim();
                    var value = valuePair[1].Trim();

                    // On a duplicate key the last value wins: "a=1;a=2" gives a=2.
                    if (parsedArgs.ContainsKey(key))
                    {
                        parsedArgs[key] = value;
                    }
                    else
                    {
                        parsedArgs.Add(key, value);
                    }
                }

                return parsedArgs;
            }
        }

        /// <summary>
        /// Shows CommandID, not WatchDogCommandId.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ID: {0}, дата створення: {1}, дата викоання: {2}, аргументи: [{3}]", CommandID, CreationTime, ExecutionTime, RawArgs);
        }

        #endregion
    }

    /// <summary>
    /// Holds only a number of commands.
    /// </summary>
    public class WatchDogCommandCount
    {
        public int Count { get; set; }
    }
}

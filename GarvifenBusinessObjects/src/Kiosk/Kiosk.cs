using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects.Kiosk
{
    /// <summary>
    /// Equality uses type_id but ordering uses type_name, so items with equal ids can sort apart
    /// and items with equal names can compare as 0.
    /// </summary>
    [DataContract(Name = "KioskButtonType", Namespace = "")]
    public class KioskButtonType : IComparable
    {
        [DataMember]
        private int type_id;

        /// <summary>
        /// A null name is left out of the serialized output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private string type_name;

        public KioskButtonType() { }

        public KioskButtonType(
           int type_id
        , string type_name
        )
        {
            this.type_id = type_id;
            this.type_name = type_name;
        }

        public override string ToString()
        {
            return this.Type_name;
        }

        /// <summary>
        /// Compares names with culture-sensitive string comparison; a null type_name on this
        /// instance throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is KioskButtonType)
            {
                KioskButtonType k_obj = obj as KioskButtonType;
                return this.type_name.CompareTo(k_obj.type_name);
            }
            throw new ArgumentException("Object is not a Service");
        }

        /// <summary>
        /// Hashes the same type_id that Equals compares, so equal instances share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.type_id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            KioskButtonType k_obj = obj as KioskButtonType;
            if (k_obj == null)
            {
                return false;
            }
            else
            {
                return this.type_id == k_obj.type_id;
            }
        }

        public int Type_id
        {
            get { return this.type_id; }
            set { this.type_id = value; }
        }

        public string Type_name
        {
            get { return this.type_name; }
            set { this.type_name = value; }
        }
    }

    /// <summary>
    /// Link row between a group and a kiosk. Ordered by group first, then kiosk, so a sorted list
    /// keeps each group's kiosks together.
    /// </summary>
    [DataContract(Name = "KioskGroupKiosk", Namespace = "")]
    public class KioskGroupKiosk : IComparable
    {
        public KioskGroupKiosk() { }

        [DataMember]
        public decimal KioskGroupId { get; set; }

        [DataMember]
        public int KioskId { get; set; }

        public int CompareTo(object obj)
        {
            if (obj is KioskGroupKiosk)
            {
                KioskGroupKiosk kgk_obj = obj as KioskGroupKiosk;

                int result = this.KioskGroupId.CompareTo(kgk_obj.KioskGroupId);
                if (result == 0)
                {
                    result = this.KioskId.CompareTo(kgk_obj.KioskId);
                }
                return result;
            }

            throw new ArgumentException(String.Format("Object is not a {0}", this.GetType().ToString()));
        }
    }

    /// <summary>
    /// Link row between a group and a user, ordered by group and then by user. Equals is not
    /// overridden, so equal pairs still differ as objects.
    /// </summary>
    [DataContract(Name = "KioskGroupUser", Namespace = "")]
    public class KioskGroupUser : IComparable
    {
        public KioskGroupUser() { }

        [DataMember]
        public decimal KioskGroupId { get; set; }

        [DataMember]
        public decimal UserId { get; set; }

        public int CompareTo(object obj)
        {
            if (obj is KioskGroupUser)
            {
                KioskGroupUser kgu_obj = obj as KioskGroupUser;

                int result = this.KioskGroupId.CompareTo(kgu_obj.KioskGroupId);
                if (result == 0)
                {
                    result = this.UserId.CompareTo(kgu_obj.UserId);
                }
                return result;
            }

            throw new ArgumentException(String.Format("Object is not a {0}", this.GetType().ToString()));
        }
    }

    /// <summary>
    /// Group tree node. Equality and hash use KioskGroupId only, while ordering also looks at the
    /// parent.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "KioskGroup", Namespace = "")]
    public class KioskGroup : IComparable, IEquatable<KioskGroup>
    {
        [DataMember]
        [ObjectLogger(SearchKey = true)]
        public decimal KioskGroupId { get; set; }

        [DataMember]
        public decimal? ParentKioskGroupId { get; set; }

        [DataMember]
        public string KioskGroupName { get; set; }

        [DataMember]
        public int? SortOrder { get; set; }

        public KioskGroup() { }

        public override string ToString()
        {
            return this.KioskGroupName;
        }

        /// <summary>
        /// A missing parent is treated as -1, so root groups sort before groups whose parent id is
        /// 0 or more. For example, null against 5 gives -1 against 5.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is KioskGroup)
            {
                KioskGroup kg_obj = obj as KioskGroup;
                int result = this.KioskGroupId.CompareTo(kg_obj.KioskGroupId);
                if (result == 0) // KioskGroupId is equal. compare to next field
                {
                    result = this.ParentKioskGroupId.GetValueOrDefault(-1).CompareTo(kg_obj.ParentKioskGroupId.GetValueOrDefault(-1));
                }
                return result;
            }
            throw new ArgumentException("Object is not a KioskGroups");
        }

        #region IEquatable<KioskGroup> Members
        /// <summary>
        /// A null other throws NullReferenceException instead of returning false.
        /// </summary>
        public bool Equals(KioskGroup other)
        {
            return this.KioskGroupId.Equals(other.KioskGroupId);
        }
        #endregion

        #region Overidden basic object function
        /// <summary>
        /// A null argument returns false through base.Equals. Any non-KioskGroup throws
        /// InvalidCastException, so mixed-type collections cannot call this safely.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return base.Equals(obj);
            }
            if (!(obj is KioskGroup))
            {
                throw new InvalidCastException("The 'obj' argument is not a LimitProfile object.");
            }
            return Equals(obj as KioskGroup);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal groups share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return KioskGroupId.GetHashCode();
        }
        #endregion
    }

    /// <summary>
    /// One traffic count for one period; no aggregation is done here.
    /// </summary>
    [DataContract(Name = "KioskTraffic", Namespace = "")]
    public class KioskTraffic
    {
        [DataMember]
        private int kioskTrafficId;

        [DataMember]
        private DateTime period;

        [DataMember]
        private int value;



        public KioskTraffic() { }

        public KioskTraffic(
           int kioskTrafficId
        , DateTime period
        , int value
        )
        {
            this.kioskTrafficId = kioskTrafficId;
            this.period = period;
            this.value = value;
        }




        public int KioskTrafficID
        {
            get { return this.kioskTrafficId; }
            set { this.kioskTrafficId = value; }
        }

        public DateTime Period
        {
            get { return this.period; }
            set { this.period = value; }
        }

        public int Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Remote command. The optional times and the result are left out when unset, so they come back
    /// as null or default values.
    /// </summary>
    [DataContract(Name = "KioskCommand", Namespace = "")]
    public class KioskCommand
    {
        [DataMember]
        private int kioskCommandId;

        [DataMember]
        private int kioskId;

        [DataMember]
        private int commandId;

        /// <summary>
        /// With EmitDefaultValue false, DateTime.MinValue is not written and reads back as
        /// MinValue.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private DateTime creationTime;

        [DataMember(EmitDefaultValue = false)]
        private DateTime executionTime;

        [DataMember(EmitDefaultValue = false)]
        private DateTime? receivedTime;

        [DataMember(EmitDefaultValue = false)]
        private DateTime? executedTime;

        [DataMember(EmitDefaultValue = false)]
        private bool? executeSuccess;

        [DataMember(EmitDefaultValue = false)]
        private string _args;

        [DataMember(EmitDefaultValue = false)]
        private string errorMessage;

        /// <summary>
        /// Unlike the other optional members, this one is always written, as an explicit null when
        /// unset.
        /// </summary>
        [DataMember]
        private string extendedData;

        public KioskCommand() { }

        public KioskCommand(
            int kioskCommandId
          , int kioskId
          , int commandId
          , DateTime creationTime
          , DateTime executionTime
          ) : this()
        {
            this.kioskCommandId = kioskCommandId;
            this.commandId = commandId;
            this.kioskId = kioskId;
            this.creationTime = creationTime;
            this.executionTime = executionTime;
        }

        /// <summary>
        /// Args are stored raw; they are parsed only when ParsedRawArgs is read.
        /// </summary>
        public KioskCommand(
            int kioskCommandId
          , int kioskId
          , int commandId
          , DateTime creationTime
          , DateTime executionTime
          , string args
          )
            : this(kioskCommandId, kioskId, commandId, creationTime, executionTime)
        {
            this._args = args;
        }

        public int KioskCommandID
        {
            get { return this.kioskCommandId; }
            set { this.kioskCommandId = value; }
        }

        public int KioskID
        {
            get { return this.kioskId; }
            set { this.kioskId = value; }
        }

        public int CommandID
        {
            get { return this.commandId; }
            set { this.commandId = value; }
        }

        public DateTime CreationTime
        {
            get { return this.creationTime; }
            set { this.creationTime = value; }
        }

        public DateTime ExecutionTime
        {
            get { return this.executionTime; }
            set { this.executionTime = value; }
        }

        public DateTime? ReceivedTime
        {
            get { return this.receivedTime; }
            set { this.receivedTime = value; }
        }

        public DateTime? ExecutedTime
        {
            get { return this.executedTime; }
            set { this.executedTime = value; }
        }

        public bool? ExecutedSuccess
        {
            get { return this.executeSuccess; }
            set { this.executeSuccess = value; }
        }

        public string RawArgs
        {
            get { return this._args; }
            set { this._args = value; }
        }

        [DataMember(EmitDefaultValue = false)]
        public decimal UserId { get; set; }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        public string ExtendedData
        {
            get { return this.extendedData; }
            set { this.extendedData = value; }
        }

        /// <summary>
        /// Parses again on each read. Example: "A = 1; b=2;" gives {"a":"1","b":"2"}. Keys are
        /// trimmed and lower-cased with the current culture. A repeated key, "A=1;a=2" for
        /// instance, makes Dictionary.Add throw. A null RawArgs throws NullReferenceException.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ParsedRawArgs
        {
            get
            {
                string[] args = RawArgs.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
                foreach (string arg in args)
                {
                    // Empty parts are removed, so "x=" and "=1" give one part and throw. "a=b=c"
                    // gives three parts and throws too, so values cannot contain '='.
                    string[] pair = arg.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pair.Length != 2)
                    {
                        throw new Exception("Формат пары аргументов должен быть <Имя>=<Значение>");
                    }
                    string key = pair[0].Trim().ToLower();
                    string value = pair[1].Trim();
                    result.Add(key, value);
                }
                return result;
            }
        }

        /// <summary>
        /// The times are formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            return String.Format("ID: {0}, дата создания: {1}, дата выполнения: {2}, аргументы: [{3}]",
            this.CommandID, this.CreationTime, this.ExecutionTime, this.RawArgs);
        }
    }

    /// <summary>
    /// A device as installed on a kiosk. A null TimeRemoved means the device has not been removed.
    /// </summary>
    [DataContract(Name = "KioskDevices", Namespace = "")]
    public class KioskDevices
    {
        [DataMember]
        private int kioskDevId;

        [DataMember]
        private int deviceTypeId;

        [DataMember(EmitDefaultValue = false)]
        private string deviceModel;

        [DataMember(EmitDefaultValue = false)]
        private string deviceSerial;

        [DataMember(EmitDefaultValue = false)]
        private string deviceDescription;

        [DataMember]
        private DateTime timeInstalled;

        /// <summary>
        /// Both nullable times are always written, even when null.
        /// </summary>
        [DataMember]
        private DateTime? lastInteractionTime;

        [DataMember]
        private DateTime? _timeRemoved;

        public KioskDevices() { }

        public KioskDevices(
            int kioskDevId
          , int deviceTypeId
          , string deviceModel
          , string deviceSerial
          , DateTime timeInstalled
          , string deviceDescription)
        {
            this.kioskDevId = kioskDevId;
            this.deviceTypeId = deviceTypeId;
            this.deviceModel = deviceModel;
            this.deviceSerial = deviceSerial;
            this.deviceDescription = deviceDescription;
            this.timeInstalled = timeInstalled;
        }

        public int KioskDeviceID
        {
            get { return this.kioskDevId; }
            set { this.kioskDevId = value; }
        }

        public int DeviceTypeID
        {
            get { return this.deviceTypeId; }
            set { this.deviceTypeId = value; }
        }

        public string DeviceModel
        {
            get { return this.deviceModel; }
            set { this.deviceModel = value; }
        }

        public string DeviceSerial
        {
            get { return this.deviceSerial; }
            set { this.deviceSerial = value; }
        }

        public string DeviceDescription
        {
            get { return this.deviceDescription; }
            set { this.deviceDescription = value; }
        }

        public DateTime TimeInstalled
        {
            get { return this.timeInstalled; }
            set { this.timeInstalled = value; }
        }

        public DateTime? LastInteractionTime
        {
            get { return this.lastInteractionTime; }
            set { this.lastInteractionTime = value; }
        }

        public DateTime? TimeRemoved
        {
            get { return this._timeRemoved; }
            set { this._timeRemoved = value; }
        }
    }

    /// <summary>
    /// Kiosk settings. Equality and ordering use KioskID only; Name and every other setting are
    /// ignored.
    /// </summary>
    [DataContract(Name = "Kiosk", Namespace = "")]
    public class Kiosk : IComparable
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        private int kioskId;

        /// <summary>
        /// Members with EmitDefaultValue false are not written at 0, false or null, and a reader
        /// then sees the type default.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private int pingFrequency;

        [DataMember(EmitDefaultValue = false)]
        private string servicePassword;

        [DataMember(EmitDefaultValue = false)]
        private string checkKioskAddr;

        [DataMember(EmitDefaultValue = false)]
        private string checkHeader;

        [DataMember(EmitDefaultValue = false)]
        private string checkFooter;
        
        [DataMember(EmitDefaultValue = false)]
        private string agreementText;

        [DataMember(EmitDefaultValue = false)]
        private bool workWithOutCassette;

        [DataMember(EmitDefaultValue = false)]
        private int kioskStyle;

        [DataMember(EmitDefaultValue = false)]
        private bool alwaysDisableExplorerButton;

        [DataMember(EmitDefaultValue = false)]
        private string dealerName;

        [DataMember(EmitDefaultValue = false)]
        private string okpoCode;

        [DataMember(EmitDefaultValue = false)]
        private int? eMoneyServiceId;

        [DataMember(EmitDefaultValue = false)]
        private bool allowEncashWithOutPrinter;

        [DataMember(EmitDefaultValue = false)]
        private int restartFrequency;

        [DataMember(EmitDefaultValue = false)]
        private string webUrlAddress;

        [DataMember(EmitDefaultValue = false)]
        private string allowedDomain;

        [DataMember(EmitDefaultValue = false)]
        public double? Latitude { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? Longitude { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? ApproxLatitude { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double? ApproxLongitude { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime? WorkTimeFrom { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime? WorkTimeTo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? InWarehouse { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? DenomProfileId { get; set; }


        public Kiosk() { }

        public Kiosk(
             int kioskId
           , int pingFrequency
           , string servicePassword
           , string checkKioskAddr
           , string checkHeader
           , string checkFooter
           , int kioskStyle
           , string webUrlAddress
           , string allowedDomain
        )
        {
            this.kioskId = kioskId;
            this.pingFrequency = pingFrequency;
            this.servicePassword = servicePassword;
            this.checkKioskAddr = checkKioskAddr;
            this.checkHeader = checkHeader;
            this.checkFooter = checkFooter;
            this.kioskStyle = kioskStyle;
            this.webUrlAddress = webUrlAddress;
            this.allowedDomain = allowedDomain;
        }

        /// <summary>
        /// Same as the shorter constructor, with the agreement text added; the optional settings
        /// stay at their defaults.
        /// </summary>
        public Kiosk(
          int kioskId
        , int pingFrequency
        , string servicePassword
        , string checkKioskAddr
        , string checkHeader
        , string checkFooter
        , string agreementText
        , int kioskStyle
        , string webUrlAddress
        , string allowedDomain
        )
            : this(kioskId, pingFrequency, servicePassword, checkKioskAddr, checkHeader, checkFooter, kioskStyle, webUrlAddress, allowedDomain)
        {
            this.agreementText = agreementText;
        }


        /// <summary>
        /// Prints the id, not Name.
        /// </summary>
        public override string ToString()
        {
            return this.kioskId.ToString();
        }

        public int CompareTo(object obj)
        {
            if (obj is Kiosk)
            {
                Kiosk k_obj = obj as Kiosk;
                return this.kioskId.CompareTo(k_obj.kioskId);
            }
            throw new ArgumentException("Object is not a Kiosk");
        }


        /// <summary>
        /// Hashes the same kioskId that Equals compares, so equal kiosks share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.kioskId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            Kiosk k_obj = obj as Kiosk;
            if (k_obj == null)
            {
                return false;
            }
            else
            {
                return this.kioskId == k_obj.kioskId;
            }
        }

        public int KioskID
        {
            get { return this.kioskId; }
            set { this.kioskId = value; }
        }

        public int PingFrequency
        {
            get { return this.pingFrequency; }
            set { this.pingFrequency = value; }
        }

        public string ServicePassword
        {
            get { return this.servicePassword; }
            set { this.servicePassword = value; }
        }

        public string CheckKioskAddress
        {
            get { return this.checkKioskAddr; }
            set { this.checkKioskAddr = value; }
        }

        public string CheckHeader
        {
            get { return this.checkHeader; }
            set { this.checkHeader = value; }
        }

        public string CheckFooter
        {
            get { return this.checkFooter; }
            set { this.checkFooter = value; }
        }

        public string AgreementText
        {
            get { return this.agreementText; }
            set { this.agreementText = value; }
        }

        public Boolean WorkWithOutCassette
        {
            get { return this.workWithOutCassette; }
            set { this.workWithOutCassette = value; }
        }

        public int KioskStyle
        {
            get { return this.kioskStyle; }
            set { this.kioskStyle = value; }
        }

        public bool AlwaysDisableExplorerButton
        {
            get { return this.alwaysDisableExplorerButton; }
            set { this.alwaysDisableExplorerButton = value; }
        }

        public string DealerName
        {
            get { return this.dealerName; }
            set { this.dealerName = value; }
        }

        public string OkpoCode
        {
            get { return this.okpoCode; }
            set { this.okpoCode = value; }
        }

        public int? EMoneyServiceId
        {
            get { return this.eMoneyServiceId; }
            set { this.eMoneyServiceId = value; }
        }

        public bool AllowEncashWithOutPrinter
        {
            get { return this.allowEncashWithOutPrinter; }
            set { this.allowEncashWithOutPrinter = value; }
        }

        public int RestartFrequency
        {
            get { return this.restartFrequency; }
            set { this.restartFrequency = value; }
        }

        public string WebUrlAddress
        {
            get { return this.webUrlAddress; }
            set { this.webUrlAddress = value; }
        }

        public string AllowedDomain
        {
            get { return this.allowedDomain; }
            set { this.allowedDomain = value; }
        }

        /// <summary>
        /// Not a data member, so this value is lost when the object is serialized.
        /// </summary>
        public int? SecurityModeId { get; set; }
    }

}

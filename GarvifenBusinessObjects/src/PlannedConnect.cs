using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using Garvifen.BusinessObjects.HardwareInfo;
using Garvifen.BusinessObjects.Service;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Every member uses EmitDefaultValue false, so zero, false or null values are left out of the
    /// check-in report.
    /// </summary>
    [DataContract]
    public class PlannedConnectArgs
    {
        [DataMember(EmitDefaultValue = false)]
        private Int64 currentCassetteId;
        [DataMember(EmitDefaultValue = false)]
        private DateTime? kioskTimeUtc;
        [DataMember(EmitDefaultValue = false)]
        private int? modemSignalQuality;
        [DataMember(EmitDefaultValue = false)]
        private string networkInterfaceName;
        [DataMember(EmitDefaultValue = false)]
        private byte? networkInterfaceType;
        [DataMember(EmitDefaultValue = false)]
        private HardwareInfo.HardwareData[] computerInfo;
        [DataMember(EmitDefaultValue = false)]
        private string cellData;
        [DataMember(EmitDefaultValue = false)]
        private string balance;
        /// <summary>
        /// This plain int is omitted when zero, unlike the nullable ModemSignalQuality, where an
        /// explicit zero is sent.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private int signalQuality;
        [DataMember(EmitDefaultValue = false)]
        private string phoneNumber;
        /// <summary>
        /// An unset date equals DateTime.MinValue and is omitted.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private DateTime lastTouchDate;
        [DataMember(EmitDefaultValue = false)]
        private string userId;
        [DataMember(EmitDefaultValue = false)]
        private string machineName;
        [DataMember(EmitDefaultValue = false)]
        private string posSerialNumber;

        public PlannedConnectArgs(){}

        public PlannedConnectArgs(Int64 currentCassetteId){
            this.currentCassetteId = currentCassetteId;
        }

        public Int64 CurrentCassette
        {
            get { return currentCassetteId; }
            set { currentCassetteId = value; }
        }

        public Garvifen.BusinessObjects.HardwareInfo.HardwareData[] ComputerInfo
        {
            get { return this.computerInfo; }
            set { this.computerInfo = value; }
        }

        public DateTime? KioskTimeUtc
        {
            get { return this.kioskTimeUtc; }
            set { this.kioskTimeUtc = value; }
        }

        public byte? NetworkInterfaceType
        {
            get { return this.networkInterfaceType; }
            set { this.networkInterfaceType = value; }
        }

        public string NetworkInterfaceName
        {
            get { return this.networkInterfaceName; }
            set { this.networkInterfaceName = value; }
        }

        public int? ModemSignalQuality
        {
            get { return this.modemSignalQuality; }
            set { this.modemSignalQuality = value; }
        }

        public int SignalQuality
        {
            get { return signalQuality; }
            set { this.signalQuality = value; }
        }

        public string Balance
        {
            get { return balance; }
            set { this.balance = value; }
        }

        public string CellData
        {
            get { return cellData; }
            set { this.cellData = value; }
        }

        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { this.phoneNumber = value; }
        }

        public DateTime LastTouchDate
        {
            get { return lastTouchDate; }
            set { this.lastTouchDate = value; }
        }

        public string UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }		

        public string MachineName    
        {       
            get { return this.machineName; }        
            set { this.machineName = value; } 
        }

        public string PosSerialNumber
        {
            get { return this.posSerialNumber; }
            set { this.posSerialNumber = value; }
        }
    }

    [DataContract]
    public class PlannedConnectResult
    {
        /// <summary>
        /// A false value is omitted and reads back as false, so a receiver cannot tell a refusal
        /// from an absent field.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private bool allowReceivePayments;
        [DataMember(EmitDefaultValue = false)]
        private String allowReceivePaymentsDescrition;
        [DataMember(EmitDefaultValue = false)]
        private int commandsCount;
        /// <summary>
        /// Serialized as declared, so the receiver gets whatever collection type the contract
        /// serializer builds.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private IEnumerable<ServiceTechnicalBreak> _technicalBreaksServices;
        
        public PlannedConnectResult()
        {

        }

        public PlannedConnectResult(bool allowReceivePayments, int commandsCount)
        {
            this.allowReceivePayments = allowReceivePayments;
            this.commandsCount = commandsCount;
        }

        public bool AllowReceivePayments
        {
            get { return allowReceivePayments; }
            set { allowReceivePayments = value; }
        }
        public int CommandsCount
        {
            get { return commandsCount; }
            set { commandsCount = value; }
        }
        public String AllowReceivePaymentsDescrition
        {
            get { return allowReceivePaymentsDescrition; }
            set { allowReceivePaymentsDescrition = value; }
        }
        public IEnumerable<ServiceTechnicalBreak> TechnicalBreaksServices
        {
            get { return _technicalBreaksServices; }
            set { _technicalBreaksServices = value; }
        }
    }
}

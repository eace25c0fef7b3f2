using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.HardwareInfo
{
    /// <summary>
    /// No contract Name or Namespace is set, so the wire names come from the class and its CLR
    /// namespace, unlike the types in the NonCashPayments namespace.
    /// </summary>
    [DataContract]
    public class HardwareData
    {
        /// <summary>
        /// Наименование устройства.
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Тип устройства.
        /// </summary>
        [DataMember]
        public HardwareType HardwareType { get; set; }

        /// <summary>
        /// Список сенсоров.
        /// </summary>
        [DataMember]
        public SensorData[] Sensors { get; set; }
    }

    /// <summary>
    /// Value, Min and Max are nullable so that a reading the sensor did not report stays apart from
    /// a real 0.
    /// </summary>
    [DataContract]
    public class SensorData
    {
        /// <summary>
        /// Тип сенсора.
        /// </summary>
        [DataMember]
        public SensorType SensorType { get; set; }

        /// <summary>
        /// Наименование сенсора.
        /// </summary>
        [DataMember]
        public String Name { get; set; }
        /// <summary>
        /// Значение сенсора.
        /// </summary>
        [DataMember]
        public Single? Value { get; set; }
        /// <summary>
        /// Минимальное значение за сессию.
        /// </summary>
        [DataMember]
        public Single? Min { get; set; }
        /// <summary>
        /// Максимальное значение за сессию.
        /// </summary>
        [DataMember]
        public Single? Max { get; set; }
    }
}

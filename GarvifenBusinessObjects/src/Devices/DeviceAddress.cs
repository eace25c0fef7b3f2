namespace Garvifen.BusinessObjects.Devices
{
    public class DeviceAddress
    {
        public string IpAddress { get; set; }
        public string Port { get; set; }

        /// <summary>
        /// Both IpAddress and Port must be non-null on this instance's argument, otherwise Equals
        /// throws. Comparison is ordinal and case-sensitive.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DeviceAddress; 

            return other != null && (other.IpAddress.Equals(IpAddress) && other.Port.Equals(Port));
        }

        public override int GetHashCode()
        {
            return (IpAddress + Port).GetHashCode();
        }

        public override string ToString()
        {
            return "Address : " + IpAddress + ":" + Port;
        }
    }
}

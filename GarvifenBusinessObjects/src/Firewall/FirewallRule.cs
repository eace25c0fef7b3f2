namespace Garvifen.BusinessObjects.Firewall
{
    public class FirewallRule
    {
        public string RuleName { get; set; }
        
        /// <summary>
        /// Example value, an address range or "LocalSubnet, Any, DNS, DHCP, DefaultGateway, WINS"
        /// </summary>
        public string Address { get; set; }

        public string Port { get; set; }
    }
}

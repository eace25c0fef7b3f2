using System;
using System.Text.RegularExpressions;

namespace Network.Data
{
    public class WindowsRoute
    {
        public string Destination { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public bool IsOnLinkGateway { get; set; }
        public string Interface { get; set; }
        public int Metric { get; set; }

        public bool IsPersistent { get; set; }

        public bool IsAutoMetric { get; set; }

        /// <summary>
        /// Get a WindowRoute from match data, if match data comes from a incorrect string format, returns null
        /// </summary>
        /// <param name="data"></param>
        /// <returns>if match data comes from a incorrect string format, returns null</returns>
        public static WindowsRoute Parse(Match data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            if (data.Groups.Count == 7)
            {
                var groups = data.Groups;
                var result = new WindowsRoute
                             {
                                 Destination = groups[1].Value,
                                 Mask = groups[2].Value
                             };
                // A missing gateway group marks an on-link route with Gateway left null.
                if (!groups[4].Success)
                    result.IsOnLinkGateway = true;
                else
                    result.Gateway = groups[4].Value;
                result.Interface = groups[5].Value;
                // Throws when the metric text is not a number.
                result.Metric = Convert.ToInt32(groups[6].Value);
                return result;
            }
            else if (data.Groups.Count == 5)
            {
                var groups = data.Groups;
                var result = new WindowsRoute
                             {
                                 IsPersistent = true,
                                 Destination = groups[1].Value,
                                 Mask = groups[2].Value,
                                 Gateway = groups[3].Value
                             };
                int metric;
                // A non-numeric metric in a persistent entry means the automatic metric, and
                // Metric stays 0.
                if (int.TryParse(groups[4].Value, out metric))
                {
                    result.Metric = metric;
                }
                else
                {
                    result.IsAutoMetric = true;
                }
                return result;
            }
            return null;
        }

        public override string ToString()
        {
            return
                $"Destination:{Destination}, Gateway: {(IsOnLinkGateway ? "On-link" : Gateway.ToString())}, Interface:{Interface}, Metric: {Metric}, IsPersistent:{IsPersistent}";
        }
    }
}

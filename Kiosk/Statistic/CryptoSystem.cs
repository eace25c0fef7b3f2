using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Interfaces.Statistic;

namespace Kiosk.Statistic
{
    /// <summary>
    /// Hashes the kiosk's texts for comparison with the server's copy (e.g. the virtual tokens
    /// bins list, whose hash goes to the server so that an unchanged list is not sent again).
    /// </summary>
    internal class CryptoSystem : ICryptoSystem
    {
        public string GetMD5Hash(string str)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(str)).Select(b => b.ToString("x2")));
        }
    }
}

using System.Web;

// ReSharper disable once CheckNamespace
namespace Garvifen.Lj {
    /// <summary>
    /// Unknown is first, so it is the default of an unset value.
    /// </summary>
    public enum UrlType {
        /// <summary>
        /// Неизвестный тип ресурса.
        /// </summary>
        Unknown,

        /// <summary>
        /// Почта.
        /// </summary>
        Mail,

        /// <summary>
        /// FTP.
        /// </summary>
        Ftp
    }
}

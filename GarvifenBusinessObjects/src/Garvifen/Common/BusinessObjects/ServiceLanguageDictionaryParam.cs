using System;
using System.Runtime.Serialization;

namespace Garvifen.Common.BusinessObjects
{
    /// <summary>
    /// Translations that come with a button.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServiceLanguageDictionaryParam
    {
    }
}

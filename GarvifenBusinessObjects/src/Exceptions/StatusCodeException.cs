using System;
using System.Net;

namespace Garvifen.BusinessObjects.Exceptions
{
    /// <summary>
    /// Status code exception
    /// </summary>
    public class StatusCodeException : Exception
    {
        /// <summary>
        /// Http status code 
        /// </summary>
        public HttpStatusCode StatusCode { get; }

        /// <param name="statusCode">Http status code</param>
        /// <param name="errorMessage">Error message</param>
        public StatusCodeException(HttpStatusCode statusCode, string errorMessage) : base(errorMessage)
        {
            StatusCode = statusCode;
        }

        public override string ToString()
        {
            // The status code is written first so log lines can be grouped by it.
            return $"{StatusCode} {Message} {StackTrace}";
        }
    }
}

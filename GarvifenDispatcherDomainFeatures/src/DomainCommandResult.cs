namespace Garvifen.Dispatcher.Domain.Features
{
    public class DomainCommandResult<TResult>
    {
        /// <summary>
        /// Result and message are optional; a failed result keeps default(TResult) unless one is
        /// passed.
        /// </summary>
        public DomainCommandResult(bool success, TResult result = default(TResult), string message = default(string))
        {
            Success = success;
            Result = result;
            Message = message;
        }

        public bool Success { get; }
        public TResult Result { get; }
        public string Message { get; }
    }
}

using System;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.NonCashPayments;
using Interfaces.DB;

namespace Kiosk.Database
{
    /// <summary>
    /// The gateway's answers to the payment details checks (table request_cache), one for each
    /// request: service, request type, payment method, amount and payment details. An answer
    /// whose СacheExpirationDate has passed is not given back.
    /// </summary>
    internal class RequestCacheManager : IDBRequestCacheManager
    {
        private const string Key = "serv_id = @service AND request_type IS @type AND pay_method_id IS @method AND pay_amount IS @amount AND props = @props";

        private static (string, object)[] KeyOf(InValidateArgs request) => new (string, object)[]
        {
            ("@service", request.ServiceID), ("@type", request.RequestType), ("@method", request.PayMethodId), ("@amount", request.PayAmount), ("@props", request.PropsStr)
        };

        public OutValidateArgs GetCachedRequest(InValidateArgs validateArgs)
        {
            var answer = Sql.Query("SELECT data FROM request_cache WHERE " + Key, r => Sql.FromJson<OutValidateArgs>(r, "data"), KeyOf(validateArgs)).FirstOrDefault();
            return answer?.СacheExpirationDate == null || answer.СacheExpirationDate.Value.ToUniversalTime() > DateTime.UtcNow ? answer : null;
        }

        public void SaveCachedRequest(InValidateArgs inValidateArgs, OutValidateArgs outValidateArgs)
        {
            var key = KeyOf(inValidateArgs);
            Sql.InTransaction(connection =>
            {
                Sql.Execute(connection, "DELETE FROM request_cache WHERE " + Key, key);
                Sql.Execute(connection, "INSERT INTO request_cache (serv_id, request_type, pay_method_id, pay_amount, props, data) VALUES (@service, @type, @method, @amount, @props, @data)",
                            key.Append(("@data", Sql.ToJson(outValidateArgs))).ToArray());
            });
        }

        public void ClearCachedRequests() => throw new NotSupportedException();
    }
}

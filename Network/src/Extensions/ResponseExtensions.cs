using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Garvifen.BusinessObjects;
using Garvifen.Terminal.Modules;
using RestSharp;

namespace Network.Extensions
{
    public static class RestRequestExtensions
    {
        /// <summary>
        /// When encryption is requested the JSON is encrypted and sent as a base64 Data field;
        /// failure throws instead of sending plain text.
        /// </summary>
        public static IRestRequest AddJsonBody(this IRestRequest request, Object body, bool encryptRequest = false)
        {
            if (encryptRequest)
            {
                var inputBuffer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));

                byte[] outputBuffer;
                if (Certificates.EncryptDSTU7624(inputBuffer, out outputBuffer))
                {
                    var dataEncrypted = new EncryptedRequest { Data = Convert.ToBase64String(outputBuffer) };
                    request.AddJsonBody(dataEncrypted);
                    return request;
                }
                else throw new Exception("Не вдалося зашифрувати запит");
            }
            else
            {
                request.AddJsonBody(body);
                return request;
            }
        }
    }

    public static class RestResponseExtentions
    {
        /// <summary>
        /// Decrypts only when the EncryptedResponse header is "True" and there is content; Content
        /// is replaced in place with the decrypted UTF-8 JSON.
        /// </summary>
        public static IRestResponse<T> DecryptResponse<T>(this IRestResponse<T> response)
        {
            var encResponse = response?.Headers?.FirstOrDefault(x => x.Name.Equals("EncryptedResponse", StringComparison.InvariantCultureIgnoreCase));

            if (!string.IsNullOrEmpty(response?.Content) && encResponse?.Value?.ToString()?.Equals("True", StringComparison.InvariantCultureIgnoreCase) == true)
            {
                byte[] outputBuffer;
                // The body must be JSON with a base64 Data string; other shapes throw.
                if (Certificates.DecryptDSTU7624(Convert.FromBase64String(JsonConvert.DeserializeObject<EncryptedResponse>(response.Content).Data as string), out outputBuffer))
                {
                    response.Content = Encoding.UTF8.GetString(outputBuffer);
                }
                else throw new Exception("Не вдалося розшифрувати відповідь.");
            }
            return response;
        }

        /// <summary>
        /// Same as the generic overload, for untyped responses.
        /// </summary>
        public static IRestResponse DecryptResponse(this IRestResponse response)
        {
            var encResponse = response?.Headers?.FirstOrDefault(x => x.Name.Equals("EncryptedResponse", StringComparison.InvariantCultureIgnoreCase));

            if (!string.IsNullOrEmpty(response?.Content) && encResponse?.Value?.ToString()?.Equals("True", StringComparison.InvariantCultureIgnoreCase) == true)
            {
                byte[] outputBuffer;
                if (Certificates.DecryptDSTU7624(Convert.FromBase64String(JsonConvert.DeserializeObject<EncryptedResponse>(response.Content).Data as string), out outputBuffer))
                {
                    response.Content = Encoding.UTF8.GetString(outputBuffer);
                }
                else throw new Exception("Не вдалося розшифрувати відповідь.");
            }
            return response;
        }
    }
}

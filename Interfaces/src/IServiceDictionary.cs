using System.Collections.Generic;
using Garvifen.BusinessObjects;
using Interfaces.ClientService.Data;

using Garvifen.BusinessObjects.Service;

namespace Interfaces
{
	/// <summary>
	/// Extends the parameter provider with service lookup and commission tables.
	/// </summary>
	public interface IServiceDictionary : IServiceParametersProvider
	{
		/// <summary>
		/// Used for mobile numbers; isExactCode asks for an exact code match, and needAddAmount is
		/// optional.
		/// </summary>
		ServiceInfo FindMobileAdditionalService(string phoneNumber, bool isExactCode=false, decimal? needAddAmount=null);
		/// <summary>
		/// Looks up by card BIN, while the next method takes the full card number.
		/// </summary>
		ServiceInfo FindCreditCardAdditionalService(string bin, decimal? needAddAmount=null);
        ServiceInfo FindCreditCardAdditionalServiceByCardNumber(string cardNumber, decimal? needAddAmount = null);
		IEnumerable<ServiceInfo> AdditionalServices { get; }
        ServiceInfo DefaultCashToCardAdditionalService { get; }
		/// <summary>
		/// Mutable dictionaries keyed by service id; replacing them affects every reader.
		/// </summary>
		IDictionary<int, IServiceParameter[]> Data { get; set; }
        IDictionary<int, bool> ServicesWithoutCommissions { get; set; }
        IDictionary<int, bool> ServiceButtonWithoutCommissions { get; set; }
        IDictionary<int, IEnumerable<Commission>> ServicesCommissions { get; set; }
		/// <summary>
		/// The default performs a full update, and passing false requests a partial one.
		/// </summary>
		void Reload(bool needFullUpdate = true);

		void Load();

		void Unload();

        /// <summary>
        /// Checks a service id, while the next method checks a button id.
        /// </summary>
        bool CheckIfTheServiceIsFree(int srviceId);

        bool CheckIfTheServiceButtonIsFree(int buttonId);
	}
}

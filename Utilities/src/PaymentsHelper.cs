using System.Collections.Generic;
using System.Linq;
using BusinessObjects;
using Garvifen.BusinessObjects.Payments;

namespace Utilities
{
    public static class PaymentsHelper
    {
        /// <summary>
        /// Only these status codes count as failures when summarising a batch.
        /// </summary>
        public static readonly int[] UnsuccessfulStatusCodes = new[]{(int)StatusCodes.BlockedOnKiosk, (int)StatusCodes.WaitingForMoney, (int)StatusCodes.MoneyNotReceived};

        /// <summary>
        /// Returns the failure code seen most often in the batch. Ties go to the group that appears
        /// first. With no failing payments, including an empty batch, it returns 8.
        /// </summary>
        public static int GetPaymentStatus(this IEnumerable<Payment> payments)
        {
            return payments.Where(x => x.StatusCodeId != null && UnsuccessfulStatusCodes.Contains((int) x.StatusCodeId))
                .GroupBy(q => q.StatusCodeId)
                .OrderByDescending(gp => gp.Count())
                .Select(g => g.Key)
                .FirstOrDefault() ?? (int)StatusCodes.SuccessfullyProcessed;
        }
    }
}

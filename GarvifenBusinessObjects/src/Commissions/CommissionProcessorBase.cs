using System;
using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects.NonCashPayments;

namespace Garvifen.BusinessObjects.Commissions
{
    public abstract class CommissionProcessorBase
    {
        public abstract decimal CommissionByPaySum(IList<Commission> commissions, decimal paySum, DateTime openTime, bool useLastHighestCommission);
        public abstract decimal CommissionByPaySum(IList<Commission> commissions, decimal paySum, DateTime openTime, out Commission commission, bool useLastHighestCommission);
        public abstract decimal CommissionByCashSum(IList<Commission> commissions, decimal cashSum, DateTime openTime, bool useLastHighestCommission);
        public abstract decimal CommissionByCashSum(IList<Commission> commissions, decimal cashSum, DateTime openTime, out Commission commission, bool useLastHighestCommission);

        /// <summary>
        /// Commissions are scanned in list order, and the first one whose time window and amount
        /// range cover the sum is returned. With useLastHighestCommission, a rule whose AmountTo is
        /// below the sum is remembered as a fallback. The last such rule in list order wins, so the
        /// caller's ordering decides the result. This returns null when the list is null or nothing
        /// matches.
        /// </summary>
        public Commission GetRequiredCommission(IList<Commission> commissions, decimal totalSumReceived, DateTime openTime, bool useLastHighestCommission)
        {
            Commission commission = null;

            if (commissions != null)
            {
                int openTimeSec = DispatcherCommon.GetSeconds(openTime);

                foreach (var comm in commissions)
                {
                    if (IsComissionInDateTimeRange(comm, openTime, openTimeSec))
                    {
                        // Both bounds are inclusive. A sum equal to AmountFrom or AmountTo
                        // matches, and a null bound is open.
                        if (comm.AmountFrom != null)
                            if (totalSumReceived < comm.AmountFrom.Value)
                                continue;

                        if (comm.AmountTo != null)
                        {
                            if (totalSumReceived > comm.AmountTo.Value)
                            {
                                if (!useLastHighestCommission) continue;

                                commission = comm;
                                continue;
                            }
                        }

                        commission = comm;
                        break;
                    }
                }
            }
            return commission;
        }

        public Commission GetCommissionForLess(IList<Commission> commissions, decimal totalSumReceived, DateTime openTime)
        {
            if (commissions != null)
            {
                int openTimeSec = DispatcherCommon.GetSeconds(openTime);

                // Among in-window rules whose whole range lies below the sum, this picks the one
                // with the highest AmountFrom. A null AmountTo never satisfies "<", so open-ended
                // rules are excluded.
                return commissions
                    .OrderByDescending(o => o.AmountFrom)
                    .Where(o => IsComissionInDateTimeRange(o, openTime, openTimeSec) && o.AmountTo < totalSumReceived).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Date bounds are compared on the full DateTime. Time bounds are compared only by time of
        /// day through GetSeconds. A TimeFrom later than TimeTo therefore matches nothing, because
        /// a window that crosses midnight is not supported. All bounds are inclusive.
        /// </summary>
        public static bool IsComissionInDateTimeRange(Commission comm, DateTime openTime, int openTimeSec)
        {
            if (comm.DateFrom != null && openTime < comm.DateFrom)
                return false;

            if (comm.DateTo != null && openTime > comm.DateTo)
                return false;

            if (comm.TimeFrom != null)
            {
                int timeFromSec = DispatcherCommon.GetSeconds(comm.TimeFrom.Value);
                if (openTimeSec < timeFromSec)
                    return false;
            }

            if (comm.TimeTo != null)
            {
                int timeToSec = DispatcherCommon.GetSeconds(comm.TimeTo.Value);
                if (openTimeSec > timeToSec)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// roundGrain snaps the commission to a multiple of the grain. Without a positive grain,
        /// the value is rounded to 2 decimals using Math.Round's default banker's rounding.
        /// </summary>
        protected decimal RoundCommission(decimal commission, bool? roundLeft, bool? roundRight, decimal? roundGrain)
        {
            var CountDecimalDigits = 2;
            decimal roundComm;
            if (roundGrain != null && roundGrain.Value > 0)
            {
                // The cast to Int32 truncates toward zero and throws OverflowException if
                // commission/roundGrain is beyond the Int32 range.
                var integerPart = (Int32) (commission/roundGrain);
                var remainder = commission%roundGrain.Value;
                if (remainder != 0)
                {
                    // The remainder rounds up when it is at least half the grain (grain/remainder
                    // <= 2) or when roundRight is true. roundLeft set to true forces it down. For
                    // example, with grain 5: 12 has remainder 2, and 5/2 = 2.5, so it rounds down
                    // to 10, while 13 has remainder 3, and 5/3 ≈ 1.67, so it rounds up to 15.
                    if ((roundGrain/remainder) <= CountDecimalDigits || roundRight != null && roundRight.Value)
                    {
                        if (roundLeft == null || !roundLeft.Value)
                        {
                            roundComm = integerPart*roundGrain.Value + roundGrain.Value;
                        }
                        else
                        {
                            roundComm = integerPart*roundGrain.Value;
                        }
                    }
                    else
                    {
                        roundComm = integerPart*roundGrain.Value;
                    }
                }
                else
                {
                    roundComm = integerPart*roundGrain.Value;
                }
            }
            else
            {
                roundComm = Math.Round(commission, CountDecimalDigits);
            }
            return roundComm;
        }

        public decimal AdditionalCommission(IList<Variable> vars)
        {
            // This adds a flat 1 when "send_sms" is present with value "1". A null vars list or a
            // null Value on that variable throws.
            var send_sms = vars.FirstOrDefault(o => o.Name == "send_sms");

            return send_sms != null && send_sms.Value.ToString().Equals("1")
                ? 1
                : 0;
        }
    }
}

using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Commissions
{
    /// <summary>
    /// The commission of a rule: CommissionSum plus CommissionRate percent of the pay sum, held
    /// within CommissionMin/CommissionMax and rounded by the rule's RoundLeft/RoundRight/RoundGrain.
    /// The rule is the one that covers the pay sum, else the highest one below it.
    /// </summary>
    public class CommissionProcessor : CommissionProcessorBase
    {
        public override decimal CommissionByPaySum(IList<Commission> commissions, decimal paySum, DateTime openTime, bool useLastHighestCommission)
        {
            Commission commission;
            return CommissionByPaySum(commissions, paySum, openTime, out commission, useLastHighestCommission);
        }

        public override decimal CommissionByPaySum(IList<Commission> commissions, decimal paySum, DateTime openTime, out Commission commission, bool useLastHighestCommission)
        {
            commission = Rule(commissions, paySum, openTime, useLastHighestCommission);
            return commission == null ? 0 : Calculate(commission, paySum);
        }

        public override decimal CommissionByCashSum(IList<Commission> commissions, decimal cashSum, DateTime openTime, bool useLastHighestCommission)
        {
            Commission commission;
            return CommissionByCashSum(commissions, cashSum, openTime, out commission, useLastHighestCommission);
        }

        /// <summary>
        /// The commission inside a cash sum (cash = pay sum + commission). The rule is first taken
        /// for the cash sum, then for the pay sum that it leaves.
        /// </summary>
        public override decimal CommissionByCashSum(IList<Commission> commissions, decimal cashSum, DateTime openTime, out Commission commission, bool useLastHighestCommission)
        {
            commission = Rule(commissions, cashSum, openTime, useLastHighestCommission);
            if (commission == null)
                return 0;

            var inside = InsideCashSum(commission, cashSum);
            var byPaySum = Rule(commissions, cashSum - inside, openTime, useLastHighestCommission);
            if (byPaySum != null && !byPaySum.Equals(commission))
            {
                commission = byPaySum;
                inside = InsideCashSum(commission, cashSum);
            }
            return inside;
        }

        private Commission Rule(IList<Commission> commissions, decimal sum, DateTime openTime, bool useLastHighestCommission)
        {
            return GetRequiredCommission(commissions, sum, openTime, useLastHighestCommission) ?? GetCommissionForLess(commissions, sum, openTime);
        }

        private decimal Calculate(Commission commission, decimal paySum)
        {
            return Round(commission, (commission.CommissionSum ?? 0) + paySum * (commission.CommissionRate ?? 0) / 100);
        }

        /// <summary>
        /// The pay sum p of cash c solves c = p + sum + p * rate / 100, so the commission is
        /// sum + (c - sum) * rate / (100 + rate).
        /// </summary>
        private decimal InsideCashSum(Commission commission, decimal cashSum)
        {
            var sum = commission.CommissionSum ?? 0;
            var rate = commission.CommissionRate ?? 0;
            return Round(commission, sum + (cashSum - sum) * rate / (100 + rate));
        }

        private decimal Round(Commission commission, decimal value)
        {
            if (commission.CommissionMin != null && value < commission.CommissionMin.Value)
                value = commission.CommissionMin.Value;
            if (commission.CommissionMax != null && value > commission.CommissionMax.Value)
                value = commission.CommissionMax.Value;
            return RoundCommission(value, commission.RoundLeft, commission.RoundRight, commission.RoundGrain);
        }
    }
}

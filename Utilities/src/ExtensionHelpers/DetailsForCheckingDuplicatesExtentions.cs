using System;
using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects;

namespace Utilities.ExtensionHelpers
{
    public static class DetailsForCheckingDuplicatesExtentions
    {
        /// <summary>
        /// Names treated as interchangeable when matching duplicate-check variables.
        /// </summary>
        private static readonly string[] AccNumber = {"acc_number", "card_number"};

        public static IEnumerable<string> GetExtendedDetailsForCheckingDuplicatesList(this IEnumerable<string> detailsForCheckingDuplicates)
        {
            var extendedList = detailsForCheckingDuplicates;

            // The check for acc_number is case-sensitive. Union also drops duplicates from the
            // source list.
            if (extendedList.Contains("acc_number"))
            {
                extendedList = extendedList.Union(new[] { "card_number" });
            }

            return extendedList;
        }

        public static bool CompareVariableName(this string varName, string name)
        {
            if (varName.Equals(name))
            {
                return true;
            }

            // Equal when both names are account or card numbers, ignoring case, so "ACC_NUMBER"
            // matches "card_number". The first check is exact and case-sensitive.
            if (AccNumber.Any(x => x.Equals(varName, StringComparison.InvariantCultureIgnoreCase)) &&
                AccNumber.Any(x => x.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }

            return false;
        }

        public static bool HasVariableName(this IEnumerable<Variable> variables, string name)
        {
            // A null list has no variables and gives false.
            return variables?.FirstOrDefault(o => CompareVariableName(o.Name, name)) != null;
        }
    }
}

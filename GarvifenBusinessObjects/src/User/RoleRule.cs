using System.Collections.Generic;

namespace Garvifen.BusinessObjects.User
{
    public static class RoleRule
    {
        /// <summary>
        /// True only when every bit of tab is set in value; a zero tab always matches.
        /// </summary>
        public static bool HasFlag(this ServiceMenuTab value, ServiceMenuTab tab)
        {
            return (value & tab) == tab;
        }

        /// <summary>
        /// Role id mapped to the tabs it allows; a shared mutable static that any caller can
        /// change.
        /// </summary>
        public static Dictionary<int, ServiceMenuTab> RoleRules = new Dictionary<int, ServiceMenuTab>()
        {
            {(int)UserRole.Encash, ServiceMenuTab.Encash}
        };
    }
}

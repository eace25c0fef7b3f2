using System.Collections.Generic;
using Garvifen.BusinessObjects.СustomerRatings;
using Interfaces.DB;

namespace Utilities.Evaluation
{
    /// <summary>
    /// The terminal evaluation (customer rating) settings in use, read from the local database.
    /// </summary>
    public static class TerminalEvaluationHelper
    {
        public static List<TerminalEvaluationConfig> Configs { get; private set; } = new List<TerminalEvaluationConfig>();

        /// <summary>
        /// Reads the settings again, after the server has sent new ones.
        /// </summary>
        public static void Reload()
        {
            Configs = DependencyManager.Resolve<IDBTerminalEvaluations>()?.GetCofigs() ?? new List<TerminalEvaluationConfig>();
        }
    }
}

using System;

namespace Garvifen.BusinessObjects.СustomerRatings
{
    /// <summary>
    /// Local counter state for one rating type, kept apart from the transferred configuration.
    /// </summary>
    public class EvaluationCount
    {
        public RatingType RatingType { get; set; }

        public int CientIntervalCounter { get; set; }

        public DateTime StartTime { get; set; }
    }
}

/*
 * Models one inclusion-list entry (an m/z value, its text form, a retention-time window and a
 * signed charge) with helpers that widen the window or join another window into it.
 */
using System;

namespace ThermoFinniganInclusionListExport
{
    public class InclusionListLine
    {
        public double MZ { get; set; }

        public string MzText { get; set; }

        public double TimeMin { get; set; }

        public double TimeMax { get; set; }

        public int SignedCharge { get; set; }

        public void TimeRangeUnion(InclusionListLine other)
        {
            TimeMin = Math.Min(TimeMin, other.TimeMin);
            TimeMax = Math.Max(TimeMax, other.TimeMax);
        }

        /// <summary>
        /// Returns a copy widened by half of timeExpand on each side, with the start clamped at 0;
        /// e.g. [0.2, 2] with timeExpand 1 becomes [0, 2.5].
        /// </summary>
        public InclusionListLine Expanded(double timeExpand)
        {
            return new InclusionListLine
            {
                MZ = MZ,
                MzText = MzText,
                TimeMin = Math.Max(0, TimeMin - timeExpand/2),
                TimeMax = TimeMax + timeExpand/2,
                SignedCharge = SignedCharge
            };
        }
    }
}

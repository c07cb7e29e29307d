/*
 * Treats two lines as mergeable when their m/z text and signed charge match and their time windows
 * meet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ThermoFinniganInclusionListExport
{
    public class OrbitrapSameWindow : IEqualityComparer<InclusionListLine>
    {
        public bool Equals(InclusionListLine x, InclusionListLine y)
        {
            bool sameMzText = String.Equals(x.MzText, y.MzText);
            // The larger of the two gaps is positive only when the windows are disjoint; e.g.
            // [1,2] and [2.01,3] give max(-2, 0.01) = 0.01, which still counts as meeting.
            bool windowsMeet = Math.Max(x.TimeMin - y.TimeMax, y.TimeMin - x.TimeMax) < 0.02;
            bool sameCharge = x.SignedCharge == y.SignedCharge;
            return sameMzText && windowsMeet && sameCharge;
        }

        public int GetHashCode(InclusionListLine obj)
        {
            unchecked
            {
                return obj.MzText.GetHashCode()
                    ^ obj.TimeMin.GetHashCode()
                    ^ obj.TimeMax.GetHashCode()
                    ^ obj.SignedCharge.GetHashCode();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace ThermoFinniganInclusionListExport
{
    public class OrbitrapSameWindow : IEqualityComparer<InclusionListLine>
    {
        public bool Equals(InclusionListLine x, InclusionListLine y)
        {
            bool b1 = String.Equals(x.MzText, y.MzText);
            bool b2 = Math.Max(x.TimeMin - y.TimeMax, y.TimeMin - x.TimeMax) < 0.02;
            bool b3 = x.SignedCharge == y.SignedCharge;
            return b1 && b2 && b3;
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

/*
 * Builds four inclusion-list lines, passes them to MergeOverlappingLines.CreatedMerged with a
 * widening of 0.5, and prints each resulting line's m/z text, charge and time window to two
 * decimals.
 */
using System;

namespace ThermoFinniganInclusionListExport
{
    public class Program
    {
        public static void Main()
        {
            // The first two lines share m/z text and charge and start 0.2 apart; the third differs
            // only in charge.
            var lines = new[]
            {
                new InclusionListLine { MZ = 445.12, MzText = "445.1200", TimeMin = 10.0, TimeMax = 12.0, SignedCharge = 2 },
                new InclusionListLine { MZ = 445.12, MzText = "445.1200", TimeMin = 12.2, TimeMax = 14.0, SignedCharge = 2 },
                new InclusionListLine { MZ = 445.12, MzText = "445.1200", TimeMin = 11.0, TimeMax = 13.0, SignedCharge = 3 },
                new InclusionListLine { MZ = 301.5, MzText = "301.5000", TimeMin = 5.0, TimeMax = 6.0, SignedCharge = 1 }
            };

            foreach (var line in MergeOverlappingLines.CreatedMerged(lines, 0.5))
            {
                Console.WriteLine("{0} charge {1} window {2:F2}-{3:F2}",
                    line.MzText, line.SignedCharge, line.TimeMin, line.TimeMax);
            }
        }
    }
}

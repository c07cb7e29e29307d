/*
 * Groups lines by m/z text, widens each one by the extra time window, and merges lines whose
 * windows meet and whose charge matches, so no two remaining lines in a group match. Groups are
 * output ordered by the m/z of their first line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ThermoFinniganInclusionListExport
{
    public class MergeOverlappingLines
    {
        private static readonly OrbitrapSameWindow sameWindow = new OrbitrapSameWindow();
        private readonly List<InclusionListLine> lines;

        private MergeOverlappingLines()
        {
            lines = new List<InclusionListLine>();
        }

        /// <summary>
        /// This is a lazy iterator, so nothing runs until the result is enumerated; the input lines
        /// stay unchanged because their Expanded copies are what get merged.
        /// </summary>
        public static IEnumerable<InclusionListLine> CreatedMerged(IEnumerable<InclusionListLine> lines, double extraTimeWindow)
        {
            var mergeDict = new Dictionary<string, MergeOverlappingLines>();
            foreach (var line in lines)
            {
                MergeOverlappingLines mergeOverlappingLines;
                if (!mergeDict.TryGetValue(line.MzText, out mergeOverlappingLines))
                {
                    mergeOverlappingLines = new MergeOverlappingLines();
                    mergeDict.Add(line.MzText, mergeOverlappingLines);
                }
                mergeOverlappingLines.Add(line.Expanded(extraTimeWindow));
            }

            var lineGroups = mergeDict.Values.ToList();
            lineGroups.Sort((l1, l2) => l1.FirstMz.CompareTo(l2.FirstMz));
            foreach (var lineGroup in lineGroups)
            {
                foreach (var mergedLine in lineGroup.lines)
                {
                    yield return mergedLine;
                }
            }
        }

        private double FirstMz
        {
            // lines is never empty here, because a group exists only after a line has been added
            // to it.
            get { return lines[0].MZ; }
        }

        private void Add(InclusionListLine line)
        {
            int index = lines.FindIndex(l => sameWindow.Equals(l, line));
            if (index > -1)
            {
                line.TimeRangeUnion(lines[index]);
                lines.RemoveAt(index);
                // Re-adding is needed because the widened window may now touch a line it missed
                // before; e.g. with [1,2] and [3,4] held, adding [1.9,3.1] joins [1,2] into
                // [1,3.1], which then joins [3,4] into [1,4].
                Add(line);
            }
            else
            {
                lines.Add(line);
            }
        }
    }
}

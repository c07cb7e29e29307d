/*
 * Checks with xUnit how inclusion-list lines are widened, merged and compared. Line parses the
 * numeric MZ from the same invariant-culture text it stores, so the two fields always agree. The
 * merge tests expect widened, merged windows ordered by m/z, and the OrbitrapSameWindow tests fix
 * when two lines count as one window.
 */
using System.Globalization;
using System.Linq;
using ThermoFinniganInclusionListExport;
using Xunit;

namespace IntervalMergingFilter.Tests
{
    public class IntervalMergingFilterTests
    {
        private static InclusionListLine Line(string mzText, int charge, double timeMin, double timeMax)
        {
            return new InclusionListLine
            {
                MZ = double.Parse(mzText, CultureInfo.InvariantCulture),
                MzText = mzText,
                TimeMin = timeMin,
                TimeMax = timeMax,
                SignedCharge = charge
            };
        }

        [Fact]
        public void CreatedMerged_WidensMergesAndOrdersByMz()
        {
            var merged = MergeOverlappingLines.CreatedMerged(new[]
            {
                Line("500.2", 2, 10, 12), Line("500.2", 2, 12.5, 14), Line("400.1", 2, 5, 6)
            }, 1).ToList();

            Assert.Equal(2, merged.Count);
            Assert.Equal(new[] { "400.1", "500.2" }, merged.Select(l => l.MzText));
            // Widening by 1 adds half on each side, so 5-6 becomes 4.5-6.5.
            Assert.Equal((4.5, 6.5), (merged[0].TimeMin, merged[0].TimeMax));
            // 10-12 and 12.5-14 widen to 9.5-12.5 and 12-14.5, which overlap and join into
            // 9.5-14.5.
            Assert.Equal((9.5, 14.5), (merged[1].TimeMin, merged[1].TimeMax));
        }

        [Fact]
        public void CreatedMerged_BridgingLineJoinsAllThree()
        {
            var merged = MergeOverlappingLines.CreatedMerged(new[]
            {
                Line("500.2", 2, 1, 2), Line("500.2", 2, 5, 6), Line("500.2", 2, 2, 5)
            }, 0).ToList();

            Assert.Single(merged);
            Assert.Equal((1.0, 6.0), (merged[0].TimeMin, merged[0].TimeMax));
        }

        [Fact]
        public void CreatedMerged_OtherChargeStaysApart()
        {
            var merged = MergeOverlappingLines.CreatedMerged(new[]
            {
                Line("500.2", 2, 1, 2), Line("500.2", 3, 1, 2)
            }, 0).ToList();

            // Same m/z text with a different charge is expected to give two lines, charge 2 before
            // charge 3.
            Assert.Equal(new[] { 2, 3 }, merged.Select(l => l.SignedCharge));
        }

        [Fact]
        public void CreatedMerged_EmptyInputGivesNoLines()
        {
            Assert.Empty(MergeOverlappingLines.CreatedMerged(new InclusionListLine[0], 1));
        }

        [Fact]
        public void SameWindow_NeedsSameMzTextAndOverlap()
        {
            var sameWindow = new OrbitrapSameWindow();
            Assert.True(sameWindow.Equals(Line("500.2", 2, 1, 3), Line("500.2", 2, 2, 4)));
            Assert.False(sameWindow.Equals(Line("500.2", 2, 1, 3), Line("500.3", 2, 2, 4)));
        }

        [Theory]
        [InlineData(1.019, true)]
        [InlineData(1.021, false)]
        public void SameWindow_GapMustBeUnderTwoHundredths(double nextStart, bool expected)
        {
            // The gap from TimeMax 1 to the next start is 0.019 in the first case, which counts as
            // one window, and 0.021 in the second, which does not.
            Assert.Equal(expected, new OrbitrapSameWindow().Equals(Line("500.2", 2, 0, 1), Line("500.2", 2, nextStart, 2)));
        }

        [Fact]
        public void Expanded_ReturnsWiderCopyAndTimeRangeUnionCoversBoth()
        {
            var line = Line("500.2", 2, 10, 12);
            // Expanded(2) returns a new line at 9-13, one unit wider on each side, and leaves the
            // original at 10-12.
            var expanded = line.Expanded(2);
            Assert.Equal((10.0, 12.0), (line.TimeMin, line.TimeMax));
            Assert.Equal((9.0, 13.0), (expanded.TimeMin, expanded.TimeMax));

            // Unlike Expanded, TimeRangeUnion changes line itself, taking the smaller start and
            // the larger end.
            line.TimeRangeUnion(Line("500.2", 2, 11, 15));
            Assert.Equal((10.0, 15.0), (line.TimeMin, line.TimeMax));
        }

        [Fact]
        public void Expanded_ClampsStartAtZero()
        {
            // 0.5 minus 1 would give -0.5, but the start is expected to stop at 0.
            Assert.Equal(0, Line("500.2", 2, 0.5, 1).Expanded(2).TimeMin);
        }
    }
}

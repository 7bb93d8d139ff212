/*
 * Checks which neighbours FitParam.GetNearIndex returns for a value inside a list of points.
 */
using System.Collections.Generic;
using System.Windows;
using WaterJetControls;
using Xunit;

namespace Bravevia.Tests.WaterJetControls
{
    public class FitParamTests
    {
        [Fact]
        public void AnInnerPointGivesItsLeftThenRightNeighbour()
        {
            var points = new List<Point> { new Point(0, 0), new Point(50, 100), new Point(100, 1000) };
            // 50 equals the middle point's X, and the expected pair skips that point.
            Assert.Equal(new[] { 0, 2 }, FitParam.GetNearIndex(points, 50));
        }
    }
}

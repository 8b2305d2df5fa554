/*
 * Checks SpeechBubble's drawing by passing the test class itself as the canvas, so every path
 * drawn is recorded; the assembly attribute here turns off parallel runs for all tests in the
 * assembly.
 */
using System.Collections.Generic;
using CustomControls.ImageControls;
using NGraphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanriNor.Tests
{
    public class SpeechBubbleTests : ICanvas
    {
        private readonly List<(IList<Point> Points, bool Closed, Pen Pen, Brush Brush)> paths = new List<(IList<Point>, bool, Pen, Brush)>();

        void ICanvas.DrawPath(IList<Point> points, bool closed, Pen pen, Brush brush) => paths.Add((points, closed, pen, brush));

        [Fact]
        public void DrawsAClosedBluePointerInsideItsRect()
        {
            new SpeechBubble().Draw(this, new Rect(0, 0, 10, 10));

            var path = Assert.Single(paths);
            Assert.True(path.Closed);
            Assert.All(path.Points, p => Assert.True(p.X >= 0 && p.X <= 10 && p.Y >= 0 && p.Y <= 10, $"{p.X},{p.Y}"));
            Assert.Equal(3, path.Points.Count);
            // The pen is 13 wide, wider than the 10 by 10 rect, while all three points stay inside
            // that rect.
            Assert.Equal(13, path.Pen.Width);
            Assert.Equal((0d, 0d, 1d), (path.Pen.Color.Red, path.Pen.Color.Green, path.Pen.Color.Blue));
            var white = ((SolidBrush)path.Brush).Color;
            Assert.Equal((1d, 1d, 1d), (white.Red, white.Green, white.Blue));
        }
    }
}

// Stand-in for NControl and NGraphics (not served): a Forms view that draws itself on an ICanvas,
// and the path, pen, brush, colour and rect types that the project's drawn controls use.
using System.Collections.Generic;

namespace NControl.Abstractions
{
    public class NControlView : Xamarin.Forms.ContentView
    {
        public virtual void Draw(NGraphics.ICanvas canvas, NGraphics.Rect rect)
        {
        }
    }
}

namespace NGraphics
{
    public struct Color
    {
        public double Red, Green, Blue, Alpha;

        public Color(double red, double green, double blue, double alpha)
        {
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
        }
    }

    public struct Point
    {
        public double X, Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Rect
    {
        public double X, Y, Width, Height;

        public Rect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }

    public class Pen
    {
        public Color Color { get; }
        public double Width { get; }

        public Pen(Color color, double width)
        {
            Color = color;
            Width = width;
        }
    }

    public abstract class Brush
    {
    }

    public class SolidBrush : Brush
    {
        public Color Color { get; }

        public SolidBrush(Color color)
        {
            Color = color;
        }
    }

    public interface ICanvas
    {
        void DrawPath(IList<Point> points, bool closed, Pen pen, Brush brush);
    }

    public class Path
    {
        private readonly List<Point> points = new List<Point>();
        private readonly Pen pen;
        private readonly Brush brush;
        private bool closed;

        public Path(Pen pen, Brush brush)
        {
            this.pen = pen;
            this.brush = brush;
        }

        /// <summary>
        /// Adds a point just as LineTo does, so a later MoveTo does not begin a new figure as in
        /// NGraphics, and the canvas gets one flat point list.
        /// </summary>
        public void MoveTo(double x, double y) => points.Add(new Point(x, y));

        public void LineTo(double x, double y) => points.Add(new Point(x, y));

        public void Close() => closed = true;

        public void Draw(ICanvas canvas) => canvas.DrawPath(points, closed, pen, brush);
    }
}

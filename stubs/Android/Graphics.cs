// Stand-in for Android.Graphics: colours, Paint and a ShapeDrawable over a RectShape, kept as
// plain values that the phone can show.
namespace Android.Graphics
{
    public struct Color
    {
        public int Argb;

        public Color(int argb) { Argb = argb; }

        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));

        public override string ToString() => "#" + Argb.ToString("X8");
    }

    public class Paint : Java.Lang.Object
    {
        public sealed class Style
        {
            /// <summary>
            /// Android's Paint.Style also has FillAndStroke.
            /// </summary>
            public static readonly Style Fill = new Style("FILL"), Stroke = new Style("STROKE");
            readonly string name;
            Style(string name) { this.name = name; }
            public override string ToString() => name;
        }

        /// <summary>
        /// A new Paint's colour is #00000000 here, whereas Android's Paint starts opaque black.
        /// </summary>
        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        public Style PaintStyle { get; private set; } = Style.Fill;

        public void SetStyle(Style style) => PaintStyle = style;

        public override string ToString() => $"{PaintStyle} {StrokeWidth}px {Color}";
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shapes.Shape shape) { Shape = shape; }

        public Shapes.Shape Shape { get; }
        public Paint Paint { get; } = new Paint();

        public override string ToString() => $"{Shape.GetType().Name} {Paint}";
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public class Shape : Java.Lang.Object { }

    public class RectShape : Shape { }
}

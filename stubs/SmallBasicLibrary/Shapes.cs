// Part of the stand-in for the Small Basic library (see Primitive.cs).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// Small Basic's Shapes can also animate, zoom and read opacity (Animate, Zoom, GetOpacity);
    /// this stub has none of these.
    /// </summary>
    public static class Shapes
    {
        public static Primitive AddEllipse(Primitive width, Primitive height) => Add("Ellipse", width, height);

        public static Primitive AddRectangle(Primitive width, Primitive height) => Add("Rectangle", width, height);

        public static Primitive AddTriangle(Primitive x1, Primitive y1, Primitive x2, Primitive y2, Primitive x3, Primitive y3) =>
            Add("Triangle", 0, 0, GraphicsWindow.Point(x1, y1), GraphicsWindow.Point(x2, y2), GraphicsWindow.Point(x3, y3));

        public static Primitive AddLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2) =>
            Add("Line", 0, 0, GraphicsWindow.Point(x1, y1), GraphicsWindow.Point(x2, y2));

        public static Primitive AddText(Primitive text)
        {
            _ = GraphicsWindow.Form;
            return GraphicsWindow.Add("Text", new Shape("Text", 0, 0) { Text = text.ToString() });
        }

        public static Primitive AddImage(Primitive imageName)
        {
            // Only names given by ImageList.LoadImage are found. Small Basic also accepts a file
            // path or URL here and loads it itself, where this stub returns no shape name.
            var image = ImageList.Find(imageName);
            if (image == null)
            {
                return "";
            }
            _ = GraphicsWindow.Form;
            return GraphicsWindow.Add("Image", new Shape("Image", image.Width, image.Height) { Image = image });
        }

        public static void Move(Primitive shapeName, Primitive x, Primitive y)
        {
            var control = GraphicsWindow.Find(shapeName);
            if (control is Shape shape)
            {
                shape.Place(x.Number, y.Number, shape.W, shape.H);
            }
            else if (control != null)
            {
                control.Location = new Point((int)x.Number, (int)y.Number);
            }
        }

        public static Primitive GetLeft(Primitive shapeName)
        {
            var control = GraphicsWindow.Find(shapeName);
            return control is Shape shape ? shape.L : control?.Left ?? 0;
        }

        public static Primitive GetTop(Primitive shapeName)
        {
            var control = GraphicsWindow.Find(shapeName);
            return control is Shape shape ? shape.T : control?.Top ?? 0;
        }

        public static void Remove(Primitive shapeName)
        {
            var control = GraphicsWindow.Find(shapeName);
            if (control != null)
            {
                GraphicsWindow.items.Remove(control.Name);
                control.Hide();
                control.Dispose();
            }
        }

        public static void HideShape(Primitive shapeName) => Visible(shapeName, false);

        public static void ShowShape(Primitive shapeName) => Visible(shapeName, true);

        public static void SetOpacity(Primitive shapeName, Primitive level)
        {
            if (GraphicsWindow.Find(shapeName) is Shape shape)
            {
                shape.Opacity = (int)System.Math.Min(System.Math.Max(level.Number, 0), 100);
                shape.Invalidate();
            }
        }

        public static void Rotate(Primitive shapeName, Primitive angle)
        {
            if (GraphicsWindow.Find(shapeName) is Shape shape)
            {
                shape.Angle = (float)angle.Number;
                shape.Place(shape.L, shape.T, shape.W, shape.H);
            }
        }

        public static void SetText(Primitive shapeName, Primitive text)
        {
            var control = GraphicsWindow.Find(shapeName);
            if (control != null)
            {
                control.Text = text.ToString();
            }
        }

        private static void Visible(Primitive shapeName, bool visible)
        {
            var control = GraphicsWindow.Find(shapeName);
            if (control != null)
            {
                control.Visible = visible;
            }
        }

        private static Primitive Add(string kind, Primitive width, Primitive height, params PointF[] corners)
        {
            _ = GraphicsWindow.Form;
            return GraphicsWindow.Add(kind, new Shape(kind, width.Number, height.Number, corners));
        }
    }

    /// <summary>A shape: a control drawn with its outline, taking the pen, brush and font in force when added.</summary>
    internal sealed class Shape : Control
    {
        private readonly string kind;
        private readonly PointF[] corners;
        private readonly Color brush = GraphicsWindow.Brush, pen = GraphicsWindow.PenColour;
        private readonly float penWidth = GraphicsWindow.PenSize;
        private GraphicsPath outline;
        internal double L, T, W, H;
        internal float Angle;
        internal int Opacity = 100;
        internal Image Image;

        /// <summary>Corners (of a line or triangle) are in window coordinates; the shape is kept as their box
        /// and each corner's place in it, so that the box can be moved and resized.</summary>
        internal Shape(string kind, double width, double height, params PointF[] corners)
        {
            this.kind = kind;
            if (corners.Length > 0)
            {
                float left = corners.Min(p => p.X), top = corners.Min(p => p.Y);
                width = corners.Max(p => p.X) - left;
                height = corners.Max(p => p.Y) - top;
                corners = corners.Select(p => new PointF(Share(p.X - left, width), Share(p.Y - top, height))).ToArray();
                L = left;
                T = top;
            }
            this.corners = corners;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
            Font = GraphicsWindow.Font;
            Place(L, T, width, height);
        }

        internal void Place(double left, double top, double width, double height)
        {
            L = left;
            T = top;
            W = width;
            H = height;
            var path = new GraphicsPath();
            var points = corners.Select(p => new PointF(p.X * (float)W, p.Y * (float)H)).ToArray();
            if (kind == "Ellipse")
            {
                path.AddEllipse(0, 0, (float)W, (float)H);
            }
            else if (kind == "Line")
            {
                path.AddPolygon(Thick(points[0], points[1], penWidth / 2));
            }
            else if (kind == "Triangle")
            {
                path.AddPolygon(points);
            }
            else if (kind == "Text")
            {
                path.AddString(Text, Font.FontFamily, (int)Font.Style, Font.Size, new PointF(0, 0), StringFormat.GenericTypographic);
            }
            else
            {
                path.AddRectangle(new RectangleF(0, 0, (float)W, (float)H));
            }
            var turn = new Matrix();
            turn.RotateAt(Angle, new PointF((float)W / 2, (float)H / 2));
            path.Transform(turn);
            var box = path.GetBounds();
            turn = new Matrix();
            turn.Translate(-box.X, -box.Y);
            path.Transform(turn);
            outline = path;
            var before = Bounds;
            // Place and size are cut to whole pixels, so a shape moved by 0.5 each step stays put
            // on every other step. Small Basic places shapes at fractional positions.
            Bounds = new Rectangle((int)(L + box.X), (int)(T + box.Y), (int)System.Math.Ceiling(box.Width), (int)System.Math.Ceiling(box.Height));
            Parent?.Invalidate(Rectangle.Union(before, Bounds), true);
        }

        protected override void OnTextChanged(System.EventArgs e) => Place(L, T, W, H);

        protected override void OnVisibleChanged(System.EventArgs e) => Parent?.Invalidate(Bounds, true);

        /// <summary>Around its outline a shape shows what lies beneath: the window, then the shapes below it.</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            var below = Parent.Controls.OfType<Shape>().Where(shape => shape.Visible && Parent.Controls.GetChildIndex(shape) > Parent.Controls.GetChildIndex(this));
            foreach (var shape in below.Reverse().Where(shape => shape.Bounds.IntersectsWith(Bounds)))
            {
                var state = e.Graphics.Save();
                e.Graphics.TranslateTransform(shape.Left - Left, shape.Top - Top);
                shape.Draw(e.Graphics);
                e.Graphics.Restore(state);
            }
        }

        protected override void OnPaint(PaintEventArgs e) => Draw(e.Graphics);

        private void Draw(Graphics g)
        {
            var alpha = Opacity * 255 / 100;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (Image != null)
            {
                var fade = new ImageAttributes();
                fade.SetColorMatrix(new ColorMatrix { Matrix33 = Opacity / 100f });
                // The picture is stretched over the box of the turned outline but is not itself
                // turned. So Rotate on an image shape only changes its size and place here,
                // whereas Small Basic shows the picture turned.
                g.DrawImage(Image, Rectangle.Round(outline.GetBounds()), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, fade);
                return;
            }
            g.FillPath(new SolidBrush(Color.FromArgb(alpha, kind == "Line" ? pen : brush)), outline);
            if (kind != "Line" && kind != "Text")
            {
                // Clipped to the outline, the doubled stroke leaves the pen's width inside the shape.
                var state = g.Save();
                g.SetClip(outline, CombineMode.Intersect);
                g.DrawPath(new Pen(Color.FromArgb(alpha, pen), penWidth * 2), outline);
                g.Restore(state);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) => GraphicsWindow.form.Down(Shift(e));

        protected override void OnMouseUp(MouseEventArgs e) => GraphicsWindow.form.Up(Shift(e));

        protected override void OnMouseMove(MouseEventArgs e) => GraphicsWindow.form.Moved(Shift(e));

        private MouseEventArgs Shift(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta);

        private static float Share(float part, double whole) => whole > 0 ? (float)(part / whole) : 0;

        /// <summary>The four corners of a line drawn with the given half width.</summary>
        private static PointF[] Thick(PointF from, PointF to, float half)
        {
            var length = (float)System.Math.Max(System.Math.Sqrt((to.X - from.X) * (to.X - from.X) + (to.Y - from.Y) * (to.Y - from.Y)), 0.001);
            float nx = -(to.Y - from.Y) / length * half, ny = (to.X - from.X) / length * half;
            return new[] { new PointF(from.X + nx, from.Y + ny), new PointF(to.X + nx, to.Y + ny), new PointF(to.X - nx, to.Y - ny), new PointF(from.X - nx, from.Y - ny) };
        }
    }
}

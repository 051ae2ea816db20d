// Part of the stand-in for the Small Basic library (see Primitive.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>The window, created on first use; a new one starts with no shapes, names or handlers.</summary>
    public static class GraphicsWindow
    {
        internal static Window form;
        internal static Dictionary<string, Control> items;
        internal static Dictionary<string, int> counts;
        /// <summary>
        /// Every Draw and Fill call stays in this list for the life of the window and is repainted
        /// each time. Small Basic's GraphicsWindow.Clear, which would empty it, has no counterpart
        /// here, and neither have DrawText, FillEllipse, SetPixel and the other painting calls.
        /// </summary>
        internal static List<Action<Graphics>> drawings;
        internal static SmallBasicCallback mouseDown, mouseMove, keyDown, buttonClicked;
        internal static int mouseX, mouseY;
        internal static bool leftDown;
        internal static string lastKey, lastClickedButton;
        private static string brush, pen, background, fontName;
        private static double penWidth, fontSize;
        private static bool fontBold, fontItalic;

        internal static Window Form
        {
            get
            {
                // Small Basic ends the program when its graphics window is closed. Here a closed
                // window is instead replaced by a fresh one, with every setting back at its
                // default, the next time anything of the window is used.
                if (form == null || form.IsDisposed)
                {
                    items = new Dictionary<string, Control>(StringComparer.OrdinalIgnoreCase);
                    counts = new Dictionary<string, int>();
                    drawings = new List<Action<Graphics>>();
                    mouseDown = mouseMove = keyDown = buttonClicked = null;
                    lastKey = lastClickedButton = "";
                    brush = "SlateBlue";
                    pen = "Black";
                    background = "White";
                    penWidth = 2;
                    fontName = "Tahoma";
                    fontSize = 12;
                    fontBold = fontItalic = false;
                    form = new Window();
                    form.Show();
                }
                return form;
            }
        }

        public static Primitive Title { get { return Form.Text; } set { Form.Text = value.ToString(); } }
        public static Primitive Left { get { return Form.Left; } set { Form.Left = (int)value.Number; } }
        public static Primitive Top { get { return Form.Top; } set { Form.Top = (int)value.Number; } }
        public static Primitive Width { get { return Form.ClientSize.Width; } set { Form.ClientSize = new Size((int)value.Number, form.ClientSize.Height); } }
        public static Primitive Height { get { return Form.ClientSize.Height; } set { Form.ClientSize = new Size(form.ClientSize.Width, (int)value.Number); } }
        public static Primitive BrushColor { get { return Setting(brush); } set { SetColor(ref brush, value); } }
        public static Primitive PenColor { get { return Setting(pen); } set { SetColor(ref pen, value); } }
        public static Primitive PenWidth { get { return Setting(penWidth); } set { _ = Form; penWidth = value.Number; } }
        public static Primitive FontName { get { return Setting(fontName); } set { _ = Form; fontName = value.ToString(); } }
        public static Primitive FontSize { get { return Setting(fontSize); } set { _ = Form; fontSize = value.Number; } }
        public static Primitive FontBold { get { return Setting(fontBold); } set { _ = Form; fontBold = value; } }
        public static Primitive FontItalic { get { return Setting(fontItalic); } set { _ = Form; fontItalic = value; } }
        public static Primitive MouseX => mouseX;
        public static Primitive MouseY => mouseY;
        public static Primitive LastKey => lastKey;

        public static Primitive BackgroundColor
        {
            get { return Setting(background); }
            set
            {
                if (SetColor(ref background, value))
                {
                    form.BackColor = ToColor(background);
                }
            }
        }

        // Each event holds one handler: adding a sub replaces the one before, as assigning does in Small Basic.
        public static event SmallBasicCallback MouseDown { add { _ = Form; mouseDown = value; } remove { mouseDown = null; } }
        public static event SmallBasicCallback MouseMove { add { _ = Form; mouseMove = value; } remove { mouseMove = null; } }
        public static event SmallBasicCallback KeyDown { add { _ = Form; keyDown = value; } remove { keyDown = null; } }

        public static void Show() => Form.Show();

        public static void ShowMessage(Primitive text, Primitive title) => MessageBox.Show(Form, text.ToString(), title.ToString());

        // Draw* and Fill* paint on the window beneath the shapes: outlines with the pen, fills with the brush.
        public static void DrawEllipse(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw((g, b, p) => g.DrawEllipse(p, x.Single, y.Single, width.Single, height.Single));

        public static void DrawRectangle(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw((g, b, p) => g.DrawRectangle(p, x.Single, y.Single, width.Single, height.Single));

        public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw((g, b, p) => g.FillRectangle(new SolidBrush(b), x.Single, y.Single, width.Single, height.Single));

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2) =>
            Draw((g, b, p) => g.DrawLine(p, x1.Single, y1.Single, x2.Single, y2.Single));

        public static void DrawTriangle(Primitive x1, Primitive y1, Primitive x2, Primitive y2, Primitive x3, Primitive y3) =>
            Draw((g, b, p) => g.DrawPolygon(p, new[] { Point(x1, y1), Point(x2, y2), Point(x3, y3) }));

        internal static PointF Point(Primitive x, Primitive y) => new PointF(x.Single, y.Single);

        internal static Color ToColor(string name)
        {
            try
            {
                return ColorTranslator.FromHtml(name);
            }
            catch (Exception)
            {
                return Color.Empty;
            }
        }

        internal static Color Brush => ToColor(brush);
        internal static Color PenColour => ToColor(pen);
        internal static float PenSize => (float)penWidth;

        internal static Font Font =>
            new Font(fontName, (float)System.Math.Max(fontSize, 1), (fontBold ? FontStyle.Bold : 0) | (fontItalic ? FontStyle.Italic : 0), GraphicsUnit.Pixel);

        /// <summary>Gives a new shape or control its name, the next of its kind, and puts it above the others.</summary>
        internal static string Add(string kind, Control control)
        {
            counts.TryGetValue(kind, out var count);
            counts[kind] = ++count;
            control.Name = kind + count;
            control.Font = Font;
            items[control.Name] = control;
            form.Controls.Add(control);
            control.BringToFront();
            return control.Name;
        }

        internal static Control Find(Primitive name)
        {
            Control control = null;
            return form != null && items.TryGetValue(name.ToString(), out control) && !control.IsDisposed ? control : null;
        }

        private static Primitive Setting(Primitive value)
        {
            // Reading or setting anything of the window opens it.
            _ = Form;
            return value;
        }

        private static bool SetColor(ref string setting, Primitive value)
        {
            Setting(value);
            if (ToColor(value.ToString()).IsEmpty)
            {
                return false;
            }
            setting = value.ToString();
            return true;
        }

        /// <summary>Paints with the brush colour, pen colour and pen width in force now.</summary>
        private static void Draw(Action<Graphics, Color, Pen> paint)
        {
            _ = Form;
            var colour = Brush;
            var stroke = new Pen(PenColour, PenSize);
            drawings.Add(g => paint(g, colour, stroke));
            form.Invalidate();
        }
    }

    internal sealed class Window : Form
    {
        internal Window()
        {
            DoubleBuffered = true;
            KeyPreview = true;
            BackColor = Color.White;
            ClientSize = new Size(560, 480);
            StartPosition = FormStartPosition.Manual;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (var drawing in GraphicsWindow.drawings)
            {
                drawing(e.Graphics);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            GraphicsWindow.leftDown |= e.Button == MouseButtons.Left;
            Pointer(e, GraphicsWindow.mouseDown);
        }

        protected override void OnMouseUp(MouseEventArgs e) => GraphicsWindow.leftDown &= e.Button != MouseButtons.Left;

        protected override void OnMouseMove(MouseEventArgs e) => Pointer(e, GraphicsWindow.mouseMove);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            GraphicsWindow.lastKey = e.KeyCode.ToString();
            GraphicsWindow.keyDown?.Invoke();
        }

        private static void Pointer(MouseEventArgs e, SmallBasicCallback handler)
        {
            GraphicsWindow.mouseX = e.X;
            GraphicsWindow.mouseY = e.Y;
            handler?.Invoke();
        }

        // A shape passes the mouse on to the window, in window coordinates.
        internal void Down(MouseEventArgs e) => OnMouseDown(e);
        internal void Up(MouseEventArgs e) => OnMouseUp(e);
        internal void Moved(MouseEventArgs e) => OnMouseMove(e);
    }
}

// Part of the stand-in for the Small Basic library (see Primitive.cs).
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// Small Basic's Controls can also read and set text and captions (GetTextBoxText,
    /// SetButtonCaption) and move, hide or remove controls; this stub only adds buttons and text
    /// boxes and sizes them.
    /// </summary>
    public static class Controls
    {
        public static Primitive LastClickedButton => GraphicsWindow.lastClickedButton;

        public static event SmallBasicCallback ButtonClicked { add { _ = GraphicsWindow.Form; GraphicsWindow.buttonClicked = value; } remove { GraphicsWindow.buttonClicked = null; } }

        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            var button = new Button { Text = caption.ToString(), AutoSize = true, BackColor = SystemColors.Control };
            button.Click += (sender, e) =>
            {
                GraphicsWindow.lastClickedButton = button.Name;
                GraphicsWindow.buttonClicked?.Invoke();
            };
            return Add("Button", button, left, top);
        }

        public static Primitive AddTextBox(Primitive left, Primitive top) => Add("TextBox", new TextBox(), left, top);

        public static Primitive AddMultiLineTextBox(Primitive left, Primitive top) =>
            Add("TextBox", new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Height = 80 }, left, top);

        /// <summary>Sizes a control, or the box of a shape.</summary>
        public static void SetSize(Primitive controlName, Primitive width, Primitive height)
        {
            var control = GraphicsWindow.Find(controlName);
            if (control is Shape shape)
            {
                shape.Place(shape.L, shape.T, width.Number, height.Number);
            }
            else if (control != null)
            {
                control.AutoSize = false;
                control.Size = new Size((int)width.Number, (int)height.Number);
            }
        }

        private static Primitive Add(string kind, Control control, Primitive left, Primitive top)
        {
            _ = GraphicsWindow.Form;
            control.Location = new Point((int)left.Number, (int)top.Number);
            control.ForeColor = GraphicsWindow.Brush;
            return GraphicsWindow.Add(kind, control);
        }
    }
}

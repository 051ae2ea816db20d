using System.Drawing;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace GUIDesigner
{
    public static class GUITools
    {
        /// <summary>Asks for one line of text; gives "" when the dialog is closed.</summary>
        public static Primitive AskForTextLine(Primitive prompt)
        {
            using (var dialog = new Form { Text = "GUI Designer", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(300, 95), MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen })
            {
                var line = new TextBox { Location = new Point(10, 32), Width = 280 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(215, 62) };
                dialog.Controls.AddRange(new Control[] { new Label { Text = prompt.ToString(), Location = new Point(10, 10), AutoSize = true }, line, ok });
                dialog.AcceptButton = ok;
                return dialog.ShowDialog() == DialogResult.OK ? line.Text : "";
            }
        }
    }
}

namespace GUITools
{
    public static class GUIDialogs
    {
        /// <summary>Asks for a colour; gives it as "#RRGGBB", or "" when cancelled.</summary>
        public static Primitive Colour()
        {
            using (var dialog = new ColorDialog { FullOpen = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? ColorTranslator.ToHtml(Color.FromArgb(dialog.Color.ToArgb())) : "";
            }
        }

        /// <summary>Asks for a font; gives 1 its name, 2 its size, 3 bold and 4 italic.</summary>
        public static Primitive Font()
        {
            Primitive font = "";
            using (var dialog = new FontDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    font[1] = dialog.Font.Name;
                    font[2] = dialog.Font.Size;
                    font[3] = dialog.Font.Bold;
                    font[4] = dialog.Font.Italic;
                }
            }
            return font;
        }
    }
}

namespace GUISaveFileDialog
{
    public static class GUIDialogs
    {
        /// <summary>Asks where to save a file of the given extension; gives the path, or "" when cancelled.</summary>
        public static Primitive SaveSb(Primitive extension, Primitive name)
        {
            using (var dialog = new SaveFileDialog { Filter = $"{extension} files (*.{extension})|*.{extension}", DefaultExt = extension.ToString(), FileName = name.ToString() })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }
}

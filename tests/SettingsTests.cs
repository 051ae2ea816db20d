/*
 * Tests the toolbar settings: brush colour (6), pen colour (7), pen width (8), font (13), title
 * (15), window size (16) and background colour (17). Each test sets up the dialog answers before
 * clicking the tool, then checks the effect on later shapes or on the window and the
 * GraphicsWindow lines added to Source.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Designer;

public class SettingsTests
{
    [Fact]
    public void BrushPenAndPenWidthGoToShapesAddedAfterThem()
    {
        Run(() =>
        {
            Answer(Colour(255, 0, 0));
            Tool(6);
            Answer(Colour(0, 0, 255));
            Tool(7);
            Answer(Type("6"));
            Tool(8);
            Drag(2, 100, 200, 160, 240);
            // The rectangle is drawn to its own bitmap: its middle shows the brush, and a point 4
            // pixels in from its left edge falls within the 6 pixel pen.
            var picture = new Bitmap(60, 40);
            Item("Rectangle2").DrawToBitmap(picture, new Rectangle(0, 0, 60, 40));
            Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(30, 20).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(4, 20).ToArgb());
            Assert.Equal(Color.FromArgb(0xB1, 0xCA, 0xCA).ToArgb(), Canvas().GetPixel(62, 22).ToArgb());
            Assert.Contains("GraphicsWindow.BrushColor = \"#FF0000\"\nGraphicsWindow.PenColor = \"#0000FF\"\nGraphicsWindow.PenWidth = 6\n", Source);
        });
    }

    [Fact]
    public void FontWritesItsFourLinesAndGoesToTextAddedAfterIt()
    {
        Run(() =>
        {
            // Fill types into the field beside or below each label, then the dialog's accept
            // button closes it.
            Answer(dialog =>
            {
                Fill(dialog, "Font:", "DejaVu Serif");
                Fill(dialog, "Size:", "20");
                Fill(dialog, "Font Style:", "Bold");
                dialog.AcceptButton.PerformClick();
            });
            Tool(13);
            Answer(Type("Hi"));
            Tool(12);
            // The chosen font reaches text added after it, measured in pixels.
            Assert.Equal(new Font("DejaVu Serif", 20, FontStyle.Bold, GraphicsUnit.Pixel), Item("Text1").Font);
            Assert.EndsWith("GraphicsWindow.FontName = \"DejaVu Serif\"\nGraphicsWindow.FontSize = 20\nGraphicsWindow.FontBold = \"True\"\nGraphicsWindow.FontItalic = \"False\"\nText1 = Shapes.AddText(\"Hi\")\n", Source);
        });
    }

    [Fact]
    public void WindowTitleColourAndSizeApplyAtOnceAndThePanelStillShows()
    {
        Run(() =>
        {
            Answer(Type("My Design"));
            Tool(15);
            Answer(Colour(0, 128, 0));
            Tool(17);
            // Width is asked first and height second, yet the height line is written before the
            // width line.
            Answer(Type("900"), Type("500"));
            Tool(16);
            Assert.Equal("My Design", Window.Text);
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), Window.BackColor.ToArgb());
            Assert.Equal(new Size(900, 500), Window.ClientSize);
            Assert.EndsWith("GraphicsWindow.Title = \"My Design\"\nGraphicsWindow.BackgroundColor = \"#008000\"\nGraphicsWindow.Height = 500\nGraphicsWindow.Width = 900\n", Source);
            // The panel still opens and shows after the window is resized.
            Tool(5);
            Assert.True(Item("Rectangle1").Visible);
        });
    }

    /// <summary>Answers the colour dialog by typing red, green and blue.</summary>
    private static Action<Form> Colour(int red, int green, int blue) => dialog =>
    {
        Fill(dialog, "Red:", red.ToString());
        Fill(dialog, "Green:", green.ToString());
        Fill(dialog, "Blue:", blue.ToString());
        Press("OK")(dialog);
    };
}

/*
 * Tests how each drawing tool places its item and what line it adds to Source: ellipse and
 * rectangle (1, 2), triangle (3), line (4), pencil (18), button (9), text boxes (10, 11), text
 * (12) and an image loaded with F10. Where a tool asks for sizes or words, Answer supplies them in
 * the order the dialogs open; placement then follows pointer moves and the fixing click.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;
using static Designer;

public class ShapeTests
{
    [Theory]
    [InlineData(1, "Ellipse1", "ell[1] = Shapes.AddEllipse(60,40)\nShapes.Move(ell[1],100,200)\n")]
    [InlineData(2, "Rectangle2", "rect[1] = Shapes.AddRectangle(60,40)\nShapes.Move(rect[1],100,200)\n")]
    public void EllipseAndRectangleTakeTheSizeThePointerGives(int tool, string name, string lines)
    {
        Run(() =>
        {
            Drag(tool, 100, 200, 160, 240);
            // A drag from (100,200) to (160,240) gives 60 by 40 placed at the first click.
            Assert.Equal(new Rectangle(100, 200, 60, 40), Item(name).Bounds);
            Assert.EndsWith(lines, Source);
        });
    }

    [Fact]
    public void TriangleTakesThreeClicksWithMarkersAtTheFirstTwo()
    {
        Run(() =>
        {
            Tool(3);
            ClickAt(100, 100);
            ClickAt(200, 100);
            // Each of the first two clicks leaves a small ellipse marker, Ellipse1 then Ellipse2,
            // and both are removed once the third click adds the triangle.
            Assert.Equal(new Point(200, 100), Item("Ellipse2").Location);
            ClickAt(150, 180);
            Assert.Null(Item("Ellipse1"));
            Assert.Null(Item("Ellipse2"));
            // The bounds span the three points: x from 100 to 200, y from 100 to 180.
            Assert.Equal(new Rectangle(100, 100, 100, 80), Item("Triangle1").Bounds);
            Assert.EndsWith("tri[1] = Shapes.AddTriangle(100,100,200,100,150,180)\n", Source);
        });
    }

    [Fact]
    public void LineTakesTwoClicks()
    {
        Run(() =>
        {
            Tool(4);
            ClickAt(100, 100);
            ClickAt(300, 150);
            // The marker left by the first click is gone once the line is added.
            Assert.Null(Item("Ellipse1"));
            Assert.Equal("100", Shapes.GetLeft("Line1").ToString());
            Assert.EndsWith("line[1] = Shapes.AddLine(100,100,300,150)\n", Source);
        });
    }

    [Fact]
    public void PencilDrawsWhileTheLeftButtonIsDownUntilToggledOff()
    {
        Run(() =>
        {
            // Button 18 toggles the pencil; each move with the left button down adds a line from
            // the last point, so two moves give two segments.
            Tool(18);
            MouseDown(10, 100);
            MouseMove(20, 110);
            MouseMove(30, 120);
            MouseUp(30, 120);
            // Moves after the button is up, or after the pencil is off, add nothing, so no Line3
            // appears.
            MouseMove(40, 130);
            Tool(18);
            MouseDown(50, 150);
            MouseMove(60, 160);
            Assert.EndsWith("\"teal\"\nShapes.AddLine(10,100,20,110)\nShapes.AddLine(20,110,30,120)\n", Source);
            Assert.Null(Item("Line3"));
        });
    }

    [Fact]
    public void ButtonAsksItsSizeAndTitleAndFollowsThePointerUntilClicked()
    {
        Run(() =>
        {
            Answer(Type("100"), Type("40"), Type("Go"));
            Tool(9);
            MouseMove(300, 200);
            // The button sits 110 pixels left of and 50 above the pointer: (300,200) gives
            // (190,150), the click at (320,210) fixes it at (210,160), and later moves leave it
            // there.
            Assert.Equal(new Rectangle(190, 150, 100, 40), Item("Button22").Bounds);
            ClickAt(320, 210);
            MouseMove(400, 400);
            Assert.Equal(new Rectangle(210, 160, 100, 40), Item("Button22").Bounds);
            Assert.Equal("Go", Item("Button22").Text);
            Assert.EndsWith("button[1] = Controls.AddButton(\"Go\",210,160)\nControls.SetSize(button[1],100,40)\n", Source);
        });
    }

    [Theory]
    [InlineData(10, "AddTextBox", false)]
    [InlineData(11, "AddMultiLineTextBox", true)]
    public void TextBoxesAskTheirSizeAndArePlacedByAClick(int tool, string method, bool multiline)
    {
        Run(() =>
        {
            Answer(Type("120"), Type("30"));
            Tool(tool);
            ClickAt(300, 200);
            var box = (TextBox)Item("TextBox1");
            // The click at (300,200) places the box 130 left of and 40 above it, at (170,160).
            Assert.Equal(new Point(170, 160), box.Location);
            Assert.Equal(120, box.Width);
            Assert.Equal(multiline, box.Multiline);
            Assert.EndsWith($"tb[1] = Controls.{method}(170,160)\nControls.SetSize(tb[1],120,30)\n", Source);
        });
    }

    [Fact]
    public void TextAsksItsWordsAndIsPlacedByAClick()
    {
        Run(() =>
        {
            Answer(Type("Hello"));
            Tool(12);
            MouseMove(200, 300);
            // Before the click the text's top follows the pointer; the click then fixes it at the
            // clicked point.
            Assert.Equal("300", Shapes.GetTop("Text1").ToString());
            ClickAt(250, 320);
            Assert.EndsWith("Text1 = Shapes.AddText(\"Hello\")\nShapes.Move(Text1,250,320)\n", Source);
        });
    }

    [Fact]
    public void ImageFromF10IsPlacedAndSizedByTwoClicks()
    {
        var file = Path.Combine(Path.GetTempPath(), "designer-test.png");
        // An 8 by 8 PNG in the temp folder is the file typed into the F10 dialog.
        new Bitmap(8, 8).Save(file, ImageFormat.Png);
        Run(() =>
        {
            Answer(Type(file));
            Key(Keys.F10);
            ClickAt(50, 100);
            MouseMove(150, 180);
            ClickAt(150, 180);
            // The first click sets one corner and the second the far corner: (50,100) to (150,180)
            // gives 100 by 80, written as SetSize before Move.
            Assert.Equal(new Rectangle(50, 100, 100, 80), Item("Image1").Bounds);
            Assert.EndsWith($"image[1] = Shapes.AddImage(ImageList.LoadImage(\"{file}\"))\nControls.SetSize(image[1],100,80)\nShapes.Move(image[1],50,100)\n", Source);
        });
    }
}

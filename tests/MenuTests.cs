/*
 * Tests the item menu behind toolbar button 14, which reads its answers from the text window.
 * Run's second argument supplies those lines, an item number then an action for each pass, and its
 * return value holds what the menu printed. Each test draws items, opens the menu and checks the
 * item and the line appended to Source.
 */
using System.Drawing;
using Xunit;
using static Designer;

public class MenuTests
{
    [Fact]
    public void MenuListsTheItemsAndActsOnTheChosenOne()
    {
        var shown = Run(() =>
        {
            Drag(1, 100, 200, 160, 240);
            Drag(2, 300, 200, 340, 260);
            Tool(14);
            Assert.False(Item("Ellipse1").Visible);
            Assert.EndsWith("Shapes.HideShape(ell[1])\n", Source);
        }, "1\nhide\n");
        Assert.Contains("1..Ellipse1\n2..Rectangle2\nSelect An item(in number)\n", shown);
    }

    [Fact]
    public void EachActionChangesTheShapeAndWritesItsLine()
    {
        Run(() =>
        {
            Drag(1, 100, 200, 160, 240);
            Tool(14);
            Assert.EndsWith("Shapes.SetOpacity(ell[1],50)\n", Source);
            Tool(14);
            // Rotating by 90 turns the 60 by 40 ellipse into 40 by 60.
            Assert.Equal(new Size(40, 60), Item("Ellipse1").Size);
            Assert.EndsWith("Shapes.Rotate(ell[1],90)\n", Source);
            Tool(14);
            Tool(14);
            Assert.True(Item("Ellipse1").Visible);
            Assert.EndsWith("Shapes.HideShape(ell[1])\nShapes.ShowShape(ell[1])\n", Source);
            Tool(14);
            Assert.Null(Item("Ellipse1"));
            Assert.EndsWith("Shapes.Remove(ell[1])\n", Source);
            Answer(Type("Hi"));
            Tool(12);
            ClickAt(50, 300);
            // After the remove the text is still answered as item 2, so the removed ellipse keeps
            // its number in the list.
            Tool(14);
            Assert.Equal("Bye", Item("Text1").Text);
            Assert.EndsWith("Shapes.SetText(Text1,\"Bye\")\n", Source);
        }, "1\nsetopacity\n50\n1\nrotate\n90\n1\nhide\n1\nshow\n1\nremove\n2\nsettext\nBye\n");
    }

    [Fact]
    public void MoveAndSetSizeFollowTheNextMouseMovesAndClick()
    {
        Run(() =>
        {
            Drag(1, 100, 200, 160, 240);
            Tool(14);
            // Choosing move makes the next pointer move carry the ellipse's top left corner to the
            // pointer; the click that follows writes the Move line.
            MouseMove(400, 300);
            Assert.Equal(new Point(400, 300), Item("Ellipse1").Location);
            ClickAt(400, 300);
            Tool(14);
            MouseMove(480, 350);
            // With the ellipse now at (400,300), the pointer at (480,350) gives a size of 80 by
            // 50.
            Assert.Equal(new Size(80, 50), Item("Ellipse1").Size);
            ClickAt(480, 350);
            Assert.EndsWith("Shapes.Move(ell[1],400,300)\nControls.SetSize(ell[1],80,50)\n", Source);
        }, "1\nmove\n1\nsetsize\n");
    }

    [Fact]
    public void EachKindOfItemIsWrittenWithItsSourceVariable()
    {
        Run(() =>
        {
            // Five items in menu order: a rectangle, a triangle from three clicks, a line from
            // two, an 80 by 30 button titled Go and an 80 by 30 text box; each is hidden through
            // its own source array.
            Drag(2, 10, 100, 50, 140);
            Tool(3);
            ClickAt(100, 100);
            ClickAt(150, 100);
            ClickAt(120, 150);
            Tool(4);
            ClickAt(200, 100);
            ClickAt(250, 150);
            Answer(Type("80"), Type("30"), Type("Go"));
            Tool(9);
            ClickAt(400, 200);
            Answer(Type("80"), Type("30"));
            Tool(10);
            ClickAt(400, 300);
            for (var item = 1; item <= 5; item++)
            {
                Tool(14);
            }
            Assert.EndsWith("Shapes.HideShape(rect[1])\nShapes.HideShape(tri[1])\nShapes.HideShape(line[1])\nShapes.HideShape(button[1])\nShapes.HideShape(tb[1])\n", Source);
        }, "1\nhide\n2\nhide\n3\nhide\n4\nhide\n5\nhide\n");
    }

    /// <summary>
    /// An item number above the count gives Out of range and an unknown action gives Invalid
    /// answer; either way the list is printed again, and cancel ends the menu without changing
    /// Source.
    /// </summary>
    [Theory]
    [InlineData("2\n1\ncancel\n", "Out of range")]
    [InlineData("1\njump\n1\ncancel\n", "Invalid answer")]
    public void MenuAsksAgainAfterAWrongAnswerAndCancelWritesNothing(string answers, string complaint)
    {
        var shown = Run(() =>
        {
            Drag(1, 100, 200, 160, 240);
            var before = Source;
            Tool(14);
            Assert.Equal(before, Source);
        }, answers);
        Assert.Contains(complaint + "\n1..Ellipse1\n", shown);
    }
}

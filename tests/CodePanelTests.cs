/*
 * Checks the code panel that toolbar button 5 opens: where it sits, how its OK button hides it,
 * and how its other buttons save the generated source or write prog.sb and build prog.exe; it also
 * checks F7 with no update page. Each Answer is set up before the click that opens its dialog,
 * since it waits for the next modal form.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Designer;

public class CodePanelTests
{
    [Fact]
    public void ConvertToSbShowsThePanelAboveTheToolbarAndOkHidesIt()
    {
        Run(() =>
        {
            Tool(5);
            var panel = new[] { "Rectangle1", "Button19", "Button20", "Button21" }.Select(Item).ToList();
            Assert.All(panel, part => Assert.True(part.Visible));
            // The panel's backdrop fills the whole client area, and its lower child index puts it
            // in front of toolbar button 18.
            Assert.Equal(Window.ClientSize, Item("Rectangle1").Size);
            Assert.True(Window.Controls.GetChildIndex(Item("Rectangle1")) < Window.Controls.GetChildIndex(Item("Button18")));
            Click("Button19");
            Assert.All(panel, part => Assert.False(part.Visible));
        });
    }

    [Fact]
    public void SaveWritesTheSourceToTheChosenFileAndCancelWritesNothing()
    {
        var file = Path.Combine(Path.GetTempPath(), "designer-save.sb");
        // Deleting first keeps a file from an earlier run from passing the check after Cancel.
        File.Delete(file);
        Run(() =>
        {
            Drag(1, 100, 200, 160, 240);
            Tool(5);
            Answer(Press("Cancel"));
            Click("Button21");
            Assert.False(File.Exists(file));
            Answer(dialog =>
            {
                Fill(dialog, "File name:", file);
                dialog.AcceptButton.PerformClick();
            });
            Click("Button21");
            Assert.Equal(Source, File.ReadAllText(file));
        });
    }

    [Fact]
    public void RunWritesProgSbAndBuildsProgExeFromIt()
    {
        var folder = Microsoft.SmallBasic.Library.Program.Directory.ToString();
        File.Delete(Path.Combine(folder, "prog.exe"));
        // Process ids alive before the designer runs, so the process it starts can be told apart
        // afterwards and killed.
        var started = Process.GetProcesses().Select(process => process.Id).ToList();
        Run(() =>
        {
            Drag(1, 100, 200, 160, 240);
            Tool(5);
            Click("Button20");
        });
        Assert.Equal(Source, File.ReadAllText(Path.Combine(folder, "prog.sb")));
        Assert.True(File.Exists(Path.Combine(folder, "prog.exe")));
        var program = Process.GetProcesses().Where(process => !started.Contains(process.Id) && CommandLine(process).Contains("prog.exe")).ToList();
        Assert.NotEmpty(program);
        program.ForEach(process => process.Kill());
    }

    private static string CommandLine(Process process)
    {
        try
        {
            // Reads the command line from Linux procfs; a process that has exited or cannot be
            // read gives an empty string and so never matches.
            return File.ReadAllText($"/proc/{process.Id}/cmdline");
        }
        catch (IOException)
        {
            return "";
        }
    }

    [Fact]
    public void F7WithNoUpdatePageSaysTheVersionCouldNotBeCheckedAndKeepsRunning()
    {
        // Web requests go to a proxy on the local machine, so the version check that F7 starts
        // gets no update page.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
        string message = null;
        Run(() =>
        {
            Answer(dialog =>
            {
                // The message box keeps its text in the non-public msgbox_text field, read here by
                // reflection before OK closes it.
                message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog) as string;
                Press("OK")(dialog);
            });
            Key(Keys.F7);
            Assert.Equal("The version could not be checked", message);
            // Drawing an ellipse afterwards shows the designer still takes input after the failed
            // check.
            Drag(1, 100, 200, 160, 240);
            Assert.True(Item("Ellipse1").Visible);
        });
    }
}

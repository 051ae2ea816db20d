using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the designer as its Main does, and acts on it as a user would.</summary>
internal static class Designer
{
    internal static Form Window => Application.OpenForms.Cast<Form>().First(form => !form.Modal);

    internal static string Source => typeof(_SmallBasicProgram).GetField("sbcode", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null).ToString();

    /// <summary>Starts the designer, runs the steps once it waits for the user, then closes it; gives what
    /// the text window showed.</summary>
    internal static string Run(Action steps, string textWindowInput = "")
    {
        Exception failure = null;
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            Application.Idle -= idle;
            try
            {
                steps();
            }
            catch (Exception error)
            {
                failure = error;
            }
            Window.Close();
        };
        Application.Idle += idle;
        // As in a new process, the program's variables start empty.
        foreach (var field in typeof(_SmallBasicProgram).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
        {
            field.SetValue(null, default(Microsoft.SmallBasic.Library.Primitive));
        }
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetIn(new StringReader(textWindowInput));
        Console.SetOut(output);
        _SmallBasicProgram._Main();
        Console.SetOut(console);
        if (failure != null)
        {
            ExceptionDispatchInfo.Capture(failure).Throw();
        }
        return output.ToString();
    }

    internal static Control Item(string name) => Window.Controls[name];

    /// <summary>What the window paints beneath its shapes and controls.</summary>
    internal static System.Drawing.Bitmap Canvas()
    {
        var picture = new System.Drawing.Bitmap(Window.ClientSize.Width, Window.ClientSize.Height);
        using (var graphics = System.Drawing.Graphics.FromImage(picture))
        {
            graphics.Clear(Window.BackColor);
            typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Window, new object[] { new PaintEventArgs(graphics, Window.ClientRectangle) });
        }
        return picture;
    }

    /// <summary>Clicks a toolbar button by its number in the toolbar, 1 to 18.</summary>
    internal static void Tool(int number) => Click("Button" + number);

    internal static void Click(string buttonName) => ((Button)Item(buttonName)).PerformClick();

    internal static void MouseMove(int x, int y) => Mouse("OnMouseMove", MouseButtons.None, x, y);

    internal static void MouseDown(int x, int y) => Mouse("OnMouseDown", MouseButtons.Left, x, y);

    internal static void MouseUp(int x, int y) => Mouse("OnMouseUp", MouseButtons.Left, x, y);

    /// <summary>A click on the canvas: the pointer moves there, the button goes down and up.</summary>
    internal static void ClickAt(int x, int y)
    {
        MouseMove(x, y);
        MouseDown(x, y);
        MouseUp(x, y);
    }

    internal static void Key(Keys key) =>
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Window, new object[] { new KeyEventArgs(key) });

    /// <summary>Answers the dialogs that open next, one step each, as a user would.</summary>
    internal static void Answer(params Action<Form>[] steps)
    {
        var timer = new Timer { Interval = 20 };
        var next = 0;
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
            if (dialog != null)
            {
                timer.Enabled = ++next < steps.Length;
                FolderListed(dialog);
                steps[next - 1](dialog);
            }
        };
        timer.Start();
    }

    /// <summary>Waits while a file dialog lists its folder: Mono's lister throws if the dialog closes first.</summary>
    private static void FolderListed(Form dialog)
    {
        foreach (var view in dialog.Controls.Cast<Control>().Where(control => control.GetType().Name == "MWFFileView"))
        {
            var files = view.GetType().GetField("vfs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            (files.GetType().GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(files) as System.Threading.Thread)?.Join();
        }
    }

    /// <summary>Types a line into the dialog's text field and presses Enter.</summary>
    internal static Action<Form> Type(string text) => dialog =>
    {
        dialog.Controls.OfType<TextBox>().First().Text = text;
        dialog.AcceptButton.PerformClick();
    };

    /// <summary>Types into the field beside or below a label of the dialog.</summary>
    internal static void Fill(Form dialog, string label, string text)
    {
        var caption = dialog.Controls.OfType<Label>().First(l => l.Text == label);
        var field = dialog.Controls.Cast<Control>().Where(control => control is TextBox || control is ComboBox)
            .Where(box => Math.Abs(box.Top - caption.Top) < 5 && box.Left > caption.Left || Math.Abs(box.Left - caption.Left) < 5 && box.Top > caption.Top)
            .OrderBy(box => box.Left + box.Top).First();
        field.Focus();
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, new object[] { new KeyPressEventArgs(text[0]) });
        field.Text = text;
    }

    internal static Action<Form> Press(string button) => dialog => dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();

    /// <summary>Draws with a shape tool: a click, a move to size it, a click.</summary>
    internal static void Drag(int tool, int x, int y, int toX, int toY)
    {
        Tool(tool);
        ClickAt(x, y);
        MouseMove(toX, toY);
        ClickAt(toX, toY);
    }

    private static void Mouse(string what, MouseButtons button, int x, int y) =>
        typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Window, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
}

using System.Collections.Generic;
using Microsoft.SmallBasic.Library;
sealed partial class _SmallBasicProgram
{
  internal static void lala()
  {
    // A line is finished only on the second click. Resetting line to 0 makes the next click start
    // a new line, and setting active to "T" re-arms the move handlers.
    if (Primitive.ConvertToBoolean(line == ((Primitive)2)))
    {
      x2 = GraphicsWindow.MouseX;
      y2 = GraphicsWindow.MouseY;
      line = ((Primitive)0);
      active = ((Primitive)"T");
      // Each counter is increased before its text is written, so the generated arrays are indexed
      // from 1, as in line[1].
      nline += ((Primitive)1);
      shapeline = Shapes.AddLine(x1, y1, x2, y2);
      // app code
      sbcode = sbcode + ((Primitive)"line[") + nline + ((Primitive)"] = Shapes.AddLine(") + x1 + ((Primitive)",") + y1 + ((Primitive)",") + x2 + ((Primitive)",") + y2 + ((Primitive)")") + lf;
      shapec += ((Primitive)1);
      // The endpoints are cleared so the next line cannot reuse this line's start point.
      x1 = ((Primitive)0);
      x2 = ((Primitive)0);
      x3 = ((Primitive)0);
      y1 = ((Primitive)0);
      y2 = ((Primitive)0);
      y3 = ((Primitive)0);
      // The line shape is stored in shapen at slot shapec. shapec is increased first, so slots
      // start at 1 and match the rectangle and ellipse slots.
      shapen = Primitive.SetArrayValue(shapeline, shapen, shapec);
      Shapes.Remove(ttt);
    }
  }

  internal static void onmdte()
  {
    active = ((Primitive)"");
    // app code
    sbcode = sbcode + ((Primitive)"Shapes.Move(") + shape + ((Primitive)",") + GraphicsWindow.MouseX + ((Primitive)",") + GraphicsWindow.MouseY + ((Primitive)")") + lf;
  }

  internal static void onmmte()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      Shapes.Move(shape, GraphicsWindow.MouseX, GraphicsWindow.MouseY);
    }
  }

  internal static void onmdmltb()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      active = ((Primitive)"");
      ntb += ((Primitive)1);
      // app code
      sbcode = sbcode + ((Primitive)"tb[") + ntb + ((Primitive)"] = Controls.AddMultiLineTextBox(") + Shapes.GetLeft(shape) + ((Primitive)",") + Shapes.GetTop(shape) + ((Primitive)")") + lf;
      sbcode = sbcode + ((Primitive)"Controls.SetSize(tb[") + ntb + ((Primitive)"],") + width + ((Primitive)",") + height + ((Primitive)")") + lf;
    }
  }

  internal static void onmmmltb()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      // The control is kept up and to the left of the pointer by its size plus a 10-pixel gap.
      // With width 80 and MouseX 200, the left edge goes to 110.
      Shapes.Move(shape, GraphicsWindow.MouseX - (width + ((Primitive)10)), GraphicsWindow.MouseY - (height + ((Primitive)10)));
    }
  }

  internal static void onmdtb()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      active = ((Primitive)"");
      ntb += ((Primitive)1);
      // app code
      sbcode = sbcode + ((Primitive)"tb[") + ntb + ((Primitive)"] = Controls.AddTextBox(") + Shapes.GetLeft(shape) + ((Primitive)",") + Shapes.GetTop(shape) + ((Primitive)")") + lf;
      sbcode = sbcode + ((Primitive)"Controls.SetSize(tb[") + ntb + ((Primitive)"],") + width + ((Primitive)",") + height + ((Primitive)")") + lf;
    }
  }

  internal static void onmmtb()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      Shapes.Move(shape, GraphicsWindow.MouseX - (width + ((Primitive)10)), GraphicsWindow.MouseY - (height + ((Primitive)10)));
    }
  }

  internal static void onmdb()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      active = ((Primitive)"");
      nbutton += ((Primitive)1);
      // app code
      sbcode = sbcode + ((Primitive)"button[") + nbutton + ((Primitive)"] = Controls.AddButton(") + dd + caption + dd + ((Primitive)",") + Shapes.GetLeft(shape) + ((Primitive)",") + Shapes.GetTop(shape) + ((Primitive)")") + lf;
      sbcode = sbcode + ((Primitive)"Controls.SetSize(button[") + nbutton + ((Primitive)"],") + width + ((Primitive)",") + height + ((Primitive)")") + lf;
    }
  }

  internal static void onmmb()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      Shapes.Move(shape, GraphicsWindow.MouseX - (width + ((Primitive)10)), GraphicsWindow.MouseY - (height + ((Primitive)10)));
    }
  }

  internal static void onmmr()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      Shapes.Move(shape, GraphicsWindow.MouseX, GraphicsWindow.MouseY);
    }
  }

  internal static void onmdr()
  {
    if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
    {
      active = ((Primitive)"");
      // app code
      sbcode = sbcode + ((Primitive)"Shapes.Move(") + shape + ((Primitive)",") + GraphicsWindow.MouseX + ((Primitive)",") + GraphicsWindow.MouseY + ((Primitive)")") + lf;
    }
  }

  internal static void onmd1()
  {
    rectx = GraphicsWindow.MouseX;
    recty = GraphicsWindow.MouseY;
    // The shape starts at 0 by 0 and gets its real size from onmm1 during the drag.
    shape = Shapes.AddRectangle(((Primitive)0), ((Primitive)0));
    Shapes.Move(shape, rectx, recty);
    if (Primitive.ConvertToBoolean(func == ((Primitive)"rect")))
    {
      // active is set before the handlers are added, so the first mouse move already resizes the
      // new shape.
      active = ((Primitive)"T");
      GraphicsWindow.MouseMove += onmm1;
      GraphicsWindow.MouseDown += onmd2;
    }
  }

  internal static void onmm1()
  {
    if (Primitive.ConvertToBoolean(func == ((Primitive)"rect")))
    {
      if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
      {
        // The anchor stays at rectx, recty, and only the size follows the pointer. With Math.Abs,
        // dragging left from 100 to 60 still gives width 40, so the shape grows rightward from the
        // anchor.
        width = Math.Abs(GraphicsWindow.MouseX - rectx);
        height = Math.Abs(GraphicsWindow.MouseY - recty);
        Controls.SetSize(shape, width, height);
      }
    }
  }

  internal static void onmd2()
  {
    if (Primitive.ConvertToBoolean(func == ((Primitive)"rect")))
    {
      // Clearing active and then func makes the later resize and finish handlers do nothing until
      // a new tool is chosen.
      active = ((Primitive)"");
      nrect += ((Primitive)1);
      // app code
      sbcode = sbcode + ((Primitive)"rect[") + nrect + ((Primitive)"] = Shapes.AddRectangle(") + width + ((Primitive)",") + height + ((Primitive)")") + lf;
      sbcode = sbcode + ((Primitive)"Shapes.Move(rect[") + nrect + ((Primitive)"],") + rectx + ((Primitive)",") + recty + ((Primitive)")") + lf;
      shapec += ((Primitive)1);
      // The shape is recorded in shapen before shape is cleared, because clearing it would lose
      // the reference.
      shapen = Primitive.SetArrayValue(shape, shapen, shapec);
      ellx = ((Primitive)0);
      elly = ((Primitive)0);
      rectx = ((Primitive)0);
      recty = ((Primitive)0);
      height = ((Primitive)0);
      width = ((Primitive)0);
      func = ((Primitive)"");
      shape = ((Primitive)"");
    }
  }

  internal static void onmd3()
  {
    ellx = GraphicsWindow.MouseX;
    elly = GraphicsWindow.MouseY;
    shape = Shapes.AddEllipse(((Primitive)0), ((Primitive)0));
    Shapes.Move(shape, ellx, elly);
    if (Primitive.ConvertToBoolean(func == ((Primitive)"ell")))
    {
      active = ((Primitive)"T");
      GraphicsWindow.MouseMove += onmm2;
      GraphicsWindow.MouseDown += onmd4;
    }
  }

  internal static void onmm2()
  {
    if (Primitive.ConvertToBoolean(func == ((Primitive)"ell")))
    {
      if (Primitive.ConvertToBoolean(active == ((Primitive)"T")))
      {
        width = Math.Abs(GraphicsWindow.MouseX - ellx);
        height = Math.Abs(GraphicsWindow.MouseY - elly);
        Controls.SetSize(shape, width, height);
      }
    }
  }

  internal static void onmd4()
  {
    if (Primitive.ConvertToBoolean(func == ((Primitive)"ell")))
    {
      active = ((Primitive)"");
      nell += ((Primitive)1);
      // app code
      sbcode = sbcode + ((Primitive)"ell[") + nell + ((Primitive)"] = Shapes.AddEllipse(") + width + ((Primitive)",") + height + ((Primitive)")") + lf;
      sbcode = sbcode + ((Primitive)"Shapes.Move(ell[") + nell + ((Primitive)"],") + ellx + ((Primitive)",") + elly + ((Primitive)")") + lf;
      shapec += ((Primitive)1);
      shapen = Primitive.SetArrayValue(shape, shapen, shapec);
      ellx = ((Primitive)0);
      elly = ((Primitive)0);
      rectx = ((Primitive)0);
      recty = ((Primitive)0);
      height = ((Primitive)0);
      width = ((Primitive)0);
      func = ((Primitive)"");
      shape = ((Primitive)"");
    }
  }

  internal static void ss()
  {
    x1 = ((Primitive)0);
    x2 = ((Primitive)0);
    x3 = ((Primitive)0);
    y1 = ((Primitive)0);
    y2 = ((Primitive)0);
    y3 = ((Primitive)0);
    // The font size and brush are saved and later restored, so only the background and the three
    // buttons get the 30-point red style.
    backupfont = GraphicsWindow.FontSize;
    GraphicsWindow.FontSize = ((Primitive)30);
    backupbc = GraphicsWindow.BrushColor;
    GraphicsWindow.BrushColor = ((Primitive)"Red");
    // The full-window background is created before the buttons so that it sits beneath them.
    background = Shapes.AddRectangle(GraphicsWindow.Width, GraphicsWindow.Height);
    ok = Controls.AddButton(((Primitive)"OK"), ((Primitive)100), ((Primitive)0));
    run = Controls.AddButton(((Primitive)"Run"), ((Primitive)200), ((Primitive)0));
    save = Controls.AddButton(((Primitive)"Save"), ((Primitive)300), ((Primitive)0));
    Controls.SetSize(ok, ((Primitive)100), ((Primitive)100));
    Controls.SetSize(run, ((Primitive)100), ((Primitive)100));
    Controls.SetSize(save, ((Primitive)100), ((Primitive)100));
    GraphicsWindow.BrushColor = backupbc;
    GraphicsWindow.FontSize = backupfont;
    // All four elements start hidden and must be shown explicitly.
    Shapes.HideShape(background);
    Shapes.HideShape(save);
    Shapes.HideShape(ok);
    Shapes.HideShape(run);
    // These colors apply to everything drawn afterwards, including the user's shapes.
    GraphicsWindow.BrushColor = ((Primitive)"darkblue");
    GraphicsWindow.BackgroundColor = ((Primitive)"teal");
  }
}

/*
 * Mouse handlers for an interactive designer that places lines, rectangles, ellipses, text boxes
 * and buttons on the graphics window and appends matching Small Basic statements, separated by lf,
 * to sbcode. They share static state: active is "T" while a shape follows the mouse, func selects
 * which rectangle or ellipse handlers respond, and counters such as nrect, nell, ntb and nbutton
 * number the emitted array entries. Each placement runs a start step that sets active, then move
 * handlers that reposition or resize while active is "T", then a down handler that clears active
 * and writes code. Finished lines, rectangles and ellipses are also recorded in shapen at index
 * shapec.
 */
using Microsoft.SmallBasic.Library;
sealed partial class _SmallBasicProgram
{
  internal static void onmdline2()
  {
    // Acts only on the second point of a line; line is reset to 0 so the next click does not draw
    // again.
    if (line == 2)
    {
      x2 = GraphicsWindow.MouseX;
      y2 = GraphicsWindow.MouseY;
      line = 0;
      active = "T";
      nline += 1;
      shapeline = Shapes.AddLine(x1, y1, x2, y2);
      // The emitted statement uses the same x1, y1, x2, y2 as the drawn line, so the generated
      // program reproduces it; the coordinates are cleared afterwards.
      sbcode = sbcode + "line[" + nline + "] = Shapes.AddLine(" + x1 + "," + y1 + "," + x2 + "," + y2 + ")" + lf;
      shapec += 1;
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      shapen[shapec] = shapeline;
      // ttt is removed only after the real line has been added.
      Shapes.Remove(ttt);
    }
  }

  internal static void onmdte()
  {
    // Unlike onmdr, this clears active and writes code without first checking active.
    active = "";
    sbcode = sbcode + "Shapes.Move(" + shape + "," + GraphicsWindow.MouseX + "," + GraphicsWindow.MouseY + ")" + lf;
  }

  internal static void onmmte()
  {
    if (active == "T")
    {
      Shapes.Move(shape, GraphicsWindow.MouseX, GraphicsWindow.MouseY);
    }
  }

  internal static void onmdmltb()
  {
    if (active == "T")
    {
      active = "";
      ntb += 1;
      // Position comes from the shape's current left and top, which the move handler set, rather
      // than from the mouse.
      sbcode = sbcode + "tb[" + ntb + "] = Controls.AddMultiLineTextBox(" + Shapes.GetLeft(shape) + "," + Shapes.GetTop(shape) + ")" + lf;
      sbcode = sbcode + "Controls.SetSize(tb[" + ntb + "]," + width + "," + height + ")" + lf;
    }
  }

  internal static void onmmmltb()
  {
    if (active == "T")
    {
      // Keeps the preview up and to the left of the cursor with a 10-pixel gap: width 100, height
      // 30 and mouse at (300,200) move it to (190,160).
      Shapes.Move(shape, GraphicsWindow.MouseX - (width + 10), GraphicsWindow.MouseY - (height + 10));
    }
  }

  internal static void onmdtb()
  {
    if (active == "T")
    {
      active = "";
      ntb += 1;
      sbcode = sbcode + "tb[" + ntb + "] = Controls.AddTextBox(" + Shapes.GetLeft(shape) + "," + Shapes.GetTop(shape) + ")" + lf;
      sbcode = sbcode + "Controls.SetSize(tb[" + ntb + "]," + width + "," + height + ")" + lf;
    }
  }

  internal static void onmmtb()
  {
    if (active == "T")
    {
      Shapes.Move(shape, GraphicsWindow.MouseX - (width + 10), GraphicsWindow.MouseY - (height + 10));
    }
  }

  internal static void onmdb()
  {
    if (active == "T")
    {
      active = "";
      nbutton += 1;
      // The caption is wrapped in dd on both sides when written into the generated call.
      sbcode = sbcode + "button[" + nbutton + "] = Controls.AddButton(" + dd + caption + dd + "," + Shapes.GetLeft(shape) + "," + Shapes.GetTop(shape) + ")" + lf;
      sbcode = sbcode + "Controls.SetSize(button[" + nbutton + "]," + width + "," + height + ")" + lf;
    }
  }

  internal static void onmmb()
  {
    if (active == "T")
    {
      Shapes.Move(shape, GraphicsWindow.MouseX - (width + 10), GraphicsWindow.MouseY - (height + 10));
    }
  }

  internal static void onmmr()
  {
    if (active == "T")
    {
      Shapes.Move(shape, GraphicsWindow.MouseX, GraphicsWindow.MouseY);
    }
  }

  internal static void onmdr()
  {
    if (active == "T")
    {
      active = "";
      sbcode = sbcode + "Shapes.Move(" + shape + "," + GraphicsWindow.MouseX + "," + GraphicsWindow.MouseY + ")" + lf;
    }
  }

  internal static void onmd1()
  {
    rectx = GraphicsWindow.MouseX;
    recty = GraphicsWindow.MouseY;
    // The rectangle starts at size zero at the click point and is grown by onmm1.
    shape = Shapes.AddRectangle(0, 0);
    Shapes.Move(shape, rectx, recty);
    if (func == "rect")
    {
      active = "T";
      // Handlers are attached here, so a later mouse down reaches onmd2.
      GraphicsWindow.MouseMove += onmm1;
      GraphicsWindow.MouseDown += onmd2;
    }
  }

  internal static void onmm1()
  {
    if (func == "rect")
    {
      if (active == "T")
      {
        // Size is the absolute distance from the anchor, so rectx 100 and mouse 60 give width 40;
        // the top-left corner stays at the anchor.
        width = Math.Abs(GraphicsWindow.MouseX - rectx);
        height = Math.Abs(GraphicsWindow.MouseY - recty);
        Controls.SetSize(shape, width, height);
      }
    }
  }

  internal static void onmd2()
  {
    if (func == "rect")
    {
      active = "";
      nrect += 1;
      // Generated code adds the rectangle at its final size and moves it to the anchor, matching
      // the preview.
      sbcode = sbcode + "rect[" + nrect + "] = Shapes.AddRectangle(" + width + "," + height + ")" + lf;
      sbcode = sbcode + "Shapes.Move(rect[" + nrect + "]," + rectx + "," + recty + ")" + lf;
      shapec += 1;
      shapen[shapec] = shape;
      ellx = 0;
      elly = 0;
      rectx = 0;
      recty = 0;
      height = 0;
      width = 0;
      // Clearing func makes onmm1 and onmd2 ignore later events until func is "rect" again.
      func = "";
      shape = "";
    }
  }

  internal static void onmd3()
  {
    ellx = GraphicsWindow.MouseX;
    elly = GraphicsWindow.MouseY;
    // Same anchored, zero-size start as onmd1, with onmm2 and onmd4 as handlers.
    shape = Shapes.AddEllipse(0, 0);
    Shapes.Move(shape, ellx, elly);
    if (func == "ell")
    {
      active = "T";
      GraphicsWindow.MouseMove += onmm2;
      GraphicsWindow.MouseDown += onmd4;
    }
  }

  internal static void onmm2()
  {
    if (func == "ell")
    {
      if (active == "T")
      {
        width = Math.Abs(GraphicsWindow.MouseX - ellx);
        height = Math.Abs(GraphicsWindow.MouseY - elly);
        Controls.SetSize(shape, width, height);
      }
    }
  }

  internal static void onmd4()
  {
    if (func == "ell")
    {
      active = "";
      nell += 1;
      sbcode = sbcode + "ell[" + nell + "] = Shapes.AddEllipse(" + width + "," + height + ")" + lf;
      sbcode = sbcode + "Shapes.Move(ell[" + nell + "]," + ellx + "," + elly + ")" + lf;
      shapec += 1;
      shapen[shapec] = shape;
      ellx = 0;
      elly = 0;
      rectx = 0;
      recty = 0;
      height = 0;
      width = 0;
      // Clearing func makes onmm2 and onmd4 ignore later events until func is "ell" again.
      func = "";
      shape = "";
    }
  }

  internal static void makecodepanel()
  {
    x1 = 0;
    x2 = 0;
    x3 = 0;
    y1 = 0;
    y2 = 0;
    y3 = 0;
    // Font size and brush color are saved and restored around creation, so only the panel's
    // background and buttons get red 30-point styling.
    backupfont = GraphicsWindow.FontSize;
    GraphicsWindow.FontSize = 30;
    backupbc = GraphicsWindow.BrushColor;
    GraphicsWindow.BrushColor = "Red";
    background = Shapes.AddRectangle(GraphicsWindow.Width, GraphicsWindow.Height);
    ok = Controls.AddButton("OK", 100, 0);
    run = Controls.AddButton("Run", 200, 0);
    save = Controls.AddButton("Save", 300, 0);
    Controls.SetSize(ok, 100, 100);
    Controls.SetSize(run, 100, 100);
    Controls.SetSize(save, 100, 100);
    GraphicsWindow.BrushColor = backupbc;
    GraphicsWindow.FontSize = backupfont;
    // The full-window background and the three 100x100 buttons at x 100, 200 and 300 stay hidden
    // until shown elsewhere.
    Shapes.HideShape(background);
    Shapes.HideShape(save);
    Shapes.HideShape(ok);
    Shapes.HideShape(run);
    GraphicsWindow.BrushColor = "darkblue";
    GraphicsWindow.BackgroundColor = "teal";
  }
}

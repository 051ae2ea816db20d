/*
 * Handles clicks on the designer's toolbar and its code panel. onbc reads which button was pressed
 * last and runs the one branch whose button matches it. Drawing and placement tools reset the
 * shared coordinates x1 to y3, remove the ttt and ttt2 shapes, and subscribe mouse handlers that
 * finish the work on later clicks. Setting tools ask for a value, apply it to the graphics window
 * and append the matching Small Basic statement to sbcode. sbcode is the program text that run
 * compiles and save writes out. The edit branch lists the recorded shapes in the text window and
 * applies one chosen action to the live shape. It then rewrites the name into the array form used
 * by the generated code before logging the statement.
 */
using Microsoft.SmallBasic.Library;

internal sealed partial class _SmallBasicProgram
{
  /// <summary>
  /// One click handler for every toolbar and code-panel button. At most one branch runs per click,
  /// and a click that matches no listed button changes nothing.
  /// </summary>
  internal static void onbc()
  {
    // The clicked button's name is read once, so every test below compares against the same value.
    lk = Controls.LastClickedButton;
    // The tests run in the order written; button[14] is tested after button[18], which does not
    // change which branch runs as long as the button names differ.
    if (lk == button[1] )
    {
      // Zeroes the six shared point coordinates so no point left from an earlier tool carries into
      // the ellipse tool; the same reset opens most branches below.
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      // Removes the shapes held in ttt and ttt2 before the new tool starts, so they do not stay on
      // the canvas.
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      // func records the active drawing tool; the test right after it holds because the value was
      // set on this line.
      func = "ell";
      if (func == "ell" )
      {
        // No ellipse is drawn here: onmd3 receives the following mouse presses, so this branch
        // only prepares state.
        GraphicsWindow.MouseDown += onmd3;
      }
    }
    else if (lk == button[2] )
    {
      // Here func is set before the coordinate reset; the order does not matter, because nothing
      // in between reads it.
      func = "rect";
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      if (func == "rect" )
      {
        // onmd1 takes over the following mouse presses for the rectangle.
        GraphicsWindow.MouseDown += onmd1;
      }
    }
    else if (lk == button[3] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      // line is set to 1 for the triangle tool, as for the line tool below; this method never
      // reads it.
      line = 1;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      // onmdtri takes the following mouse clicks and builds the triangle from them.
      GraphicsWindow.MouseDown += onmdtri;
    }
    else if (lk == button[4] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      line = 1;
      // onmdline receives the following presses that place the line.
      GraphicsWindow.MouseDown += onmdline;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
    }
    else if (lk == button[5] )
    {
      // Opens the code panel by showing its background and the save, ok and run buttons, which the
      // next three branches act on.
      Shapes.ShowShape(background);
      Shapes.ShowShape(save);
      Shapes.ShowShape(ok);
      Shapes.ShowShape(run);
    }
    else if (lk == run )
    {
      // Writes sbcode to prog.sb in the program's directory first, because Compile is given that
      // file; Start then launches prog.exe from the same directory, so the three steps must keep
      // this order.
      File.WriteContents(Program.Directory + "\\prog.sb", sbcode);
      GUIDesigner.Process.Compile(Program.Directory + "\\prog.sb");
      GUIDesigner.Process.Start(Program.Directory + "\\prog.exe");
    }
    else if (lk == ok )
    {
      // Hides the same four shapes that the button[5] branch showed, closing the code panel.
      Shapes.HideShape(background);
      Shapes.HideShape(save);
      Shapes.HideShape(ok);
      Shapes.HideShape(run);
    }
    else if (lk == save )
    {
      // SaveSb asks for a file path; when it returns an empty string nothing is written.
      f = GUISaveFileDialog.GUIDialogs.SaveSb("sb", "");
      if (f != "" )
      {
        File.WriteContents(f, sbcode);
      }
    }
    else if (lk == button[6] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      // The chosen colour goes to the live window and into sbcode, so the generated program fills
      // with the same brush. The value sits between two dd values, the wrapping this file uses for
      // each text value it logs.
      brush = GUITools.GUIDialogs.Colour();
      GraphicsWindow.BrushColor = brush;
      sbcode = sbcode + "GraphicsWindow.BrushColor = " + dd + brush + dd + lf;
    }
    else if (lk == button[7] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      // Same pattern as the brush branch, applied to the pen colour.
      penc = GUITools.GUIDialogs.Colour();
      GraphicsWindow.PenColor = penc;
      sbcode = sbcode + "GraphicsWindow.PenColor = " + dd + penc + dd + lf;
    }
    else if (lk == button[8] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      // The typed width goes straight to PenWidth and is logged without dd around it, so it reads
      // as a number: typing 3 logs GraphicsWindow.PenWidth = 3.
      penw = GUIDesigner.GUITools.AskForTextLine("Enter Pen Width");
      GraphicsWindow.PenWidth = penw;
      sbcode = sbcode + "GraphicsWindow.PenWidth = " + penw + lf;
    }
    else if (lk == button[9] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      // Width and height are asked for before the caption. The button is then created at 0,0 and
      // resized, and onmmb and onmdb decide where it ends up.
      width = GUIDesigner.GUITools.AskForTextLine("Width");
      height = GUIDesigner.GUITools.AskForTextLine("Height");
      caption = GUIDesigner.GUITools.AskForTextLine("Title");
      // AddButton returns the new control's name, which is what shapen stores and the edit menu
      // later lists.
      shape = Controls.AddButton(caption, 0, 0);
      Controls.SetSize(shape, width, height);
      // shapec counts the recorded items and shapen[1..shapec] holds their names. The edit branch
      // lists exactly this range, so an item must be added here to be editable. With shapec at 2,
      // the new button is stored as shapen[3].
      shapec = shapec + 1;
      shapen[shapec] = shape;
      // active is set to "T" for the item being placed; the edit branch later sets it to "True" or
      // clears it.
      active = "T";
      // These MouseMove and MouseDown handlers follow the new button until it is placed.
      GraphicsWindow.MouseMove += onmmb;
      GraphicsWindow.MouseDown += onmdb;
    }
    else if (lk == button[10] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      width = GUIDesigner.GUITools.AskForTextLine("Width");
      height = GUIDesigner.GUITools.AskForTextLine("Height");
      // Same sequence as the button branch, for a single-line text box with no caption; onmmtb and
      // onmdtb place it.
      shape = Controls.AddTextBox(0, 0);
      Controls.SetSize(shape, width, height);
      shapec = shapec + 1;
      shapen[shapec] = shape;
      active = "T";
      GraphicsWindow.MouseMove += onmmtb;
      GraphicsWindow.MouseDown += onmdtb;
    }
    else if (lk == button[11] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      width = GUIDesigner.GUITools.AskForTextLine("Width");
      height = GUIDesigner.GUITools.AskForTextLine("height");
      // Multi-line text box variant. Here active is set before the count and name are stored,
      // which makes no difference, since nothing in between reads either value.
      shape = Controls.AddMultiLineTextBox(0, 0);
      Controls.SetSize(shape, width, height);
      active = "T";
      shapec = shapec + 1;
      shapen[shapec] = shape;
      GraphicsWindow.MouseMove += onmmmltb;
      GraphicsWindow.MouseDown += onmdmltb;
    }
    else if (lk == button[12] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      text = GUIDesigner.GUITools.AskForTextLine("Enter Text");
      // AddText returns the shape's name. That name is stored in shapen and also becomes the
      // variable on the left of the logged statement.
      shape = Shapes.AddText(text);
      active = "T";
      shapec = shapec + 1;
      shapen[shapec] = shape;
      // Unlike the control branches, this one logs at once. If AddText returned the name T and the
      // text were Hi, the line is T = Shapes.AddText(...) with Hi between two dd values.
      sbcode = sbcode + shape + " = Shapes.AddText(" + dd + text + dd + ")" + lf;
      GraphicsWindow.MouseMove += onmmte;
      GraphicsWindow.MouseDown += onmdte;
    }
    else if (lk == button[13] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      // The font dialog's result is read as four entries, applied to the window in order: 1 the
      // name, 2 the size, 3 bold, 4 italic.
      ff = GUITools.GUIDialogs.Font();
      GraphicsWindow.FontName = ff[1];
      GraphicsWindow.FontSize = ff[2];
      GraphicsWindow.FontBold = ff[3];
      GraphicsWindow.FontItalic = ff[4];
      // The size is logged bare, as a number, while the name, bold and italic are each wrapped in
      // dd.
      sbcode = sbcode + "GraphicsWindow.FontName = " + dd + ff[1] + dd + lf;
      sbcode = sbcode + "GraphicsWindow.FontSize = " + ff[2] + lf;
      sbcode = sbcode + "GraphicsWindow.FontBold = " + dd + ff[3] + dd + lf;
      sbcode = sbcode + "GraphicsWindow.FontItalic = " + dd + ff[4] + dd + lf;
    }
    else if (lk == button[15] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      // The title is applied to the window and logged with dd around it; this branch leaves ttt
      // and ttt2 in place.
      title = GUIDesigner.GUITools.AskForTextLine("Enter Title");
      GraphicsWindow.Title = title;
      sbcode = sbcode + "GraphicsWindow.Title = " + dd + title + dd + lf;
    }
    else if (lk == button[16] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      wid = GUIDesigner.GUITools.AskForTextLine("Width:");
      hei = GUIDesigner.GUITools.AskForTextLine("Height:");
      // Height is set before width and logged in the same order, so the generated program sizes
      // its window the same way.
      GraphicsWindow.Height = hei;
      GraphicsWindow.Width = wid;
      sbcode = sbcode + "GraphicsWindow.Height = " + hei + lf;
      sbcode = sbcode + "GraphicsWindow.Width = " + wid + lf;
    }
    else if (lk == button[17] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      // Same pattern as the brush and pen branches, for the window background.
      windowcolour = GUITools.GUIDialogs.Colour();
      GraphicsWindow.BackgroundColor = windowcolour;
      sbcode = sbcode + "GraphicsWindow.BackgroundColor = " + dd + windowcolour + dd + lf;
    }
    else if (lk == button[18] )
    {
      // Toggles penstate between "on" and "off". Any other value is left unchanged, and then no
      // handlers are added.
      if (penstate == "on" )
      {
        penstate = "off";
      }
      else if (penstate == "off" )
      {
        penstate = "on";
      }
      // Handlers are attached only when the pen has just been turned on; turning it off subscribes
      // nothing here.
      if (penstate == "on" )
      {
        GraphicsWindow.MouseDown += onmousedown;
        GraphicsWindow.MouseMove += onmousemove;
      }
    }
    else if (lk == button[14] )
    {
      x1 = 0;
      x2 = 0;
      x3 = 0;
      y1 = 0;
      y2 = 0;
      y3 = 0;
      Shapes.Remove(ttt);
      Shapes.Remove(ttt2);
      // Outer loop of the edit menu. Each pass reprints the list and reads a number and an action.
      // An out-of-range number or an unknown action repeats the loop, and a known action breaks
      // out.
      while (true)
      {
        // list is refilled from shapen on each pass. A name that an earlier edit rewrote into
        // array form is therefore replaced by the live shape name again. Each line prints as
        // index..name, and the user types that index.
        i = 1;
        while (true)
        {
          // With shapec at 0 nothing is printed, and every number typed is then out of range.
          if (i <= shapec )
          {
            list[i] = shapen[i];
            TextWindow.WriteLine(i + ".." + list[i]);
            i = i + 1;
          }
          else
          {
            break;
          }
        }
        TextWindow.WriteLine("Select An item(in number)");
        item = TextWindow.ReadNumber();
        // Numbers outside 1 to shapec are rejected here. Any other number is used directly as the
        // index into list.
        if (item > shapec || item < 1 )
        {
          TextWindow.WriteLine("Out of range");
        }
        else
        {
          TextWindow.WriteLine("What do you want To do[move , setsize , cancel , remove , hide , show , rotate , setopacity , settext ]");
          // Read returns the typed line as text, which is compared with each action word below.
          ans = TextWindow.Read();
          if (ans == "move" )
          {
            // Moving keeps list[item] as the live shape name, since no renaming follows; onmmasp
            // and onmdasp carry out the move on later mouse events.
            active = "True";
            if (active )
            {
              GraphicsWindow.MouseMove += onmmasp;
              GraphicsWindow.MouseDown += onmdasp;
            }
            break;
          }
          else if (ans == "settext" )
          {
            TextWindow.WriteLine("Enter text");
            othertext = TextWindow.Read();
            // The action is done on the live shape name first. Only afterwards is list[item]
            // rewritten, because the rewritten form no longer names a shape.
            Shapes.SetText(list[item], othertext);
            // active is cleared and ellnum emptied so the digit collection below starts from an
            // empty string.
            active = "";
            ellnum = "";
            // "Ellipse" has 7 letters, so the number starts at position 8. A longer name copies
            // each character from 8 to the end. Ellipse12 has length 9, so positions 8 and 9 give
            // "12" and list[item] becomes ell[12].
            if (Text.StartsWith(list[item], "Ellipse") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                // At exactly length 8 there is a single digit; the loop above would give the same
                // result.
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "ell[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Rectangle") )
            {
              // "Rectangle" has 9 letters, so the digits start at position 10.
              if (Text.GetLength(list[item]) > 10 )
              {
                i = 10;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 10 )
              {
                ellnum = Text.GetSubText(list[item], 10, 1);
              }
              // The subtraction turns the collected digit text into a number, so the 1 is taken
              // off numerically: Rectangle10 gives "10", then 9, then rect[9].
              ellnum = ellnum - 1;
              list[item] = "rect[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Line") )
            {
              // "Line" has 4 letters, so the digits start at position 5 and no offset is applied:
              // Line3 becomes line[3].
              if (Text.GetLength(list[item]) > 5 )
              {
                i = 5;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 5 )
              {
                ellnum = Text.GetSubText(list[item], 5, 1);
              }
              list[item] = "line[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Triangle") )
            {
              // "Triangle" has 8 letters, so the digits start at position 9: Triangle2 becomes
              // tri[2].
              if (Text.GetLength(list[item]) > 9 )
              {
                i = 9;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 9 )
              {
                ellnum = Text.GetSubText(list[item], 9, 1);
              }
              list[item] = "tri[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Image") )
            {
              // "Image" has 5 letters, so the digits start at position 6 and give image[n].
              if (Text.GetLength(list[item]) > 6 )
              {
                i = 6;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 6 )
              {
                ellnum = Text.GetSubText(list[item], 6, 1);
              }
              list[item] = "image[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Button") )
            {
              // "Button" is 6 letters, so digits start at position 7. The number is lowered by 21,
              // the toolbar's 18 buttons and the code panel's 3, so "Button22" becomes "button[1]".
              if (Text.GetLength(list[item]) > 7 )
              {
                i = 7;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 7 )
              {
                ellnum = Text.GetSubText(list[item], 7, 1);
              }
              ellnum = ellnum - 21;
              list[item] = "button[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "TextBox") )
            {
              // "TextBox" has 7 letters, so the digits start at position 8: TextBox4 becomes
              // tb[4].
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "tb[" + ellnum + "]";
            }
            // A name that matches no prefix is left as it is and logged unchanged. For ell[12] and
            // the text hi, this logs Shapes.SetText(ell[12],...) with hi between two dd values.
            sbcode = sbcode + "Shapes.SetText(" + list[item] + "," + dd + othertext + dd + ")" + lf;
            // break leaves the outer loop, so the menu ends after one action.
            break;
          }
          else if (ans == "setopacity" )
          {
            TextWindow.WriteLine("Enter opacity");
            // ReadNumber yields a number, which is logged bare after the converted name.
            opacity = TextWindow.ReadNumber();
            // Applied to the live shape before its name is rewritten below.
            Shapes.SetOpacity(list[item], opacity);
            active = "";
            ellnum = "";
            if (Text.StartsWith(list[item], "Ellipse") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "ell[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Rectangle") )
            {
              // Rectangle12 has length 11, so positions 10 and 11 give "12", and 12 - 1 gives
              // rect[11].
              if (Text.GetLength(list[item]) > 10 )
              {
                i = 10;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 10 )
              {
                ellnum = Text.GetSubText(list[item], 10, 1);
              }
              ellnum = ellnum - 1;
              list[item] = "rect[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Line") )
            {
              // Line10 has length 6, so positions 5 and 6 give "10" and the result is line[10].
              if (Text.GetLength(list[item]) > 5 )
              {
                i = 5;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 5 )
              {
                ellnum = Text.GetSubText(list[item], 5, 1);
              }
              list[item] = "line[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Triangle") )
            {
              if (Text.GetLength(list[item]) > 9 )
              {
                i = 9;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 9 )
              {
                ellnum = Text.GetSubText(list[item], 9, 1);
              }
              list[item] = "tri[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Image") )
            {
              if (Text.GetLength(list[item]) > 6 )
              {
                i = 6;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 6 )
              {
                ellnum = Text.GetSubText(list[item], 6, 1);
              }
              list[item] = "image[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Button") )
            {
              // Button30 has length 8, so positions 7 and 8 give "30", and 30 - 21 gives
              // button[9].
              if (Text.GetLength(list[item]) > 7 )
              {
                i = 7;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 7 )
              {
                ellnum = Text.GetSubText(list[item], 7, 1);
              }
              ellnum = ellnum - 21;
              list[item] = "button[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "TextBox") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "tb[" + ellnum + "]";
            }
            // Opacity 50 on Rectangle5 logs Shapes.SetOpacity(rect[4],50).
            sbcode = sbcode + "Shapes.SetOpacity(" + list[item] + "," + opacity + ")" + lf;
            break;
          }
          else if (ans == "setsize" )
          {
            // setsize stores the shape's current left and top in ssx and ssy, then hands resizing
            // to ssmm and ssmd. list[item] stays the live name here, since no renaming follows.
            ssx = Shapes.GetLeft(list[item]);
            ssy = Shapes.GetTop(list[item]);
            sss = "True";
            if (sss )
            {
              GraphicsWindow.MouseMove += ssmm;
              GraphicsWindow.MouseDown += ssmd;
            }
            break;
          }
          else if (ans == "cancel" )
          {
            // cancel closes the menu without changing any shape or sbcode.
            TextWindow.Clear();
            TextWindow.Hide();
            break;
          }
          else if (ans == "remove" )
          {
            // The shape is removed under its live name before the rewrite. shapen and shapec are
            // not changed here, so the name is still listed on later visits to the menu.
            Shapes.Remove(list[item]);
            active = "";
            ellnum = "";
            if (Text.StartsWith(list[item], "Ellipse") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "ell[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Rectangle") )
            {
              // Rectangle1 has length exactly 10, so only position 10 is read, and 1 - 1 gives
              // rect[0].
              if (Text.GetLength(list[item]) > 10 )
              {
                i = 10;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 10 )
              {
                ellnum = Text.GetSubText(list[item], 10, 1);
              }
              ellnum = ellnum - 1;
              list[item] = "rect[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Line") )
            {
              if (Text.GetLength(list[item]) > 5 )
              {
                i = 5;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 5 )
              {
                ellnum = Text.GetSubText(list[item], 5, 1);
              }
              list[item] = "line[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Triangle") )
            {
              if (Text.GetLength(list[item]) > 9 )
              {
                i = 9;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 9 )
              {
                ellnum = Text.GetSubText(list[item], 9, 1);
              }
              list[item] = "tri[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Image") )
            {
              if (Text.GetLength(list[item]) > 6 )
              {
                i = 6;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 6 )
              {
                ellnum = Text.GetSubText(list[item], 6, 1);
              }
              list[item] = "image[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Button") )
            {
              if (Text.GetLength(list[item]) > 7 )
              {
                // Button100 has length 9, so positions 7 to 9 give "100", and 100 - 21 gives
                // button[79].
                i = 7;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 7 )
              {
                ellnum = Text.GetSubText(list[item], 7, 1);
              }
              ellnum = ellnum - 21;
              list[item] = "button[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "TextBox") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "tb[" + ellnum + "]";
            }
            // Line3 logs Shapes.Remove(line[3]).
            sbcode = sbcode + "Shapes.Remove(" + list[item] + ")" + lf;
            break;
          }
          else if (ans == "hide" )
          {
            // The shape is hidden under its live name and stays in shapen, so the show action can
            // bring it back.
            Shapes.HideShape(list[item]);
            active = "";
            ellnum = "";
            if (Text.StartsWith(list[item], "Ellipse") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "ell[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Rectangle") )
            {
              if (Text.GetLength(list[item]) > 10 )
              {
                i = 10;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 10 )
              {
                ellnum = Text.GetSubText(list[item], 10, 1);
              }
              ellnum = ellnum - 1;
              list[item] = "rect[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Line") )
            {
              if (Text.GetLength(list[item]) > 5 )
              {
                i = 5;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 5 )
              {
                ellnum = Text.GetSubText(list[item], 5, 1);
              }
              list[item] = "line[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Triangle") )
            {
              // Triangle15 has length 10, so positions 9 and 10 give "15" and the result is
              // tri[15].
              if (Text.GetLength(list[item]) > 9 )
              {
                i = 9;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 9 )
              {
                ellnum = Text.GetSubText(list[item], 9, 1);
              }
              list[item] = "tri[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Image") )
            {
              if (Text.GetLength(list[item]) > 6 )
              {
                i = 6;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 6 )
              {
                ellnum = Text.GetSubText(list[item], 6, 1);
              }
              list[item] = "image[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Button") )
            {
              if (Text.GetLength(list[item]) > 7 )
              {
                i = 7;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 7 )
              {
                ellnum = Text.GetSubText(list[item], 7, 1);
              }
              ellnum = ellnum - 21;
              list[item] = "button[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "TextBox") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "tb[" + ellnum + "]";
            }
            // Logged with the converted name, so the generated program hides the same item through
            // its array entry.
            sbcode = sbcode + "Shapes.HideShape(" + list[item] + ")" + lf;
            break;
          }
          else if (ans == "show" )
          {
            // The shape is shown under its live name and logged like hide: TextBox4 logs
            // Shapes.ShowShape(tb[4]).
            Shapes.ShowShape(list[item]);
            active = "";
            ellnum = "";
            if (Text.StartsWith(list[item], "Ellipse") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "ell[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Rectangle") )
            {
              if (Text.GetLength(list[item]) > 10 )
              {
                i = 10;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 10 )
              {
                ellnum = Text.GetSubText(list[item], 10, 1);
              }
              ellnum = ellnum - 1;
              list[item] = "rect[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Line") )
            {
              if (Text.GetLength(list[item]) > 5 )
              {
                i = 5;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 5 )
              {
                ellnum = Text.GetSubText(list[item], 5, 1);
              }
              list[item] = "line[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Triangle") )
            {
              if (Text.GetLength(list[item]) > 9 )
              {
                i = 9;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 9 )
              {
                ellnum = Text.GetSubText(list[item], 9, 1);
              }
              list[item] = "tri[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Image") )
            {
              if (Text.GetLength(list[item]) > 6 )
              {
                // Image7 has length exactly 6, so only position 6 is read, giving image[7].
                i = 6;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 6 )
              {
                ellnum = Text.GetSubText(list[item], 6, 1);
              }
              list[item] = "image[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Button") )
            {
              if (Text.GetLength(list[item]) > 7 )
              {
                i = 7;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 7 )
              {
                ellnum = Text.GetSubText(list[item], 7, 1);
              }
              ellnum = ellnum - 21;
              list[item] = "button[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "TextBox") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "tb[" + ellnum + "]";
            }
            sbcode = sbcode + "Shapes.ShowShape(" + list[item] + ")" + lf;
            break;
          }
          else if (ans == "rotate" )
          {
            TextWindow.WriteLine("Enter Degree");
            // The angle is read as a number, applied to the live shape and logged bare after the
            // converted name.
            degree = TextWindow.ReadNumber();
            Shapes.Rotate(list[item], degree);
            active = "";
            ellnum = "";
            if (Text.StartsWith(list[item], "Ellipse") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "ell[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Rectangle") )
            {
              if (Text.GetLength(list[item]) > 10 )
              {
                i = 10;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 10 )
              {
                ellnum = Text.GetSubText(list[item], 10, 1);
              }
              ellnum = ellnum - 1;
              list[item] = "rect[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Line") )
            {
              if (Text.GetLength(list[item]) > 5 )
              {
                i = 5;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 5 )
              {
                ellnum = Text.GetSubText(list[item], 5, 1);
              }
              list[item] = "line[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Triangle") )
            {
              if (Text.GetLength(list[item]) > 9 )
              {
                i = 9;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 9 )
              {
                ellnum = Text.GetSubText(list[item], 9, 1);
              }
              list[item] = "tri[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Image") )
            {
              if (Text.GetLength(list[item]) > 6 )
              {
                i = 6;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 6 )
              {
                ellnum = Text.GetSubText(list[item], 6, 1);
              }
              list[item] = "image[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "Button") )
            {
              if (Text.GetLength(list[item]) > 7 )
              {
                i = 7;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 7 )
              {
                ellnum = Text.GetSubText(list[item], 7, 1);
              }
              ellnum = ellnum - 21;
              list[item] = "button[" + ellnum + "]";
            }
            else if (Text.StartsWith(list[item], "TextBox") )
            {
              if (Text.GetLength(list[item]) > 8 )
              {
                i = 8;
                while (true)
                {
                  if (i <= Text.GetLength(list[item]) )
                  {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                    i = i + 1;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              else if (Text.GetLength(list[item]) == 8 )
              {
                ellnum = Text.GetSubText(list[item], 8, 1);
              }
              list[item] = "tb[" + ellnum + "]";
            }
            // 45 degrees on Triangle2 logs Shapes.Rotate(tri[2],45).
            sbcode = sbcode + "Shapes.Rotate(" + list[item] + "," + degree + ")" + lf;
            break;
          }
          // Reached only when the answer matched no action; the outer loop then reprints the list
          // and asks again.
          TextWindow.WriteLine("Invalid answer");
        }
      }
      // Runs after any break out of the menu and clears and hides the text window; after cancel it
      // repeats what that branch already did.
      TextWindow.Clear();
      TextWindow.Hide();
    }
  }
}

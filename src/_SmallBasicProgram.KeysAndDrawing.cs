using Microsoft.SmallBasic.Library;
using GUIDesigner;

//class holds alll the variables, event subs and normal subroutines
//_SmallbasicProgram.ssmd(), means the sub-routine ssmd in the class Program
internal sealed partial class _SmallBasicProgram
{
	//item-resize function "ssmd" == "mouse down", "ssmm" == "mouse move"
	internal static void ssmm()
	{
		//if not empty
		if (sss) //if sss = "True", resize
		{
			//wid = |ssx - MouseX|
			wid = Math.Abs(ssx - GraphicsWindow.MouseX); //ssx is set by the setsize action
			//hei = |ssy - MouseY|
			hei = Math.Abs(ssy - GraphicsWindow.MouseY); //ssy is set by the setsize action
			Controls.SetSize(list[item], wid, hei);
		} //end of if
	} //end of subroutine mm
//"ssmd" when GraphicsWindow.MouseDown, update coordinates and resize shape
	internal static void ssmd()
	{
		// Clearing sss stops ssmm from resizing on later mouse moves; the size it set last is
		// kept.
		sss = ""; //turn off resizing
		Controls.SetSize(list[item], wid, hei);
		tosourcename();
		// wid and hei are the last values from ssmm, so the script gets the same size as the
		// window shows.
		sbcode += "Controls.SetSize(" + list[item] + "," + wid + "," + hei + ")" + lf;
	}

//usual routine to change coordinates of controls/ shapes
	internal static void onmmasp()
	{
		if (active) //active, if "selected with textbox selection"
		{
			x = GraphicsWindow.MouseX; //current MouseX
			y = GraphicsWindow.MouseY; //current MouseY
			Shapes.Move(list[item], x, y);
		} //end of if
	} //end of subroutine
	
//by checking list[item] for name/ number, select this as shape to change
	internal static void onmdasp()
	{
		// ellnum must start empty because the loops below append digits to it.
		active = ""; //reset "selected with textbox selection"
		ellnum = ""; //reset "index of Shape e.g. Shapes.Ellipse<ellnum>
		
		// GetSubText is 1-based, so the digits start right after the prefix: "Ellipse" has 7
		// letters, so index 8 is the first digit. For "Ellipse10" (length 9), i runs 8..9 and
		// ellnum becomes "10".
		if (Text.StartsWith(list[item], "Ellipse")) //"Ellipse" +  <2 digits>
		{
			//if word is longer, than earlier value
			if (Text.GetLength(list[item]) > 8) //after default Ellipse Value
			{
				//loop like:
				//length = 10 | index = 9 (Ellipse(10))
				//init = 9
				//we get the number "10" so:
				//1:	from index 8
				// 	to 	index 8
				//append 1 charachter
				//2:
				//from index 9 till 9 -actually no problem, because "init < length" on the
				//second loop, we got "10"
				for (i = 8; i <= Text.GetLength(list[item]); i +=1) //zeitkomplexität n lineare
				{
					ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
				}
			} //end of if any numbers exist
			//END EXAMPLE EXPLANATION
			else if (Text.GetLength(list[item]) == 8) //if any <2digit Number exists
			{
				ellnum = Text.GetSubText(list[item], 8, 1); //the only character available
			}//end of else/if in condition block
			//exit the loop and use the available Ellnum after it
			
			//create list[item] = "ell[Ellnum]"
			list[item] = "ell[" + ellnum + "]";
		} //end of if string starts with "Ellipse
		
		else if (Text.StartsWith(list[item], "Rectangle")) //"Rectangle" +  <2 digits> example "Rectangle10"
		{//comment see up there "Ellipse"
			// "Rectangle" has 9 letters, so the number starts at index 10.
			if (Text.GetLength(list[item]) > 10) //after default Rectangle Value
			{
				//see up there Ellipse
				for (i = 10; i <= Text.GetLength(list[item]); i +=1) //
				{
					ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
				}
			} //end of if
			else if (Text.GetLength(list[item]) == 10) //if Rectangle is the first and only
			{
				ellnum = Text.GetSubText(list[item], 10, 1); //the only character available
			}//end of else/if
			// The name's number is one higher than the rect index written into the script, for
			// example "Rectangle3" becomes rect[2].
			ellnum -= 1; //correct default value
			list[item] = "rect[" + ellnum + "]";
		} //end of else/if start with "Rectangle"
		
		else if (Text.StartsWith(list[item], "Line")) //"Line" +  <2 digits> example "Line10"
		{//comment up, see "Ellipse" routine
			// "Line" has 4 letters, so the number starts at index 5.
			if (Text.GetLength(list[item]) > 5) //after default Line Value
			{
				for (i = 5; i <= Text.GetLength(list[item]); i +=1)
				{
					ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
				}
			} //end of if
			else if (Text.GetLength(list[item]) == 5) //if Line1 is the first and only
			{
				ellnum = Text.GetSubText(list[item], 5, 1); //the only character available
			}//end of else/if
			list[item] = "line[" + ellnum + "]";
		} //end of else/if start with "Line"
		
		else if (Text.StartsWith(list[item], "Triangle")) //"Triangle" +  <2 digits> example "Triangle10"
		{
			// "Triangle" has 8 letters, so the number starts at index 9.
			if (Text.GetLength(list[item]) > 9) //TriangleDefault Length is 8 characters
			{
				for (i = 9; i <= Text.GetLength(list[item]); i +=1)
				{
					ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
				}
			} //end of if
			else if (Text.GetLength(list[item]) == 9) //if Triangle is the first and only Triangle
			{
				ellnum = Text.GetSubText(list[item], 9, 1); //the only character available
			}//end of else/if
			list[item] = "tri[" + ellnum + "]";
		} //end of else/if start with "Triangle"
		else if (Text.StartsWith(list[item], "Image")) //"Image"  example "Image10"
		{
			// "Image" has 5 letters, so the number starts at index 6.
			if (Text.GetLength(list[item]) > 6) 
			{
				//see above, Ellipse
				for (i = 6; i <= Text.GetLength(list[item]); i +=1)
				{
					ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
				}
			} //end of if
			else if (Text.GetLength(list[item]) == 6) //if Image is the first and only Image
			{
				ellnum = Text.GetSubText(list[item], 6, 1); //the only character available
			}//end of else/if
			list[item] = "image[" + ellnum + "]";
		} //end of else/if start with "Image"
		else if (Text.StartsWith(list[item], "Button")) //"Button"  example "Button10"
		{//comment see "Ellipse"
			// "Button" has 6 letters, so the number starts at index 7.
			if (Text.GetLength(list[item]) > 7) 
			{
				for (i = 7; i <= Text.GetLength(list[item]); i +=1)
				{
					ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
				}
			} //end of if
			else if (Text.GetLength(list[item]) == 7) //if Button is the first and only Button
			{
				ellnum = Text.GetSubText(list[item], 7, 1); //the only character available
			}//end of else/if
			// The name's number is 21 higher than the button index (the toolbar's 18 buttons and the
			// code panel's 3), for example "Button22" becomes button[1].
			ellnum -= 21; //correct default value
			list[item] = "button[" + ellnum + "]";
		} //end of else/if start with "Button"
		else if (Text.StartsWith(list[item], "TextBox")) //"TextBox"  example "TextBox10"
		{//comment up see "Ellipse"
			// "TextBox" has 7 letters, so the number starts at index 8.
			if (Text.GetLength(list[item]) > 8) 
			{
				for (i = 8; i <= Text.GetLength(list[item]); i +=1)
				{
					ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
				}
			} //end of if
			else if (Text.GetLength(list[item]) == 8) //if TextBox is the first and only TextBox
			{
				ellnum = Text.GetSubText(list[item], 8, 1); //the only character available
			}//end of else/if
			
			list[item] = "tb[" + ellnum + "]";
		} //end of else/if start with "TextBox"
		// x and y are whatever onmmasp stored last; if no move happened since, the older values
		// get written.
		sbcode += "Shapes.Move(" + list[item] + "," + x + "," + y + ")" + lf; //we want to store this code
	}

	
	
//if key down, perform function
	internal static void onkd()
	{
		if (GraphicsWindow.LastKey == "F7") //update program
		{
			page = Network.GetWebPageContents("https://gallery.technet.microsoft.com/Small-Basic-GUI-v01-54b167b3");
			if (page == "") //the page could not be fetched, so neither answer is known
			{
				GraphicsWindow.ShowMessage("The version could not be checked", "Result");
			}
			// The first line of Version.txt only has to appear somewhere in the fetched page; any
			// page that contains it counts as up to date.
			else if (Text.IsSubText(page, File.ReadLine(Program.Directory + "\\Version.txt", 1))) //is up-to-date, if the current release date is the same as listed on the website for the program
			{
				GraphicsWindow.ShowMessage("This is the latest version", "Result"); //no update is required
			}
			else //update is required
			{
				GraphicsWindow.ShowMessage("Newer version is available", "Result");
				// The same page that was checked is opened in the default browser.
				Process.Start("https://gallery.technet.microsoft.com/Small-Basic-GUI-v01-54b167b3"); //directs to your browser on GallerY/ contact person
			}
		}
		else if (GraphicsWindow.LastKey == "F10" || GraphicsWindow.LastKey == "System") //add image (ShapePlus1.5)
		{
			func = "image"; //next MouseDown is AddImage()
			ufp = GUIDesigner.GUITools.AskForTextLine("Enter URL or File path"); //path to image
			im = ImageList.LoadImage(ufp);
			image = Shapes.AddImage(im);
			
			// The image starts at size 0 so it stays hidden until onmmim gives it a size from the
			// mouse drag.
			Controls.SetSize(image, 0, 0);
			
			active = "T";
			
			if (func == "image") //if no dual init/images confusion/ bug
			{
				// Every press of F10 adds onmdim to MouseDown again, and onmdim adds onmmim and
				// onmdim2 on each run, so these handlers are never removed and can pile up.
				GraphicsWindow.MouseDown += onmdim; //call function
				return; //no pollution of bugs
			}
		} //end of else key == F10
	} //end of subroutine
	//if mouse is down: start freedraw at the current position
	internal static void onmousedown()
	{
		if (penstate == "on") //if any penstate is on - freedraw function
		{
			prevx = GraphicsWindow.MouseX;
			prevy = GraphicsWindow.MouseY;
		} //end of if
	} //end of endsub
	//same principle as onmousedown - calls this function upon condiciton in programm if possible
	internal static void onmousemove()
	{
		if (penstate == "on"){
			x = GraphicsWindow.MouseX;
			y = GraphicsWindow.MouseY;
			
			if (Mouse.IsLeftButtonDown)
			{
				// Each mouse move while the button is held adds one short line and one script
				// line, so a stroke becomes many segments.
				shape =	Shapes.AddLine(prevx, prevy, x, y); //draw a line with the previous to
				//new postion moving with the mouse
				sbcode += "Shapes.AddLine(" + prevx + "," + prevy + "," + x + "," + y + ")" + lf;
			}
			
			// The previous point is updated even while the button is up, so the next segment
			// starts where the mouse is now rather than where drawing stopped.
			prevx = x;
			prevy = y;
		}
	}
//called by MouseDown, update coords, enable MouseMove to keep updating
	internal static void onmdim()
	{
		imx = GraphicsWindow.MouseX;
		imy = GraphicsWindow.MouseY;
		Shapes.Move(image, imx, imy);
		if (func == "image"){
			GraphicsWindow.MouseMove += onmmim;
			GraphicsWindow.MouseDown += onmdim2;
		}

	}
//if active, resize until mousedown
	internal static void onmmim(){
		if (func == "image"){
			if(active == "T")
			{
				width = Math.Abs(GraphicsWindow.MouseX - imx);
				height = Math.Abs(GraphicsWindow.MouseY - imy);
				Controls.SetSize(image, width, height);
			}
			
		}
	}

	/// <summary>
	/// The second click fixes the image; the script gets create, size and move lines in that order,
	/// using the size from the last drag.
	/// </summary>
	internal static void onmdim2()
	{
		if (func == "image"){
			nim += 1;
			// dd is placed on both sides of ufp inside LoadImage.
			sbcode += "image[" + nim + "] = Shapes.AddImage(ImageList.LoadImage(" + dd + ufp + dd + "))" + lf;
			sbcode += "Controls.SetSize(image[" + nim + "]," + width + "," + height + ")" + lf;
			sbcode += "Shapes.Move(image[" + nim + "]," + imx + "," + imy + ")" + lf;
			shapec += 1; //Shape Counting
			// shapen holds the shape names in the order they were finished; shapec is its last
			// index.
			shapen[shapec] = image; //adds indexing
			
			ellx = 0;
			elly = 0;
			rectx = 0;
			recty = 0;
			// width and height are set to 0 and then to empty just below; the last assignment is
			// what stays.
			height = 0;
			width = 0;
			func = "";
			shape = "";
			width = "";
			height = "";
			imx = "";
			imy = "";
			// Clearing func and active makes onmmim and this handler do nothing until the next
			// F10.
			active = "";
		} //end of if
	} //end of subroutine
	
	
	/// <summary>
	/// A triangle takes three clicks: line goes 1 to 2 to 3 and back to 0, one handler for each
	/// step.
	/// </summary>
	internal static void onmdtri()
	{
		if (line == 1){
			// A 10x10 ellipse marks each clicked corner until the triangle exists.
			ttt = Shapes.AddEllipse(10, 10); //invisible part/ piece of Triangle - let's define a point
			x1 = GraphicsWindow.MouseX;
			y1 = GraphicsWindow.MouseY;
			
			Shapes.Move(ttt, x1, y1); //move the Shape the mousedown coordinates
			line = 2;
			GraphicsWindow.MouseDown += onmdtri2; //keep calling onmdtri2() until no longer needed
		}// continue with onmdtri2
	}
	
	internal static void onmdtri2()
	{
		if (line == 2){
			ttt2 = Shapes.AddEllipse(10, 10);
			x2 = GraphicsWindow.MouseX;
			y2 = GraphicsWindow.MouseY;
			
			Shapes.Move(ttt2, x2, y2);
			line = 3;
			GraphicsWindow.MouseDown += onmdtri3; //keep calling onmdtri3() until not needed
		}
	}
	internal static void onmdtri3() //for create triangles, explanation above
	{
		if (line == 3){ //third action, to create the triangle as a third step
			x3 = GraphicsWindow.MouseX; //get the latest points/ coords in the x/y scale
			y3 = GraphicsWindow.MouseY;
			
			// Setting line to 0 stops all three handlers from reacting until line is set to 1
			// again.
			line = 0; //reset, trianglecreating loop
			active = "T"; 
			
			// ntri is raised before it is used, so the first triangle in the script is tri[1].
			ntri += 1;
			
			shapetri = Shapes.AddTriangle(x1, y1, x2, y2, x3, y3); //finally after x1-x3, y1-y3
			//to call/convert to a valid actual triangle
			sbcode += "tri[" + ntri + "] = Shapes.AddTriangle(" + x1 + "," + y1 + "," + x2 + "," + y2 + "," + x3 + "," + y3 + ")" + lf;
			shapec += 1; //Shape Counting
			shapen[shapec] = shapetri; //adds indexing
			//reset coords of triangle x1-x3 / y1-y3,
			x1 = 0;
			x2 = 0;
			x3 = 0;
			y1 = 0;
			y2 = 0;
			y3 = 0;
			//deletes the helper points used to define the triangle
			Shapes.Remove(ttt);
			// The marker ellipses are removed only after AddTriangle has used their coordinates.
			Shapes.Remove(ttt2);
		}
	}
	/// <summary>
	/// Same first step as onmdtri, but it continues with onmdline2 instead of onmdtri2.
	/// </summary>
	internal static void onmdline()
	{
		if (line == 1){
			ttt = Shapes.AddEllipse(10, 10);
			x1 = GraphicsWindow.MouseX;
			y1 = GraphicsWindow.MouseY;
			
			Shapes.Move(ttt, x1, y1);
			line = 2;
			GraphicsWindow.MouseDown += onmdline2;
		}
	}
}

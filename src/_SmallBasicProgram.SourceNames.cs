/*
 * Rewrites the shape or control name held in list[item] into the array expression used in
 * generated source, such as "Ellipse3" into "ell[3]", working in place on the shared list, item,
 * ellnum and i fields. Callers must set item before the call. Each branch matches a name prefix,
 * copies every character after it as the index text, and wraps it in the matching array name;
 * rectangle and button indices are also shifted. A name that matches no prefix is left unchanged.
 */
using Microsoft.SmallBasic.Library;
internal sealed partial class _SmallBasicProgram
{
    internal static void tosourcename()
    {
        // ellnum is cleared so digits from the previous call don't carry over into this name;
        // active is reset here too.
        active =  ""; ellnum =  ""; if (Text.StartsWith(list[item],  "Ellipse")) 
        {
            if ((Text.GetLength(list[item]) > 8)) 
            {
                // Small Basic text positions start at 1, so position 8 is the first character
                // after the seven letters of "Ellipse"; "Ellipse12" collects "1" then "2". A bare
                // "Ellipse" collects nothing and gives "ell[]".
                for (i = 8; i <= Text.GetLength(list[item]); i = i + 1)
                {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                }
            }
            else if ((Text.GetLength(list[item])==8)) 
            {
                ellnum = Text.GetSubText(list[item], 8, 1);
            }
            list[item] = "ell[" + ellnum + "]";
        }
        else if (Text.StartsWith(list[item],  "Rectangle")) 
        {
            if ((Text.GetLength(list[item]) > 10)) 
            {
                // "Rectangle" has nine letters, so the digits start at position 10.
                for (i = 10; i <= Text.GetLength(list[item]); i = i + 1)
                {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                }
            }
            else if ((Text.GetLength(list[item])==10)) 
            {
                ellnum = Text.GetSubText(list[item], 10, 1);
            }
            // Rectangle names run one higher than the rect array index, so "Rectangle3" becomes
            // "rect[2]"; the subtraction also turns the digit text into a number.
            ellnum = ellnum - 1;
            list[item] = "rect[" + ellnum + "]";
        }
        else if (Text.StartsWith(list[item],  "Line")) 
        {
            if ((Text.GetLength(list[item]) > 5)) 
            {
                for (i = 5; i <= Text.GetLength(list[item]); i = i + 1)
                {
                    // "Line" has four letters, so "Line7" yields "line[7]".
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                }
            }
            else if ((Text.GetLength(list[item])==5)) 
            {
                ellnum = Text.GetSubText(list[item], 5, 1);
            }
            list[item] = "line[" + ellnum + "]";
        }
        else if (Text.StartsWith(list[item],  "Triangle")) 
        {
            if ((Text.GetLength(list[item]) > 9)) 
            {
                // Digits begin after the eight letters of "Triangle".
                for (i = 9; i <= Text.GetLength(list[item]); i = i + 1)
                {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                }
            }
            else if ((Text.GetLength(list[item])==9)) 
            {
                ellnum = Text.GetSubText(list[item], 9, 1);
            }
            list[item] = "tri[" + ellnum + "]";
        }
        else if (Text.StartsWith(list[item],  "Image")) 
        {
            if ((Text.GetLength(list[item]) > 6)) 
            {
                // "Image" is five letters, so the digits start at position 6.
                for (i = 6; i <= Text.GetLength(list[item]); i = i + 1)
                {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                }
            }
            else if ((Text.GetLength(list[item])==6)) 
            {
                ellnum = Text.GetSubText(list[item], 6, 1);
            }
            list[item] = "image[" + ellnum + "]";
        }
        else if (Text.StartsWith(list[item],  "Button")) 
        {
            if ((Text.GetLength(list[item]) > 7)) 
            {
                for (i = 7; i <= Text.GetLength(list[item]); i = i + 1)
                {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                }
            }
            else if ((Text.GetLength(list[item])==7)) 
            {
                ellnum = Text.GetSubText(list[item], 7, 1);
            }
            // Button names carry an offset of 21 against the button array (the toolbar's 18 buttons
            // and the code panel's 3), so "Button22" becomes "button[1]". The subtraction turns the
            // collected digit text into a number.
            ellnum = ellnum - 21;
            list[item] = "button[" + ellnum + "]";
        }
        else if (Text.StartsWith(list[item],  "TextBox")) 
        {
            if ((Text.GetLength(list[item]) > 8)) 
            {
                // Same pattern with the seven letters of "TextBox": "TextBox5" gives "tb[5]".
                for (i = 8; i <= Text.GetLength(list[item]); i = i + 1)
                {
                    ellnum = Text.Append(ellnum, Text.GetSubText(list[item], i, 1));
                }
            }
            else if ((Text.GetLength(list[item])==8)) 
            {
                ellnum = Text.GetSubText(list[item], 8, 1);
            }
            list[item] = "tb[" + ellnum + "]";
        }
    }
}

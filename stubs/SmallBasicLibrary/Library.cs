// Part of the stand-in for the Small Basic library (see Primitive.cs): the text window, text,
// numbers, arrays, files, the network, images and the mouse.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>The text window is the console.</summary>
    public static class TextWindow
    {
        private static bool visible;

        public static void WriteLine(Primitive data)
        {
            visible = true;
            Console.WriteLine(data.ToString());
        }

        public static Primitive Read()
        {
            visible = true;
            return Console.ReadLine() ?? "";
        }

        /// <summary>
        /// Reads a whole line and converts it afterwards, whereas Small Basic's ReadNumber lets
        /// only a number be typed in the first place.
        /// </summary>
        public static Primitive ReadNumber() => Read().Number;

        public static void Clear()
        {
            try
            {
                Console.Clear();
            }
            catch (IOException)
            {
            }
        }

        public static void Hide() => visible = false;

        public static void PauseIfVisible()
        {
            if (visible)
            {
                Console.WriteLine("Press any key to continue...");
                // Console.Read returns only once Enter is pressed, so a single key is not enough
                // here, unlike Small Basic, which goes on at any key press.
                Console.Read();
            }
        }
    }

    public static class Text
    {
        public static Primitive GetCharacter(Primitive characterCode) => ((char)characterCode.Number).ToString();

        public static Primitive GetLength(Primitive text) => text.ToString().Length;

        public static Primitive Append(Primitive text1, Primitive text2) => text1.ToString() + text2.ToString();

        public static Primitive StartsWith(Primitive text, Primitive subText) => text.ToString().StartsWith(subText.ToString(), StringComparison.Ordinal);

        public static Primitive IsSubText(Primitive text, Primitive subText) => text.ToString().Contains(subText.ToString());

        /// <summary>Text from a 1-based start; "" where the start lies outside the text.</summary>
        public static Primitive GetSubText(Primitive text, Primitive start, Primitive length)
        {
            var all = text.ToString();
            var from = (int)start.Number - 1;
            return from < 0 || from >= all.Length ? "" : all.Substring(from, System.Math.Max(0, System.Math.Min((int)length.Number, all.Length - from)));
        }
    }

    /// <summary>
    /// Only Abs of Small Basic's Math is here.
    /// </summary>
    public static class Math
    {
        public static Primitive Abs(Primitive number) => System.Math.Abs(number.Number);
    }

    public static class Array
    {
        public static Primitive GetItemCount(Primitive array) => array.Count;
    }

    public static class Program
    {
        public static Primitive Directory => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
    }

    public static class File
    {
        public static Primitive WriteContents(Primitive filePath, Primitive contents)
        {
            try
            {
                System.IO.File.WriteAllText(filePath.ToString(), contents.ToString());
                return "SUCCESS";
            }
            catch (Exception)
            {
                // Small Basic also records the failure in File.LastError; this stub keeps no such
                // record.
                return "FAILED";
            }
        }

        /// <summary>The line at a 1-based number, or "" when the file or the line is missing.</summary>
        public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
        {
            try
            {
                var lines = System.IO.File.ReadAllLines(filePath.ToString());
                var index = (int)lineNumber.Number - 1;
                return index >= 0 && index < lines.Length ? lines[index] : "";
            }
            catch (Exception)
            {
                return "";
            }
        }
    }

    public static class Network
    {
        public static Primitive GetWebPageContents(Primitive url)
        {
            try
            {
                using (var client = new WebClient())
                {
                    return client.DownloadString(url.ToString());
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }

    public static class ImageList
    {
        private static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>Loads an image from a file or a URL, and gives the name to add it by.</summary>
        public static Primitive LoadImage(Primitive fileNameOrUrl)
        {
            var source = fileNameOrUrl.ToString();
            try
            {
                Image image;
                if (Uri.TryCreate(source, UriKind.Absolute, out var uri) && !uri.IsFile)
                {
                    using (var client = new WebClient())
                    {
                        image = Image.FromStream(new MemoryStream(client.DownloadData(uri)));
                    }
                }
                else
                {
                    image = Image.FromFile(source.Replace('\\', Path.DirectorySeparatorChar));
                }
                var name = "ImageList" + (images.Count + 1);
                images[name] = image;
                return name;
            }
            catch (Exception)
            {
                return "";
            }
        }

        internal static Image Find(Primitive name)
        {
            images.TryGetValue(name.ToString(), out var image);
            return image;
        }
    }

    public static class Mouse
    {
        public static Primitive IsLeftButtonDown => GraphicsWindow.leftDown;
    }
}

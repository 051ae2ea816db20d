// Part of the stand-in for the Small Basic library (see Primitive.cs).
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
        }

        /// <summary>Keeps the program running while its window is open.</summary>
        public static void EndProgram()
        {
            if (GraphicsWindow.form != null && !GraphicsWindow.form.IsDisposed)
            {
                Application.Run(GraphicsWindow.form);
            }
        }
    }
}

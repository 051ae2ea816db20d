using System;
using System.Diagnostics;
using System.IO;
using Microsoft.SmallBasic.Library;

namespace GUIDesigner
{
    public static class Process
    {
        /// <summary>Compiles a .sb file into an .exe beside it, with the compiler built beside the program, and waits.</summary>
        public static void Compile(Primitive path)
        {
            var compiler = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmallBasicCompiler.exe"), "\"" + Local(path) + "\"") { UseShellExecute = false };
            using (var run = System.Diagnostics.Process.Start(compiler))
            {
                run.WaitForExit();
            }
        }

        /// <summary>Starts a program or opens a page; a start that fails leaves the designer running.</summary>
        public static void Start(Primitive path)
        {
            try
            {
                System.Diagnostics.Process.Start(Local(path));
            }
            catch (Exception)
            {
            }
        }

        // The program joins its paths with "\".
        private static string Local(Primitive path) => path.ToString().Replace('\\', Path.DirectorySeparatorChar);
    }
}

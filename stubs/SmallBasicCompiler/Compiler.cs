// Stand-in for the Small Basic compiler, a host program that this machine lacks. It takes only the
// statement forms that the designer writes: comment lines, Object.Property = value,
// Object.Method(args), name = ..., name[n] = ..., with numbers, "text", variables, array items and
// nested calls as arguments. It translates them to C# on the library stand-in and hands that to the
// C# compiler. Usage: SmallBasicCompiler.exe file.sb writes file.exe beside it.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.CSharp;

internal static class Compiler
{
    private static readonly Regex Token = new Regex(@"\G\s*(""[^""]*""|-?\d+(\.\d+)?|[A-Za-z_]\w*|[.()\[\],=])");

    private static int Main(string[] args)
    {
        var source = args[0];
        var variables = new SortedSet<string>();
        var body = new StringBuilder();
        var errors = new List<string>();
        var lines = File.ReadAllLines(source);
        for (var number = 1; number <= lines.Length; number++)
        {
            var text = lines[number - 1].Trim();
            // Only whole-line comments are skipped. Small Basic also allows a comment after a
            // statement, as in x = 1 ' note, but here the quote mark matches no token, so that
            // line is reported as an error.
            if (text.Length == 0 || text.StartsWith("'"))
            {
                continue;
            }
            try
            {
                body.AppendLine($"#line {number} \"{Path.GetFileName(source)}\"").AppendLine(new Statement(text, variables).Translate() + ";");
            }
            catch (FormatException)
            {
                errors.Add($"{source}({number}): this statement can't be compiled: {text}");
            }
        }
        if (errors.Count == 0)
        {
            var library = typeof(Microsoft.SmallBasic.Library.Primitive).Assembly.Location;
            var output = Path.ChangeExtension(source, ".exe");
            var program = "using Microsoft.SmallBasic.Library;\nstatic class _SmallBasicProgram\n{\n" +
                string.Concat(variables.Select(name => $"static Primitive @{name};\n")) +
                "[System.STAThread]\nstatic void Main()\n{\n" + body + "#line default\n" +
                "Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();\n}\n}\n";
            var options = new CompilerParameters(new[] { library }, output) { GenerateExecutable = true };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, program);
            errors.AddRange(result.Errors.Cast<CompilerError>().Where(error => !error.IsWarning).Select(error => $"{source}({error.Line}): {error.ErrorText}"));
            var copy = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(output)), Path.GetFileName(library));
            if (errors.Count == 0 && !File.Exists(copy))
            {
                File.Copy(library, copy);
            }
        }
        errors.ForEach(Console.Error.WriteLine);
        return errors.Count == 0 ? 0 : 1;
    }

    /// <summary>One line, read token by token and written out as C#; a token out of place throws FormatException.</summary>
    private sealed class Statement
    {
        private readonly List<string> tokens = new List<string>();
        private readonly SortedSet<string> variables;
        private int at;

        internal Statement(string text, SortedSet<string> variables)
        {
            this.variables = variables;
            for (var match = Token.Match(text); match.Success; match = match.NextMatch())
            {
                tokens.Add(match.Groups[1].Value);
                at = match.Index + match.Length;
            }
            if (text.Substring(at).Trim().Length > 0)
            {
                throw new FormatException();
            }
            at = 0;
        }

        internal string Translate()
        {
            var name = Name();
            string statement;
            if (Next("."))
            {
                // Object and member names are written out as typed and C# matches them by case, so
                // graphicswindow.title fails here, whereas Small Basic, which ignores case,
                // accepts it.
                var member = name + "." + Name();
                statement = Next("(") ? member + Arguments() : member + " = " + Expect("=") + Expression();
            }
            else
            {
                statement = Variable(name) + " = " + Expect("=") + Expression();
            }
            if (at < tokens.Count)
            {
                throw new FormatException();
            }
            return statement;
        }

        private string Expression()
        {
            var token = Take();
            if (token.StartsWith("\""))
            {
                return "@" + token;
            }
            if (char.IsDigit(token[token.Length - 1]) && !char.IsLetter(token[0]) && token[0] != '_')
            {
                return token;
            }
            at--;
            var name = Name();
            if (!Next("."))
            {
                return Variable(name);
            }
            var member = name + "." + Name();
            return Next("(") ? member + Arguments() : member;
        }

        private string Arguments()
        {
            var arguments = new List<string>();
            while (!Next(")"))
            {
                if (arguments.Count > 0)
                {
                    Expect(",");
                }
                arguments.Add(Expression());
            }
            return "(" + string.Join(", ", arguments) + ")";
        }

        private string Variable(string name)
        {
            // Each spelling becomes its own field, so Count and count are two variables here,
            // whereas Small Basic treats them as one.
            variables.Add(name);
            return "@" + name + (Next("[") ? "[" + Expression() + Expect("]") + "]" : "");
        }

        private string Name()
        {
            var token = Take();
            if (!char.IsLetter(token[0]) && token[0] != '_')
            {
                throw new FormatException();
            }
            return token;
        }

        private bool Next(string token)
        {
            var found = at < tokens.Count && tokens[at] == token;
            at += found ? 1 : 0;
            return found;
        }

        private string Expect(string token) => Next(token) ? "" : throw new FormatException();

        private string Take() => at < tokens.Count ? tokens[at++] : throw new FormatException();
    }
}

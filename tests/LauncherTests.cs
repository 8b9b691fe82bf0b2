/*
 * Checks that the launcher exe, run under mono with a prepared HOME, starts the bookmarker variant
 * chosen by which registry keys exist. The test fakes mono's per-user registry by creating key
 * directories under HOME. It then compiles four stub exes that each write their own name and
 * arguments into one shared file, runs the launcher, and waits for that record.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    public class LauncherTests
    {
        [Theory]
        [InlineData("", "pdb.exe")]
        [InlineData("software/adobe/acrobat reader", "pdbAdobe.exe")]
        [InlineData("software/caminova/document express djvu plug-in", "pdbCaminova.exe")]
        [InlineData("software/adobe/acrobat reader|software/caminova/document express djvu plug-in", "pdbAdobeCaminova.exe")]
        public void StartsTheVariantThatTheRegistryNames(string keys, string expected)
        {
            string dir = Paths.NewTempDir(), home = Paths.NewTempDir();
            // An empty keys string splits into one empty key, so only the CurrentUser directory is
            // created and no variant key exists.
            foreach (string key in keys.Split('|'))
                Directory.CreateDirectory(Path.Combine(home, ".mono/registry/CurrentUser", key));
            File.Copy(Path.Combine(Paths.Bin, "PdfDjvuBookmarker.exe"), Path.Combine(dir, "PdfDjvuBookmarker.exe"));
            string record = Path.Combine(dir, "started.txt");
            // Each variant is a small exe that writes its own name and arguments.
            foreach (string name in new[] { "pdb", "pdbAdobe", "pdbCaminova", "pdbAdobeCaminova" })
            {
                var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, name + ".exe") };
                var result = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                    "class P { static void Main(string[] a) { System.IO.File.WriteAllText(@\"" + record + "\", \"" + name
                    + ".exe|\" + string.Join(\" \", a)); } }");
                Assert.Empty(result.Errors);
            }

            // The path is quoted because it holds a space, and the record must show it arrived as
            // one argument. WaitForExit covers only the launcher, so the loop below polls for the
            // variant's record, up to 100 tries of 100 ms.
            Paths.RunMono(dir, "PdfDjvuBookmarker.exe", "\"/books/my book.pdf\"", home).WaitForExit();
            for (int i = 0; i < 100 && !File.Exists(record); i++)
                Thread.Sleep(100);

            Assert.Equal(expected + "|/books/my book.pdf", File.ReadAllText(record));
        }
    }
}

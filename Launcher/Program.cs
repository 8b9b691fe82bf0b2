/*
 * Picks which build of the bookmarker to launch from two registry subkeys under the current user's
 * SOFTWARE key, then starts it from the launcher's own folder. The executable name is pdb, plus
 * one suffix for each subkey found, plus .exe. Exactly one command-line argument is passed on
 * quoted; otherwise the program starts without arguments. Any exception is shown in a message box
 * with its stack trace.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PdfDjvuBookmarker {
    class Program {
        #region Methode

        #region Main
        static void Main(string[] args) {
            try
            {
                bool caminova = false;
                bool adobe = false;
                RegistryKey regKeyAdobe = Registry.CurrentUser.OpenSubKey("SOFTWARE").OpenSubKey("Adobe");
                if (regKeyAdobe != null) {
                    RegistryKey regKeyAdobeReader = regKeyAdobe.OpenSubKey("Acrobat Reader");
                    if (regKeyAdobeReader != null) {
                        adobe = true;
                    }
                }
                RegistryKey regKeyCaminova = Registry.CurrentUser.OpenSubKey("SOFTWARE").OpenSubKey("Caminova");
                if (regKeyCaminova != null) {
                    RegistryKey regKeyCaminovaDocExp = regKeyCaminova.OpenSubKey("Document Express DjVu Plug-in");
                    if (regKeyCaminovaDocExp != null) {
                        caminova = true;
                    }
                }
                // With neither subkey present the name is pdb.exe; with both, the two suffixes are
                // appended in the order checked below.
                string filename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "pdb");
                if (adobe) {
                    filename += "Adobe";
                }
                if (caminova) {
                    filename += "Caminova";
                }
                filename += ".exe";

                // Zero or several arguments both lead to a start with no arguments, so extra
                // arguments are dropped.
                if (args.Length == 1) {
                    StartProgramm(filename, args[0]);
                } else {
                    System.Diagnostics.Process.Start(filename);
                }
            }
            catch (Exception Exp)
            {
                MessageBox.Show(Exp.Message + Environment.NewLine + Exp.StackTrace);
            }
        }
        #endregion
        #region StartProgramm
        /// <summary>
        /// Starts the program hidden with redirected streams and returns at once without waiting
        /// for it to exit.
        /// </summary>
        private static void StartProgramm(string fileName, string parameter) {
            Process extProcess = new Process();
            ProcessStartInfo processInfo = new ProcessStartInfo(fileName);
            processInfo.RedirectStandardError = true;
            processInfo.RedirectStandardOutput = true;
            processInfo.RedirectStandardInput = true;
            processInfo.UseShellExecute = false;
            processInfo.CreateNoWindow = true;
            // The argument is wrapped in quotes so a path containing spaces arrives as one
            // argument.
            processInfo.Arguments = "\"" + parameter + "\"";
            extProcess.StartInfo = processInfo;
            extProcess.Start();
        }
        #endregion

        #endregion
    }
}

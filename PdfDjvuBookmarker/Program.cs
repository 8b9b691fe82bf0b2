/*
 * Starts the application: installs a last-chance handler that shows the exception text in a
 * message box, then runs the main form with the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace PdfDjvuBookmarker
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(delegate (object sender, UnhandledExceptionEventArgs e)
            {
                // The message is shown only for exceptions that will end the process.
                if (e.IsTerminating)
                {
                    MessageBox.Show(e.ExceptionObject.ToString());
                }
            });

            // Visual styles and text rendering defaults must be set before the first form is
            // created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}

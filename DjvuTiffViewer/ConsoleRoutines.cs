/*
 * Converts single DjVu pages to TIFF files and reads a document's page count, both by running
 * batch scripts from the program folder in a hidden window and waiting for them to exit. Converted
 * pages are kept in the local application-data folder named by page number, so GetTifPage reuses
 * an existing file and only runs the script when it is missing. GetDjvuPagesCount deletes every
 * cached TIFF before counting, since the cache is keyed only by page number and not by document.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace DjvuTiffViewer
{
    static class ConsoleRoutines
    {
        public static string GetAppDataDir()
        {
            // Same folder as the bookmarker's working folder; the trailing backslash lets file
            // names be appended directly.
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Pdf & Djvu Bookmarker\";
        }
        public static string GetAppDir()
        {
            return Application.StartupPath + Path.DirectorySeparatorChar;
        }

        public static void ClearAllTiff()
        {
            string tmpdir = GetAppDataDir();
            if ( Directory.Exists(tmpdir) )
            {
               string[] files = Directory.GetFiles( tmpdir);
               foreach ( string file in files )
               {
                   // StartsWith matches both .tif and .tiff, case-sensitively, and only files at
                   // the top level of the folder are checked.
                   if ( Path.GetExtension( file ).StartsWith(".tif") )
                   {
                       File.Delete(file);
                   }
               }
            }
        }

        public static string GetTifPage( string djvuFileName,int djvuPage)
        {
            // The name depends only on the page number, e.g. page 5 becomes 5.tiff in the working
            // folder, whatever DjVu file it came from.
            string tifname = GetAppDataDir() + djvuPage.ToString() + ".tiff";
            if (File.Exists(tifname))
            {
                return tifname;
            }
                
            Process myProcess = new Process();
            // The script is found in the program folder, which is set as the working directory
            // below.
            ProcessStartInfo myProcessStartInfo = new ProcessStartInfo("extract.bat");
            myProcessStartInfo.WorkingDirectory = GetAppDir();
            myProcessStartInfo.RedirectStandardError = true;
            myProcessStartInfo.RedirectStandardOutput = true;
            myProcessStartInfo.RedirectStandardInput = true;
            myProcessStartInfo.UseShellExecute = false;
            myProcessStartInfo.CreateNoWindow = true;
            // The script receives the DjVu file, the page number and the output path, each quoted.
            myProcessStartInfo.Arguments = "\"" + djvuFileName + "\" \"" + djvuPage.ToString() + "\" \"" + tifname + "\"";
            myProcess.StartInfo = myProcessStartInfo;
            myProcess.Start();
            // Both redirected streams are read asynchronously with no handler attached, so the
            // script's output is drained and dropped rather than filling the pipes while
            // WaitForExit blocks.
            myProcess.BeginOutputReadLine();
            myProcess.BeginErrorReadLine();
            myProcess.WaitForExit();
            myProcess.Dispose();
            // The existence of the output file is the only success test; an empty string signals
            // failure.
            if ( File.Exists( tifname ) )
            {
                return tifname;
            }
            else
            {
                return "";
            }
        }

        public static string GetDjvuPagesCount(string djvuFileName)
        {
            ClearAllTiff();
            Process myProcess = new Process();
            ProcessStartInfo myProcessStartInfo = new ProcessStartInfo("pagescnt.bat");
            myProcessStartInfo.WorkingDirectory = GetAppDir();
            myProcessStartInfo.RedirectStandardError = true;
            myProcessStartInfo.RedirectStandardOutput = true;
            myProcessStartInfo.RedirectStandardInput = true;
            myProcessStartInfo.UseShellExecute = false;
            myProcessStartInfo.CreateNoWindow = true;
            myProcessStartInfo.Arguments = "\"" + djvuFileName + "\"";
            myProcess.StartInfo = myProcessStartInfo;
            myProcess.Start();
            myProcess.BeginErrorReadLine();
            // Line breaks become ~ and empty pieces are removed, so the last non-empty line is
            // taken: output Loading, 12 and a final newline gives ~-joined Loading~12~, split to
            // Loading and 12, returning 12 as a string; no output gives 0.
            string output = myProcess.StandardOutput.ReadToEnd().Replace(Environment.NewLine, "~");
            string[] lines = output.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
            myProcess.WaitForExit();
            myProcess.Dispose();
            return lines.Length > 0 ? lines[lines.Length - 1] : "0";
        }
    }
}

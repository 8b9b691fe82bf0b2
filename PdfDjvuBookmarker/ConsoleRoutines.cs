/*
 * Manages the application's working folder under local application data and runs batch scripts
 * from the program folder that read or write DjVu data. Each script runs hidden, the call waits
 * for it to exit, and results are exchanged through files in the working folder. ExtractBookmarks
 * and ExtractChunks delete any old output first, then return its path only if the script wrote a
 * non-empty file, otherwise an empty string. EmbedDjvu passes an outline file to a script with a
 * set-outline command.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PdfDjvuBookmarker
{
    static class ConsoleRoutines
    {
        public static string GetAppDataDir()
        {
            // The path ends with a backslash so callers can append file names directly.
            return Environment.GetFolderPath(
                        Environment.SpecialFolder.LocalApplicationData) + @"\Pdf & Djvu Bookmarker\";
        }

        public static void DeleteTempDir()
        {
            DeleteDirWithSubdir(GetAppDataDir());
        }

        /// <summary>
        /// Deletes the files first, then each subfolder recursively, so the folder is empty when
        /// Directory.Delete runs; a missing folder is skipped.
        /// </summary>
        public static void DeleteDirWithSubdir(string parentDirName)
        {
            try
            {
                if (Directory.Exists(parentDirName))
                {
                    string[] files = Directory.GetFiles(parentDirName);
                    foreach (string file in files)
                        File.Delete(file);

                    string[] subDirs = Directory.GetDirectories(parentDirName);
                    foreach (string subDir in subDirs)
                        DeleteDirWithSubdir(subDir);

                    Directory.Delete(parentDirName);
                }
            }
            catch (Exception e)
            {
                // Any error stops the deletion at that point and is only shown to the user.
                MessageBox.Show(e.ToString());
            }
        }

        public static void CreateTempDir()
        {
            if (!Directory.Exists(GetAppDataDir()))
                Directory.CreateDirectory(GetAppDataDir());
        }

        public static string GetAppDir()
        {
            // Trailing separator added so file names can be appended; it is the scripts' working
            // directory, which a backslash would spoil outside Windows.
            return Application.StartupPath + Path.DirectorySeparatorChar;
        }

        public static void TryDeleteFile(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);
        }

        #region Djvu

        /// <summary>
        /// извлекаем закладки из Djvu и сохраняем в dsed
        /// </summary>
        /// <returns>имя файла dsed в случае успеха, пустая строка в случае неудачи</returns>
        public static string ExtractBookmarks(string djvuFileName)
        {
            Process prc = new Process();
            string bookmarkFileName = GetAppDataDir()+"bookmark.dsed";
            // Old output is removed first so a file left from an earlier run is never mistaken for
            // this run's result.
            TryDeleteFile(bookmarkFileName);
            // The script is looked up in the program folder, which is set as the working directory
            // below.
            ProcessStartInfo psInfo = new ProcessStartInfo("import.bat");

            psInfo.WorkingDirectory = GetAppDir();

            psInfo.RedirectStandardError = true;
            psInfo.RedirectStandardOutput = true;
            psInfo.RedirectStandardInput = true;
            psInfo.UseShellExecute = false;
            psInfo.CreateNoWindow = true;

            // The script receives the DjVu file then the output file, each quoted.
            psInfo.Arguments =
                "\"" + djvuFileName +
                "\" \"" + bookmarkFileName + "\"";
            prc.StartInfo = psInfo;
            prc.Start();
            prc.WaitForExit();
            prc.Close();

            FileInfo f = new FileInfo(bookmarkFileName);
            // A missing or empty output is treated as failure and deleted.
            if (f.Exists && f.Length > 0)
                return bookmarkFileName;
            else
            {
                TryDeleteFile(bookmarkFileName);
                return "";
            }
        }

        #endregion

        public static void EmbedDjvu(string djvuFileName, string dsedFileName)
        {
            // Embedding
            try
            {
                Process prc = new Process();
                ProcessStartInfo psInfo = new ProcessStartInfo("export.bat");
                // Redirected standard output is decoded with code page 1251.
                psInfo.StandardOutputEncoding = Encoding.GetEncoding(1251);

                psInfo.WorkingDirectory = GetAppDir();

                psInfo.RedirectStandardError = true;
                psInfo.RedirectStandardOutput = true;
                psInfo.RedirectStandardInput = true;
                psInfo.UseShellExecute = false;
                psInfo.CreateNoWindow = true;

                // The second argument is a command string; backslashes in the path are doubled, so
                // C:\a\b.dsed is passed as 'C:\\a\\b.dsed' inside it.
                psInfo.Arguments =
                    "\"" + djvuFileName +
                    "\" \"set-outline '" + dsedFileName.Replace("\\", "\\\\") +
                    "' \"";
                prc.StartInfo = psInfo;
                prc.Start();
                prc.WaitForExit();
                prc.Close();
            }
            catch (Exception ex)
            {
                // A failure to start the script is shown to the user rather than thrown.
                MessageBox.Show(ex.ToString());
            }
        }

        public static void ClearAllTiff()
        {
            string dir = GetAppDataDir();
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir);
                foreach (string file in files)
                {
                    // Matches ".tif" and ".tiff" extensions, case-sensitively, only in the top
                    // level of the working folder.
                    if (Path.GetExtension(file).StartsWith(".tif"))
                        File.Delete(file);
                }
            }
        }

        #region Djvu
        
        /// <summary>
        /// извлекаем список чанков из Djvu и сохраняем в текстовый файл
        /// </summary>
        /// <returns>имя файла в случае успеха, пустая строка в случае неудачи</returns>
        internal static string ExtractChunks(string djvuFileName)
        {
            Process prc = new Process();
            string chunksFileName = GetAppDataDir() + "chunks.txt";
            TryDeleteFile(chunksFileName);
            ProcessStartInfo psInfo = new ProcessStartInfo("getchunks.bat");

            psInfo.WorkingDirectory = GetAppDir();

            psInfo.RedirectStandardError = true;
            psInfo.RedirectStandardOutput = true;
            psInfo.RedirectStandardInput = true;
            psInfo.UseShellExecute = false;
            psInfo.CreateNoWindow = true;

            // Argument order is reversed from ExtractBookmarks: the output file comes first, then
            // the DjVu file.
            psInfo.Arguments =
                "\"" + chunksFileName +
                "\" \"" + djvuFileName + "\"";
            prc.StartInfo = psInfo;
            prc.Start();
            prc.WaitForExit();
            prc.Close();

            FileInfo f = new FileInfo(chunksFileName);
            if (f.Exists && f.Length > 0)
                return chunksFileName;
            else
            {
                TryDeleteFile(chunksFileName);
                return "";
            }
        }

        #endregion
    }
}

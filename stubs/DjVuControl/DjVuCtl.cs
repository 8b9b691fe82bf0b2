/*
 * Stands in for the DjVu browser plug-in's ActiveX control (CLSID 0e8d0700-75df-11d3-8b4a-0008c7450c4a),
 * which AxDJVUCONTROLLib.AxDjVuCtl hosts. It shows one page of the document named by SRC
 * ("file://" + path), rendered with DjVuLibre's ddjvu; page selects the page shown, the mouse wheel
 * turns pages, GetDocPagesCount answers the count from djvused, and every change of the shown page
 * raises PageChange through the sinks advised on its connection point. The other settings keep
 * the values they are given; the commands the program never gives are not provided.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using DJVUCONTROLLib;

namespace DjVuControl
{
    [Guid("0e8d0700-75df-11d3-8b4a-0008c7450c4a")]
    public class DjVuCtl : UserControl, IDjVuCtl, IConnectionPointContainer, IConnectionPoint
    {
        private readonly PictureBox _picture;
        private readonly Dictionary<int, _IDjVuCtlEvents> _sinks = new Dictionary<int, _IDjVuCtlEvents>();
        private int _nextCookie = 1;
        private string _src;
        private string _fileName;
        private int _pagesCount;
        private int _page;
        private string _layout;
        private string _lastError = "";

        public DjVuCtl()
        {
            _picture = new PictureBox();
            _picture.Dock = DockStyle.Fill;
            _picture.SizeMode = PictureBoxSizeMode.Zoom;
            _picture.BackColor = SystemColors.ControlDark;
            _picture.Click += delegate { Focus(); };
            Controls.Add(_picture);
        }

        #region Document and page

        /// <summary>Document address; a file:// address is opened and its first page shown.</summary>
        public string SRC
        {
            get { return _src; }
            set
            {
                _src = value;
                _fileName = value != null && value.StartsWith("file://") ? value.Substring(7) : value;
                _pagesCount = 0;
                _page = 0;
                _picture.Image = null;
                int count;
                string output = Run("djvused", "-e n \"" + _fileName + "\"");
                if (output != null && int.TryParse(output.Trim(), out count))
                {
                    _pagesCount = count;
                    ShowPage(1);
                }
            }
        }

        /// <summary>Number (1-based, as text) of the page shown; setting it shows that page.</summary>
        public string page
        {
            get { return _page.ToString(); }
            set
            {
                int number;
                if (int.TryParse(value, out number) && number >= 1 && number <= _pagesCount)
                    ShowPage(number);
            }
        }

        public int GetDocPagesCount()
        {
            return _pagesCount;
        }

        public string GetLastDjVuError()
        {
            return _lastError;
        }

        public string PageText
        {
            get { return _page > 0 ? Run("djvutxt", "--page=" + _page + " \"" + _fileName + "\"") : ""; }
        }

        public string SelectedText
        {
            get { return ""; }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int number = _page + (e.Delta < 0 ? 1 : -1);
            if (number >= 1 && number <= _pagesCount)
                ShowPage(number);
        }

        private void ShowPage(int number)
        {
            string tiffName = Path.Combine(Path.GetTempPath(), "djvuctl-" + Guid.NewGuid().ToString("N") + ".tiff");
            Size size = ClientSize.Width > 100 && ClientSize.Height > 100 ? ClientSize : new Size(1000, 1000);
            Run("ddjvu", "-format=tiff -page=" + number + " -size=" + size.Width + "x" + size.Height +
                " \"" + _fileName + "\" \"" + tiffName + "\"");
            if (!File.Exists(tiffName))
                return;
            using (FileStream stream = File.OpenRead(tiffName))
            using (Image image = Image.FromStream(stream))
            {
                Image old = _picture.Image;
                _picture.Image = new Bitmap(image);
                if (old != null)
                    old.Dispose();
            }
            File.Delete(tiffName);
            _page = number;
            foreach (_IDjVuCtlEvents sink in new List<_IDjVuCtlEvents>(_sinks.Values))
                sink.PageChange(number);
        }

        /// <summary>Runs a DjVuLibre tool and answers its output, or null when it fails.</summary>
        private string Run(string tool, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(tool, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            try
            {
                using (Process process = Process.Start(info))
                {
                    var error = process.StandardError.ReadToEndAsync();
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode == 0)
                        return output;
                    _lastError = error.Result.Trim();
                }
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
            }
            return null;
        }

        #endregion

        #region Settings kept as given

        public string Flags { get; set; }
        public string Align { get; set; }
        public string Cache { get; set; }
        public string Frame { get; set; }
        public string Highlight { get; set; }
        public string Keyboard { get; set; }
        public string Links { get; set; }
        public string Logo { get; set; }
        public string Menu { get; set; }
        public string Mode { get; set; }
        public string Passive { get; set; }
        public string ScrollBars { get; set; }
        public string Rotate { get; set; }
        public string Thumbnails { get; set; }
        public string Toolbar { get; set; }
        public string VAlign { get; set; }
        public string Zoom { get; set; }
        public string noMenu { get; set; }
        public string noScrollBars { get; set; }
        public string noToolbar { get; set; }
        public string NavPane { get; set; }
        public string MouseMode { get; set; }
        public string HAlign { get; set; }
        public double DisplayGamma { get; set; }
        public double PrintGamma { get; set; }
        public int PrintMatchScreen { get; set; }
        public int PrintHighQuality { get; set; }
        public short MagSize { get; set; }
        public short MagZoom { get; set; }
        public int ZoomFast { get; set; }
        public int HyperlinkSimpleBorder { get; set; }
        public string HyperlinkShowAllKey { get; set; }
        public int ThumbnailFast { get; set; }
        public int ThumbnailSmart { get; set; }
        public int MaxCacheSize { get; set; }
        public string HelpURL { get; set; }
        public int PostError { get; set; }
        public string LogoImage { get; set; }
        public string DisplayMode { get; set; }
        public string ShowPosition { get; set; }
        public string Prefetch { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string ExpiryDate { get; set; }
        public uint TextHighlightColor { get; set; }
        public int TextHighlightOpacity { get; set; }
        public int PrintZoomType { get; set; }
        public int PrintAutoRotate { get; set; }

        string IDjVuCtl.Layout
        {
            get { return _layout; }
            set { _layout = value; }
        }

        #endregion

        #region Commands the program never gives

        public void SaveAs(string filename, string doctype)
        {
            throw NotProvided();
        }

        public void CopySelectedText()
        {
            throw NotProvided();
        }

        public void SelectAllText()
        {
            throw NotProvided();
        }

        public void UnSelectText()
        {
            throw NotProvided();
        }

        public void CopyImage()
        {
            throw NotProvided();
        }

        public void ExportImageAs(string filename, string fmt)
        {
            throw NotProvided();
        }

        public void HighlightTerm(string exp, int bMatchCase, int bMatchWord, int allMatches, uint color)
        {
            throw NotProvided();
        }

        public void AddHighlightRect(int x, int y, int w, int h, int color)
        {
            throw NotProvided();
        }

        public void RemoveAllHighlightRect()
        {
            throw NotProvided();
        }

        public void RestoreDefaults()
        {
            throw NotProvided();
        }

        public void ClearCache()
        {
            throw NotProvided();
        }

        public void PrintDocTo(int startPage, int endPage, string zoom, string printerName, string option)
        {
            throw NotProvided();
        }

        public void ShowMagnifier(int show)
        {
            throw NotProvided();
        }

        public void RotateBy(string angle)
        {
            throw NotProvided();
        }

        public void CmdHelp()
        {
            throw NotProvided();
        }

        public void CmdPageInfo()
        {
            throw NotProvided();
        }

        public void CmdDocInfo()
        {
            throw NotProvided();
        }

        public void CmdSavePageAs()
        {
            throw NotProvided();
        }

        public void CmdSaveDocAs()
        {
            throw NotProvided();
        }

        public void CmdFind()
        {
            throw NotProvided();
        }

        public void CmdExportToFile()
        {
            throw NotProvided();
        }

        public void CmdPrint()
        {
            throw NotProvided();
        }

        public void CmdPreferences()
        {
            throw NotProvided();
        }

        public void CmdAboutDjVu()
        {
            throw NotProvided();
        }

        public void ScrollImage(int dx, int dy)
        {
            throw NotProvided();
        }

        public void NavView(short np)
        {
            throw NotProvided();
        }

        public short GetDocFormatVersion()
        {
            throw NotProvided();
        }

        public short GetPageResolution()
        {
            throw NotProvided();
        }

        public int GetPageLength()
        {
            throw NotProvided();
        }

        public int GetPageWidth()
        {
            throw NotProvided();
        }

        public string GetDocType()
        {
            throw NotProvided();
        }

        private static Exception NotProvided()
        {
            return new NotSupportedException("The DjVu control stand-in does not provide this command.");
        }

        #endregion

        #region Connection point for _IDjVuCtlEvents

        void IConnectionPointContainer.EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw NotProvided();
        }

        void IConnectionPointContainer.FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IDjVuCtlEvents).GUID)
                throw new COMException("No connection point for {" + riid + "}", unchecked((int)0x80040200));
            ppCP = this;
        }

        void IConnectionPoint.GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IDjVuCtlEvents).GUID;
        }

        void IConnectionPoint.GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        void IConnectionPoint.Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = _nextCookie++;
            _sinks.Add(pdwCookie, (_IDjVuCtlEvents)pUnkSink);
        }

        void IConnectionPoint.Unadvise(int dwCookie)
        {
            _sinks.Remove(dwCookie);
        }

        void IConnectionPoint.EnumConnections(out IEnumConnections ppEnum)
        {
            throw NotProvided();
        }

        #endregion
    }
}

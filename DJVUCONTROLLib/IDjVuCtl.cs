/*
 * Interfaces and delegates of the DjVu viewer control's type library: the control's dispatch
 * interface with every property and method the wrapper calls, its outgoing event interface, the
 * event interface that the event provider implements with add_/remove_ methods, the print header
 * and footer settings passed to StartPagePrint, and one delegate per event.
 */
namespace DJVUCONTROLLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface of the DjVu viewer control. Properties carry the DispIds of the wrapper.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDjVuCtl
    {
        /// <summary>
        /// Calls through this IDispatch interface go by the DispId, not the name, so each number
        /// must equal the one the control assigns to that member; changing a number sends the call
        /// to a different property.
        /// </summary>
        [DispId(1)] string SRC { get; set; }
        [DispId(2)] string Flags { get; set; }
        [DispId(3)] string Align { get; set; }
        [DispId(4)] string Cache { get; set; }
        [DispId(5)] string Frame { get; set; }
        [DispId(6)] string Highlight { get; set; }
        [DispId(8)] string Keyboard { get; set; }
        [DispId(9)] string Links { get; set; }
        [DispId(10)] string Logo { get; set; }
        [DispId(11)] string Menu { get; set; }
        [DispId(12)] string Mode { get; set; }
        /// <summary>
        /// Names such as page, noMenu, noScrollBars and noToolbar keep their lower-case spelling;
        /// because the DispId selects the member, renaming the property alone would not change
        /// which member is called.
        /// </summary>
        [DispId(13)] string page { get; set; }
        [DispId(14)] string Passive { get; set; }
        [DispId(15)] string ScrollBars { get; set; }
        [DispId(16)] string Rotate { get; set; }
        [DispId(17)] string Thumbnails { get; set; }
        [DispId(18)] string Toolbar { get; set; }
        [DispId(19)] string VAlign { get; set; }
        [DispId(20)] string Zoom { get; set; }
        [DispId(21)] string noMenu { get; set; }
        [DispId(22)] string noScrollBars { get; set; }
        [DispId(23)] string noToolbar { get; set; }
        [DispId(24)] string NavPane { get; set; }
        [DispId(25)] string MouseMode { get; set; }
        [DispId(34)] string HAlign { get; set; }
        /// <summary>
        /// Not every setting is a string: DisplayGamma and PrintGamma are doubles, MagSize and
        /// MagZoom are shorts, and TextHighlightColor is a uint, so callers must supply values of
        /// the declared type.
        /// </summary>
        [DispId(35)] double DisplayGamma { get; set; }
        [DispId(36)] double PrintGamma { get; set; }
        [DispId(37)] int PrintMatchScreen { get; set; }
        [DispId(38)] int PrintHighQuality { get; set; }
        [DispId(39)] short MagSize { get; set; }
        [DispId(40)] short MagZoom { get; set; }
        [DispId(41)] int ZoomFast { get; set; }
        [DispId(42)] int HyperlinkSimpleBorder { get; set; }
        [DispId(43)] string HyperlinkShowAllKey { get; set; }
        [DispId(44)] int ThumbnailFast { get; set; }
        [DispId(45)] int ThumbnailSmart { get; set; }
        [DispId(46)] int MaxCacheSize { get; set; }
        [DispId(47)] string HelpURL { get; set; }
        [DispId(48)] int PostError { get; set; }
        [DispId(77)] string LogoImage { get; set; }
        [DispId(79)] string DisplayMode { get; set; }
        [DispId(81)] string ShowPosition { get; set; }
        /// <summary>
        /// PageText and SelectedText have getters only, so callers can read the text but never
        /// assign it.
        /// </summary>
        [DispId(82)] string PageText { get; }
        [DispId(83)] string SelectedText { get; }
        [DispId(84)] string Layout { get; set; }
        [DispId(85)] string Prefetch { get; set; }
        [DispId(87)] string UserId { get; set; }
        [DispId(88)] string Password { get; set; }
        [DispId(89)] string ExpiryDate { get; set; }
        /// <summary>
        /// TextHighlightColor and HighlightTerm take a color as uint, while AddHighlightRect takes
        /// an int, so passing one color value to both needs a cast.
        /// </summary>
        [DispId(90)] uint TextHighlightColor { get; set; }
        [DispId(91)] int TextHighlightOpacity { get; set; }
        [DispId(92)] int PrintZoomType { get; set; }
        [DispId(93)] int PrintAutoRotate { get; set; }

        void SaveAs(string filename, string doctype);
        void CopySelectedText();
        void SelectAllText();
        void UnSelectText();
        void CopyImage();
        void ExportImageAs(string filename, string fmt);
        /// <summary>
        /// HighlightTerm takes its match-case, match-word and all-matches options as ints, not
        /// bools, as its dispatch signature declares them.
        /// </summary>
        void HighlightTerm(string exp, int bMatchCase, int bMatchWord, int allMatches, uint color);
        void AddHighlightRect(int x, int y, int w, int h, int color);
        void RemoveAllHighlightRect();
        void RestoreDefaults();
        void ClearCache();
        void PrintDocTo(int startPage, int endPage, string zoom, string printerName, string option);
        void ShowMagnifier(int show);
        string GetLastDjVuError();
        void RotateBy(string angle);
        void CmdHelp();
        void CmdPageInfo();
        void CmdDocInfo();
        void CmdSavePageAs();
        void CmdSaveDocAs();
        void CmdFind();
        void CmdExportToFile();
        void CmdPrint();
        void CmdPreferences();
        void CmdAboutDjVu();
        void ScrollImage(int dx, int dy);
        void NavView(short np);
        /// <summary>
        /// Document and page queries return their values directly: the page count, page length and
        /// page width as int, the format version and resolution as short, and the document type as
        /// a string.
        /// </summary>
        int GetDocPagesCount();
        short GetDocFormatVersion();
        short GetPageResolution();
        int GetPageLength();
        int GetPageWidth();
        string GetDocType();
    }

    /// <summary>
    /// Outgoing event interface of the control; sinks advise on the connection point with this IID.
    /// </summary>
    [Guid("6cf51ffd-29ba-41b4-ae45-9dbb5e6592ea")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IDjVuCtlEvents
    {
        /// <summary>
        /// Each method here is an event the control raises to sinks advised on this interface's
        /// connection point, which the GUID above identifies.
        /// </summary>
        void PageChange(int page);
        void ZoomChange(string zoom);
        void DisplayModeChange(string mode);
        void BackForwardChange(string state);
        void ScrollEvent(string position);
        /// <summary>
        /// The ref parameters are passed back to the control when the handler returns, so a handler
        /// can change handled, link, target or description.
        /// </summary>
        void HyperlinkClick(ref bool handled, ref string link, ref string target, ref string description);
        void PlugInError(string message);
        void LayoutChange(string layout);
        /// <summary>
        /// RequestPassword passes a URL and two ints and has no ref parameter, so a handler cannot
        /// answer through the event itself.
        /// </summary>
        void RequestPassword(string bstrUrl, int nRegId, int nReTry);
        /// <summary>
        /// bOpenIt is by reference, so the value a handler leaves in it is what the control reads
        /// afterwards.
        /// </summary>
        void DocumentExpired(string bstrUrl, ref bool bOpenIt);
        /// <summary>
        /// config is passed to handlers as it comes from the control, and bContinue is by
        /// reference, so the value a handler leaves in it is returned to the control.
        /// </summary>
        void StartPagePrint(int page, IDjVuPrintHeaderFooterConfig config, ref bool bContinue);
        void EndPagePrint(bool success);
        void StartDocPrint();
        void EndDocPrint();
    }

    /// <summary>
    /// Managed view of the events: one add_ and one remove_ method per event, as the event
    /// provider declares them.
    /// </summary>
    [ComEventInterface(typeof(_IDjVuCtlEvents), typeof(_IDjVuCtlEvents_EventProvider))]
    public interface _IDjVuCtlEvents_Event
    {
        /// <summary>
        /// The ComEventInterface attribute ties this interface to the event provider: subscribing a
        /// .NET event calls the matching add_ method and unsubscribing calls remove_, each taking
        /// the handler delegate.
        /// </summary>
        void add_PageChange(_IDjVuCtlEvents_PageChangeEventHandler NewSink);
        void remove_PageChange(_IDjVuCtlEvents_PageChangeEventHandler NewSink);
        void add_ZoomChange(_IDjVuCtlEvents_ZoomChangeEventHandler NewSink);
        void remove_ZoomChange(_IDjVuCtlEvents_ZoomChangeEventHandler NewSink);
        void add_DisplayModeChange(_IDjVuCtlEvents_DisplayModeChangeEventHandler NewSink);
        void remove_DisplayModeChange(_IDjVuCtlEvents_DisplayModeChangeEventHandler NewSink);
        void add_BackForwardChange(_IDjVuCtlEvents_BackForwardChangeEventHandler NewSink);
        void remove_BackForwardChange(_IDjVuCtlEvents_BackForwardChangeEventHandler NewSink);
        void add_ScrollEvent(_IDjVuCtlEvents_ScrollEventEventHandler NewSink);
        void remove_ScrollEvent(_IDjVuCtlEvents_ScrollEventEventHandler NewSink);
        void add_HyperlinkClick(_IDjVuCtlEvents_HyperlinkClickEventHandler NewSink);
        void remove_HyperlinkClick(_IDjVuCtlEvents_HyperlinkClickEventHandler NewSink);
        void add_PlugInError(_IDjVuCtlEvents_PlugInErrorEventHandler NewSink);
        void remove_PlugInError(_IDjVuCtlEvents_PlugInErrorEventHandler NewSink);
        void add_LayoutChange(_IDjVuCtlEvents_LayoutChangeEventHandler NewSink);
        void remove_LayoutChange(_IDjVuCtlEvents_LayoutChangeEventHandler NewSink);
        void add_RequestPassword(_IDjVuCtlEvents_RequestPasswordEventHandler NewSink);
        void remove_RequestPassword(_IDjVuCtlEvents_RequestPasswordEventHandler NewSink);
        void add_DocumentExpired(_IDjVuCtlEvents_DocumentExpiredEventHandler NewSink);
        void remove_DocumentExpired(_IDjVuCtlEvents_DocumentExpiredEventHandler NewSink);
        void add_StartPagePrint(_IDjVuCtlEvents_StartPagePrintEventHandler NewSink);
        void remove_StartPagePrint(_IDjVuCtlEvents_StartPagePrintEventHandler NewSink);
        void add_EndPagePrint(_IDjVuCtlEvents_EndPagePrintEventHandler NewSink);
        void remove_EndPagePrint(_IDjVuCtlEvents_EndPagePrintEventHandler NewSink);
        void add_StartDocPrint(_IDjVuCtlEvents_StartDocPrintEventHandler NewSink);
        void remove_StartDocPrint(_IDjVuCtlEvents_StartDocPrintEventHandler NewSink);
        void add_EndDocPrint(_IDjVuCtlEvents_EndDocPrintEventHandler NewSink);
        void remove_EndDocPrint(_IDjVuCtlEvents_EndDocPrintEventHandler NewSink);
    }

    /// <summary>
    /// Header and footer settings of a printed page; the code only passes it on.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDjVuPrintHeaderFooterConfig
    {
    }

    /// <summary>
    /// The delegates carry the parameters of the matching event methods, including the by-reference
    /// ones, so handlers see the values the control sends.
    /// </summary>
    public delegate void _IDjVuCtlEvents_PageChangeEventHandler(int page);
    public delegate void _IDjVuCtlEvents_ZoomChangeEventHandler(string zoom);
    public delegate void _IDjVuCtlEvents_DisplayModeChangeEventHandler(string mode);
    public delegate void _IDjVuCtlEvents_BackForwardChangeEventHandler(string state);
    public delegate void _IDjVuCtlEvents_ScrollEventEventHandler(string position);
    /// <summary>
    /// All four HyperlinkClick parameters are ref, so a handler can both read and replace them.
    /// </summary>
    public delegate void _IDjVuCtlEvents_HyperlinkClickEventHandler(ref bool handled, ref string link, ref string target, ref string description);
    public delegate void _IDjVuCtlEvents_PlugInErrorEventHandler(string message);
    public delegate void _IDjVuCtlEvents_LayoutChangeEventHandler(string layout);
    public delegate void _IDjVuCtlEvents_RequestPasswordEventHandler(string bstrUrl, int nRegId, int nReTry);
    public delegate void _IDjVuCtlEvents_DocumentExpiredEventHandler(string bstrUrl, out bool bOpenIt);
    /// <summary>
    /// StartPagePrint handlers receive the page number, the header and footer settings, and a ref
    /// flag they may change.
    /// </summary>
    public delegate void _IDjVuCtlEvents_StartPagePrintEventHandler(int page, IDjVuPrintHeaderFooterConfig config, ref bool bContinue);
    public delegate void _IDjVuCtlEvents_EndPagePrintEventHandler(bool success);
    public delegate void _IDjVuCtlEvents_StartDocPrintEventHandler();
    public delegate void _IDjVuCtlEvents_EndDocPrintEventHandler();
}

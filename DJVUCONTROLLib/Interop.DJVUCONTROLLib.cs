/*
 * Receives the DjVu control's notifications through the _IDjVuCtlEvents interface and passes each
 * one on to a matching delegate field. Each interface method checks its own field and, when it is
 * set, invokes it with the same arguments. When the field is null the call does nothing and leaves
 * any ref argument as the caller passed it. The fields are public, so code elsewhere attaches
 * handlers by assigning them. The internal constructor starts every delegate at null and the
 * cookie at 0.
 */
namespace DJVUCONTROLLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the implemented _IDjVuCtlEvents interface rather
    /// than an automatically built class interface, and FHidden marks the type as hidden in the
    /// type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IDjVuCtlEvents_SinkHelper : _IDjVuCtlEvents
    {
        /// <summary>
        /// Each delegate field backs exactly one event method below, and a null field means that
        /// event is silently dropped. A multicast delegate stored here runs all of its handlers in
        /// order.
        /// </summary>
        public DJVUCONTROLLib._IDjVuCtlEvents_PageChangeEventHandler m_PageChangeDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_ZoomChangeEventHandler m_ZoomChangeDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_DisplayModeChangeEventHandler m_DisplayModeChangeDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_BackForwardChangeEventHandler m_BackForwardChangeDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_ScrollEventEventHandler m_ScrollEventDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_HyperlinkClickEventHandler m_HyperlinkClickDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_PlugInErrorEventHandler m_PlugInErrorDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_LayoutChangeEventHandler m_LayoutChangeDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_RequestPasswordEventHandler m_RequestPasswordDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_DocumentExpiredEventHandler m_DocumentExpiredDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_StartPagePrintEventHandler m_StartPagePrintDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_EndPagePrintEventHandler m_EndPagePrintDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_StartDocPrintEventHandler m_StartDocPrintDelegate;
        
        public DJVUCONTROLLib._IDjVuCtlEvents_EndDocPrintEventHandler m_EndDocPrintDelegate;
        
        /// <summary>
        /// Integer kept alongside the delegates; the constructor sets it to 0 and no method in this
        /// class reads or changes it.
        /// </summary>
        public int m_dwCookie;
        
        public void PageChange(int page)
        {
            if ((this.m_PageChangeDelegate != null))
            {
                this.m_PageChangeDelegate.Invoke(page);
                return;
            }
        }
        
        public void ZoomChange(string zoom)
        {
            if ((this.m_ZoomChangeDelegate != null))
            {
                this.m_ZoomChangeDelegate.Invoke(zoom);
                return;
            }
        }
        
        public void DisplayModeChange(string mode)
        {
            if ((this.m_DisplayModeChangeDelegate != null))
            {
                this.m_DisplayModeChangeDelegate.Invoke(mode);
                return;
            }
        }
        
        public void BackForwardChange(string state)
        {
            if ((this.m_BackForwardChangeDelegate != null))
            {
                this.m_BackForwardChangeDelegate.Invoke(state);
                return;
            }
        }
        
        public void ScrollEvent(string position)
        {
            if ((this.m_ScrollEventDelegate != null))
            {
                this.m_ScrollEventDelegate.Invoke(position);
                return;
            }
        }
        
        /// <summary>
        /// All four arguments are by reference, so a handler can set handled or rewrite link,
        /// target and description, and those values reach the caller. With several handlers
        /// attached, each one sees what the previous handler left.
        /// </summary>
        public void HyperlinkClick(ref bool handled, ref string link, ref string target, ref string description)
        {
            if ((this.m_HyperlinkClickDelegate != null))
            {
                this.m_HyperlinkClickDelegate.Invoke(ref handled, ref link, ref target, ref description);
                return;
            }
        }
        
        public void PlugInError(string message)
        {
            if ((this.m_PlugInErrorDelegate != null))
            {
                this.m_PlugInErrorDelegate.Invoke(message);
                return;
            }
        }
        
        public void LayoutChange(string layout)
        {
            if ((this.m_LayoutChangeDelegate != null))
            {
                this.m_LayoutChangeDelegate.Invoke(layout);
                return;
            }
        }
        
        public void RequestPassword(string bstrUrl, int nRegId, int nReTry)
        {
            if ((this.m_RequestPasswordDelegate != null))
            {
                this.m_RequestPasswordDelegate.Invoke(bstrUrl, nRegId, nReTry);
                return;
            }
        }
        
        /// <summary>
        /// The delegate takes bOpenIt as out, so an attached handler must assign it and the
        /// caller's incoming value is discarded. With no handler attached, the caller's value comes
        /// back untouched.
        /// </summary>
        public void DocumentExpired(string bstrUrl, ref bool bOpenIt)
        {
            if ((this.m_DocumentExpiredDelegate != null))
            {
                this.m_DocumentExpiredDelegate(bstrUrl, out bOpenIt);
                return;
            }
        }
        
        /// <summary>
        /// bContinue is by reference, so a handler can change it and the caller sees the new value;
        /// page and config are handed over as received.
        /// </summary>
        public void StartPagePrint(int page, DJVUCONTROLLib.IDjVuPrintHeaderFooterConfig config, ref bool bContinue)
        {
            if ((this.m_StartPagePrintDelegate != null))
            {
                this.m_StartPagePrintDelegate.Invoke(page, config, ref bContinue);
                return;
            }
        }
        
        public void EndPagePrint(bool success)
        {
            if ((this.m_EndPagePrintDelegate != null))
            {
                this.m_EndPagePrintDelegate.Invoke(success);
                return;
            }
        }
        
        /// <summary>
        /// StartDocPrint and EndDocPrint carry no arguments, so a handler learns only that the
        /// event happened.
        /// </summary>
        public void StartDocPrint()
        {
            if ((this.m_StartDocPrintDelegate != null))
            {
                this.m_StartDocPrintDelegate.Invoke();
                return;
            }
        }
        
        public void EndDocPrint()
        {
            if ((this.m_EndDocPrintDelegate != null))
            {
                this.m_EndDocPrintDelegate.Invoke();
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create the helper. Because every delegate
        /// starts null, no event reaches any handler until a field is assigned.
        /// </summary>
        internal _IDjVuCtlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PageChangeDelegate = null;
            this.m_ZoomChangeDelegate = null;
            this.m_DisplayModeChangeDelegate = null;
            this.m_BackForwardChangeDelegate = null;
            this.m_ScrollEventDelegate = null;
            this.m_HyperlinkClickDelegate = null;
            this.m_PlugInErrorDelegate = null;
            this.m_LayoutChangeDelegate = null;
            this.m_RequestPasswordDelegate = null;
            this.m_DocumentExpiredDelegate = null;
            this.m_StartPagePrintDelegate = null;
            this.m_EndPagePrintDelegate = null;
            this.m_StartDocPrintDelegate = null;
            this.m_EndDocPrintDelegate = null;
        }
    }
}

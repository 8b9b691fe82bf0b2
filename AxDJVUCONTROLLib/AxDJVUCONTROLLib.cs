/*
 * Turns calls on the DjVu control's COM event interface into .NET events. The control calls a
 * method on AxDjVuCtlEventMulticaster. That method packs the arguments into a new instance of one
 * of the argument classes below and passes it to a RaiseOn method of the owning AxDjVuCtl, using
 * the owner as sender. The argument classes only hold public fields, so handlers can both read and
 * change them. For the three callbacks with ref parameters (HyperlinkClick, DocumentExpired and
 * StartPagePrint), the multicaster copies fields back into those parameters after the raise call
 * returns, which is how a handler's answer reaches the control. The delegates at the end give the
 * handler signature for each argument class.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DJVUCONTROLLib;

namespace AxDJVUCONTROLLib
{
    /// <summary>
    /// Event arguments for the PageChange event.
    /// </summary>
    public class _IDjVuCtlEvents_PageChangeEvent
    {
        public int newpage;
        public _IDjVuCtlEvents_PageChangeEvent(int newpage)
        {
            this.newpage = newpage;
        }
    }

    /// <summary>
    /// Event arguments for the ZoomChange event.
    /// </summary>
    public class _IDjVuCtlEvents_ZoomChangeEvent
    {
        public string newzoom;
        public _IDjVuCtlEvents_ZoomChangeEvent(string newzoom)
        {
            this.newzoom = newzoom;
        }
    }

    /// <summary>
    /// Event arguments for the DisplayModeChange event.
    /// </summary>
    public class _IDjVuCtlEvents_DisplayModeChangeEvent
    {
        public string newmode;
        public _IDjVuCtlEvents_DisplayModeChangeEvent(string newmode)
        {
            this.newmode = newmode;
        }
    }

    /// <summary>
    /// Event arguments for the BackForwardChange event.
    /// </summary>
    public class _IDjVuCtlEvents_BackForwardChangeEvent
    {
        public string backforward;
        public _IDjVuCtlEvents_BackForwardChangeEvent(string backforward)
        {
            this.backforward = backforward;
        }
    }

    /// <summary>
    /// Event arguments for the ScrollEvent event.
    /// </summary>
    public class _IDjVuCtlEvents_ScrollEventEvent
    {
        public string hv;
        public _IDjVuCtlEvents_ScrollEventEvent(string hv)
        {
            this.hv = hv;
        }
    }

    /// <summary>
    /// Event arguments for the HyperlinkClick event.
    /// </summary>
    public class _IDjVuCtlEvents_HyperlinkClickEvent
    {
        /// <summary>
        /// Starts as the control's value and, with the three strings below, is copied back to the
        /// control's ref arguments after handlers run, so a handler may change any of the four.
        /// </summary>
        public bool valBOOL;
        public string valUrl;
        public string valTarget;
        public string valComment;
        public _IDjVuCtlEvents_HyperlinkClickEvent(bool valBOOL, string valUrl, string valTarget, string valComment)
        {
            this.valBOOL = valBOOL;
            this.valUrl = valUrl;
            this.valTarget = valTarget;
            this.valComment = valComment;
        }
    }

    /// <summary>
    /// Event arguments for the PlugInError event.
    /// </summary>
    public class _IDjVuCtlEvents_PlugInErrorEvent
    {
        public string bstrVal;
        public _IDjVuCtlEvents_PlugInErrorEvent(string bstrVal)
        {
            this.bstrVal = bstrVal;
        }
    }

    /// <summary>
    /// Event arguments for the LayoutChange event.
    /// </summary>
    public class _IDjVuCtlEvents_LayoutChangeEvent
    {
        public string bstrVal;
        public _IDjVuCtlEvents_LayoutChangeEvent(string bstrVal)
        {
            this.bstrVal = bstrVal;
        }
    }

    /// <summary>
    /// Event arguments for the RequestPassword event.
    /// </summary>
    public class _IDjVuCtlEvents_RequestPasswordEvent
    {
        public string bstrUrl;
        public int nRegId;
        public int nReTry;
        public _IDjVuCtlEvents_RequestPasswordEvent(string bstrUrl, int nRegId, int nReTry)
        {
            this.bstrUrl = bstrUrl;
            this.nRegId = nRegId;
            this.nReTry = nReTry;
        }
    }

    /// <summary>
    /// Event arguments for the DocumentExpired event.
    /// </summary>
    public class _IDjVuCtlEvents_DocumentExpiredEvent
    {
        public string bstrUrl;
        /// <summary>
        /// The constructor does not set this, so it stays false unless a handler assigns it, and
        /// that value is what DocumentExpired hands back to the control.
        /// </summary>
        public bool bOpenIt;
        public _IDjVuCtlEvents_DocumentExpiredEvent(string bstrUrl)
        {
            this.bstrUrl = bstrUrl;
        }
    }

    /// <summary>
    /// Event arguments for the StartPagePrint event.
    /// </summary>
    public class _IDjVuCtlEvents_StartPagePrintEvent
    {
        public int page;
        public IDjVuPrintHeaderFooterConfig config;
        /// <summary>
        /// Starts as the value the control passed in and is copied back after handlers run, so a
        /// handler that leaves it alone passes the control's own value straight through.
        /// </summary>
        public bool bContinue;
        public _IDjVuCtlEvents_StartPagePrintEvent(int page, IDjVuPrintHeaderFooterConfig config, bool bContinue)
        {
            this.page = page;
            this.config = config;
            this.bContinue = bContinue;
        }
    }

    /// <summary>
    /// Event arguments for the EndPagePrint event.
    /// </summary>
    public class _IDjVuCtlEvents_EndPagePrintEvent
    {
        public bool bSuccess;
        public _IDjVuCtlEvents_EndPagePrintEvent(bool bSuccess)
        {
            this.bSuccess = bSuccess;
        }
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM sees this class only through the interfaces it implements,
    /// here _IDjVuCtlEvents, the event sink the control calls into.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDjVuCtlEventMulticaster : _IDjVuCtlEvents
    {
        /// <summary>
        /// The owning control. Every callback forwards to one of its RaiseOn methods with this
        /// object as sender, so handlers see the control rather than this sink.
        /// </summary>
        private AxDjVuCtl parent;

        public AxDjVuCtlEventMulticaster(AxDjVuCtl parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Callbacks without ref parameters are one-way: the argument object is dropped after the
        /// raise call, so a handler's changes to its fields never reach the control.
        /// </summary>
        public virtual void PageChange(int newpage)
        {
            var e = new _IDjVuCtlEvents_PageChangeEvent(newpage);
            parent.RaiseOnPageChange(parent, e);
        }

        public virtual void ZoomChange(string newzoom)
        {
            var e = new _IDjVuCtlEvents_ZoomChangeEvent(newzoom);
            parent.RaiseOnZoomChange(parent, e);
        }

        public virtual void DisplayModeChange(string newmode)
        {
            var e = new _IDjVuCtlEvents_DisplayModeChangeEvent(newmode);
            parent.RaiseOnDisplayModeChange(parent, e);
        }

        public virtual void BackForwardChange(string backforward)
        {
            var e = new _IDjVuCtlEvents_BackForwardChangeEvent(backforward);
            parent.RaiseOnBackForwardChange(parent, e);
        }

        public virtual void ScrollEvent(string hv)
        {
            var e = new _IDjVuCtlEvents_ScrollEventEvent(hv);
            parent.RaiseOnScrollEvent(parent, e);
        }

        /// <summary>
        /// All four values are written back after raising. For example, a handler that sets valBOOL
        /// to false and leaves the strings alone returns false together with the original URL,
        /// target and comment.
        /// </summary>
        public virtual void HyperlinkClick(ref bool valBOOL, ref string valUrl, ref string valTarget, ref string valComment)
        {
            var e = new _IDjVuCtlEvents_HyperlinkClickEvent(valBOOL, valUrl, valTarget, valComment);
            parent.RaiseOnHyperlinkClick(parent, e);
            valBOOL = e.valBOOL;
            valUrl = e.valUrl;
            valTarget = e.valTarget;
            valComment = e.valComment;
        }

        public virtual void PlugInError(string bstrVal)
        {
            var e = new _IDjVuCtlEvents_PlugInErrorEvent(bstrVal);
            parent.RaiseOnPlugInError(parent, e);
        }

        public virtual void LayoutChange(string bstrVal)
        {
            var e = new _IDjVuCtlEvents_LayoutChangeEvent(bstrVal);
            parent.RaiseOnLayoutChange(parent, e);
        }

        /// <summary>
        /// The argument object is not read after raising, so anything a handler writes into its
        /// fields stays on the .NET side.
        /// </summary>
        public virtual void RequestPassword(string bstrUrl, int nRegId, int nReTry)
        {
            var e = new _IDjVuCtlEvents_RequestPasswordEvent(bstrUrl, nRegId, nReTry);
            parent.RaiseOnRequestPassword(parent, e);
        }

        /// <summary>
        /// Only the URL goes into the argument object. The incoming bOpenIt is ignored and
        /// overwritten with e.bOpenIt, which is false when no handler sets it to true.
        /// </summary>
        public virtual void DocumentExpired(string bstrUrl, ref bool bOpenIt)
        {
            var e = new _IDjVuCtlEvents_DocumentExpiredEvent(bstrUrl);
            parent.RaiseOnDocumentExpired(parent, e);
            bOpenIt = e.bOpenIt;
        }

        /// <summary>
        /// Unlike DocumentExpired, the incoming bContinue seeds the argument, so if no handler
        /// changes it the control gets back exactly what it sent.
        /// </summary>
        public virtual void StartPagePrint(int page, IDjVuPrintHeaderFooterConfig config, ref bool bContinue)
        {
            var e = new _IDjVuCtlEvents_StartPagePrintEvent(page, config, bContinue);
            parent.RaiseOnStartPagePrint(parent, e);
            bContinue = e.bContinue;
        }

        public virtual void EndPagePrint(bool bSuccess)
        {
            var e = new _IDjVuCtlEvents_EndPagePrintEvent(bSuccess);
            parent.RaiseOnEndPagePrint(parent, e);
        }

        public virtual void StartDocPrint()
        {
            // The document-level print callbacks carry no data, so a plain EventArgs is raised and
            // nothing is returned.
            var e = new EventArgs();
            parent.RaiseOnStartDocPrint(parent, e);
        }

        public virtual void EndDocPrint()
        {
            var e = new EventArgs();
            parent.RaiseOnEndDocPrint(parent, e);
        }
    }

    /// <summary>
    /// Handler types for the events raised through the multicaster. Each takes the sender and the
    /// matching argument class, whose fields a handler may change where the multicaster copies them
    /// back.
    /// </summary>
    public delegate void _IDjVuCtlEvents_BackForwardChangeEventHandler(object sender, _IDjVuCtlEvents_BackForwardChangeEvent e);

    public delegate void _IDjVuCtlEvents_DisplayModeChangeEventHandler(object sender, _IDjVuCtlEvents_DisplayModeChangeEvent e);

    public delegate void _IDjVuCtlEvents_DocumentExpiredEventHandler(object sender, _IDjVuCtlEvents_DocumentExpiredEvent e);

    public delegate void _IDjVuCtlEvents_EndPagePrintEventHandler(object sender, _IDjVuCtlEvents_EndPagePrintEvent e);

    public delegate void _IDjVuCtlEvents_HyperlinkClickEventHandler(object sender, _IDjVuCtlEvents_HyperlinkClickEvent e);

    public delegate void _IDjVuCtlEvents_LayoutChangeEventHandler(object sender, _IDjVuCtlEvents_LayoutChangeEvent e);

    public delegate void _IDjVuCtlEvents_PageChangeEventHandler(object sender, _IDjVuCtlEvents_PageChangeEvent e);

    public delegate void _IDjVuCtlEvents_PlugInErrorEventHandler(object sender, _IDjVuCtlEvents_PlugInErrorEvent e);

    public delegate void _IDjVuCtlEvents_RequestPasswordEventHandler(object sender, _IDjVuCtlEvents_RequestPasswordEvent e);

    public delegate void _IDjVuCtlEvents_ScrollEventEventHandler(object sender, _IDjVuCtlEvents_ScrollEventEvent e);

    public delegate void _IDjVuCtlEvents_StartPagePrintEventHandler(object sender, _IDjVuCtlEvents_StartPagePrintEvent e);

    public delegate void _IDjVuCtlEvents_ZoomChangeEventHandler(object sender, _IDjVuCtlEvents_ZoomChangeEvent e);
}

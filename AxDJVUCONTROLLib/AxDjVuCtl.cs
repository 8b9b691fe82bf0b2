/*
 * Wraps a COM ActiveX control, identified by a fixed CLSID, in a Windows Forms AxHost so that
 * managed code can set its properties, call its methods and subscribe to its events. AxHost drives
 * the lifecycle. AttachInterfaces stores the control's typed interface in ocx, CreateSink connects
 * an event sink to the control's event interface, and DetachSink disconnects it. Every property
 * accessor and every method in the Methods region checks ocx first and throws
 * InvalidActiveXStateException while it is null; otherwise it forwards the call unchanged. Events
 * flow the other way: the public events keep handlers in private delegate fields, and the internal
 * RaiseOn methods invoke those fields when they are non-null.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AxDJVUCONTROLLib
{
	/// <summary>
	/// AxHost wrapper through which the program calls the DjVu ActiveX control.
	/// </summary>
	[DesignTimeVisible(true)]
	[AxHost.ClsidAttribute("{0e8d0700-75df-11d3-8b4a-0008c7450c4a}")]
	public class AxDjVuCtl : AxHost
	{
        /// <summary>
        /// Typed COM interface of the hosted control. It is null until AttachInterfaces succeeds,
        /// and every property and method below refuses to run while it is null.
        /// </summary>
        private DJVUCONTROLLib.IDjVuCtl ocx = null;
        /// <summary>
        /// Sink object created in CreateSink with a reference to this wrapper and registered as the
        /// listener for the control's _IDjVuCtlEvents interface.
        /// </summary>
        private AxDjVuCtlEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection-point registration made in CreateSink. DetachSink calls Disconnect on it to
        /// stop event delivery. It stays null if CreateSink failed before assigning it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

	/// <summary>
	/// Backing delegate fields for the public events further down. Each event's add and remove
	/// accessors combine into or subtract from its field, and the matching RaiseOn method invokes
	/// it. A field is null while it has no subscribers.
	/// </summary>
	private _IDjVuCtlEvents_PageChangeEventHandler PageChangeEvent;
	private _IDjVuCtlEvents_ZoomChangeEventHandler ZoomChangeEvent;
	private _IDjVuCtlEvents_DisplayModeChangeEventHandler DisplayModeChangeEvent;
	private _IDjVuCtlEvents_BackForwardChangeEventHandler BackForwardChangeEvent;
	private _IDjVuCtlEvents_ScrollEventEventHandler ScrollEventEvent;
	private _IDjVuCtlEvents_HyperlinkClickEventHandler HyperlinkClickEvent;
	private _IDjVuCtlEvents_PlugInErrorEventHandler PlugInErrorEvent;
	private _IDjVuCtlEvents_LayoutChangeEventHandler LayoutChangeEvent;
	private _IDjVuCtlEvents_RequestPasswordEventHandler RequestPasswordEvent;
	private _IDjVuCtlEvents_DocumentExpiredEventHandler DocumentExpiredEvent;
	private _IDjVuCtlEvents_StartPagePrintEventHandler StartPagePrintEvent;
	private _IDjVuCtlEvents_EndPagePrintEventHandler EndPagePrintEvent;
	/// <summary>
	/// The two whole-document print events use plain System.EventHandler with EventArgs. The other
	/// events use delegate types generated for this library, which carry their own event argument
	/// classes.
	/// </summary>
	private System.EventHandler StartDocPrintEvent;
	private System.EventHandler EndDocPrintEvent;

		/// <summary>
		/// Passes the control's CLSID to AxHost; it is the same GUID as the ClsidAttribute on the
		/// class, without braces. Nothing else is set up here, so ocx stays null until AxHost calls
		/// AttachInterfaces after the COM object exists.
		/// </summary>
		public AxDjVuCtl() : base("0e8d0700-75df-11d3-8b4a-0008c7450c4a")
		{
		}

        #region PropertyMap
                
                

		/// <summary>
		/// DispId 1 on the control's dispatch interface. Like every property in this region, it is
		/// hidden from designer serialization, so a form designer writes no value for it into
		/// generated code. It has to be set in code once the control is created. The string goes
		/// through without any check by this wrapper.
		/// </summary>
		[DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string SRC 
        {
			// Reading while ocx is null, for example before the handle is created or after
			// AttachInterfaces failed, throws InvalidActiveXStateException tagged PropertyGet
			// instead of a NullReferenceException.
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("SRC",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					// The value comes straight from the COM object. Any COM error it raises
					// propagates to the caller, because nothing here catches it.
					return ocx.SRC;
                    
				}
			}
			// Mirrors the getter, but tags the exception PropertySet so the error shows which
			// direction failed.
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("SRC",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					// Forwarded as-is. Any parsing or rejection of the string happens inside the
					// control, not in this class.
					ocx.SRC = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 2. It uses the same guard-then-forward pattern as SRC: a string in, a string out,
		/// with no conversion.
		/// </summary>
		[DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Flags 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Flags",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Flags;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Flags",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Flags = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 3. A string property that the wrapper passes through in both directions without
		/// interpreting it.
		/// </summary>
		[DispId(3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Align 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Align",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Align;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Align",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Align = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 4. Both accessors throw InvalidActiveXStateException while ocx is null; otherwise
		/// they read or write ocx.Cache directly.
		/// </summary>
		[DispId(4), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Cache 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Cache",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Cache;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Cache",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Cache = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 5. A string pass-through guarded by the same null check on ocx.
		/// </summary>
		[DispId(5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Frame 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Frame",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Frame;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Frame",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Frame = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 6. A plain string pass-through; HighlightTerm and AddHighlightRect further down
		/// are separate methods, not part of this property.
		/// </summary>
		[DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Highlight 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Highlight",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Highlight;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Highlight",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Highlight = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 8. No property in this class uses DispId 7.
		/// </summary>
		[DispId(8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Keyboard 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Keyboard",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Keyboard;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Keyboard",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Keyboard = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 9. Its value is forwarded unchanged as a string.
		/// </summary>
		[DispId(9), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Links 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Links",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Links;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Links",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Links = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 10. It is distinct from LogoImage (DispId 77), and each reads and writes its own
		/// member on ocx.
		/// </summary>
		[DispId(10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Logo 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Logo",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Logo;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Logo",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Logo = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 11. It has a separate noMenu counterpart (DispId 21); the wrapper does not link
		/// the two, and each forwards to its own member.
		/// </summary>
		[DispId(11), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Menu 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Menu",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Menu;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Menu",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Menu = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 12. A string pass-through with the usual null guard.
		/// </summary>
		[DispId(12), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Mode 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Mode",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Mode;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Mode",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Mode = value;
                    
				}
			}
		}

		/// <summary>
		/// The lowercase name matches the interface member ocx.page, which both accessors call. The
		/// value is a string, not an int.
		/// </summary>
		[DispId(13), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string page 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("page",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.page;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("page",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.page = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 14. The value is passed through as a string, like most properties here.
		/// </summary>
		[DispId(14), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Passive 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Passive",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Passive;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Passive",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Passive = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 15. It has a noScrollBars counterpart at DispId 22, handled independently.
		/// </summary>
		[DispId(15), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ScrollBars 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ScrollBars",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.ScrollBars;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ScrollBars",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.ScrollBars = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 16. It is a string, like the angle argument of RotateBy, which this property does
		/// not call.
		/// </summary>
		[DispId(16), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Rotate 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Rotate",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Rotate;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Rotate",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Rotate = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 17. ThumbnailFast and ThumbnailSmart are separate int properties.
		/// </summary>
		[DispId(17), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Thumbnails 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Thumbnails",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Thumbnails;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Thumbnails",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Thumbnails = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 18. It has a noToolbar counterpart at DispId 23.
		/// </summary>
		[DispId(18), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Toolbar 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Toolbar",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Toolbar;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Toolbar",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Toolbar = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 19. Horizontal alignment lives in HAlign at DispId 34.
		/// </summary>
		[DispId(19), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string VAlign 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("VAlign",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.VAlign;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("VAlign",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.VAlign = value;
                    
				}
			}
		}



		/// <summary>
		/// DispId 20. The value is a string, so no numeric range is enforced here. ZoomFast is a
		/// separate int property.
		/// </summary>
		[DispId(20), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Zoom 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Zoom",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Zoom;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Zoom",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Zoom = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 21. The value is a string even though the name reads like a switch, and the
		/// wrapper does no conversion.
		/// </summary>
		[DispId(21), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string noMenu 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("noMenu",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.noMenu;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("noMenu",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.noMenu = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 22. A string pass-through.
		/// </summary>
		[DispId(22), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string noScrollBars 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("noScrollBars",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.noScrollBars;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("noScrollBars",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.noScrollBars = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 23. A string pass-through guarded on ocx.
		/// </summary>
		[DispId(23), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string noToolbar 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("noToolbar",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.noToolbar;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("noToolbar",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.noToolbar = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 24. A string property. NavView further down takes a short and is a separate call.
		/// </summary>
		[DispId(24), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string NavPane 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NavPane",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.NavPane;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NavPane",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.NavPane = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 25. A string pass-through.
		/// </summary>
		[DispId(25), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string MouseMode 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MouseMode",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.MouseMode;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MouseMode",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.MouseMode = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 34. No property in this class uses DispIds 26 through 33.
		/// </summary>
		[DispId(34), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string HAlign 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HAlign",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.HAlign;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HAlign",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.HAlign = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 35. A double passed through unchanged, with no range check in this wrapper.
		/// </summary>
		[DispId(35), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double DisplayGamma 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("DisplayGamma",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.DisplayGamma;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("DisplayGamma",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.DisplayGamma = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 36. A double like DisplayGamma, but read from and written to its own member.
		/// </summary>
		[DispId(36), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double PrintGamma 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintGamma",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.PrintGamma;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintGamma",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.PrintGamma = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 37. An int rather than a bool, so any integer value is forwarded as given.
		/// </summary>
		[DispId(37), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PrintMatchScreen 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintMatchScreen",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.PrintMatchScreen;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintMatchScreen",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.PrintMatchScreen = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 38. An int forwarded unchanged.
		/// </summary>
		[DispId(38), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PrintHighQuality 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintHighQuality",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.PrintHighQuality;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintHighQuality",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.PrintHighQuality = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 39. A short (16-bit), so callers must cast wider integers and values above 32767
		/// do not fit.
		/// </summary>
		[DispId(39), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short MagSize 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MagSize",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.MagSize;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MagSize",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.MagSize = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 40. A short, like MagSize.
		/// </summary>
		[DispId(40), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short MagZoom 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MagZoom",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.MagZoom;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MagZoom",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.MagZoom = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 41. An int pass-through.
		/// </summary>
		[DispId(41), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ZoomFast 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ZoomFast",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.ZoomFast;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ZoomFast",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.ZoomFast = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 42. An int pass-through.
		/// </summary>
		[DispId(42), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int HyperlinkSimpleBorder 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HyperlinkSimpleBorder",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.HyperlinkSimpleBorder;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HyperlinkSimpleBorder",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.HyperlinkSimpleBorder = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 43. A string pass-through.
		/// </summary>
		[DispId(43), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string HyperlinkShowAllKey 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HyperlinkShowAllKey",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.HyperlinkShowAllKey;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HyperlinkShowAllKey",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.HyperlinkShowAllKey = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 44. An int pass-through.
		/// </summary>
		[DispId(44), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ThumbnailFast 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ThumbnailFast",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.ThumbnailFast;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ThumbnailFast",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.ThumbnailFast = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 45. An int pass-through.
		/// </summary>
		[DispId(45), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ThumbnailSmart 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ThumbnailSmart",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.ThumbnailSmart;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ThumbnailSmart",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.ThumbnailSmart = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 46. An int forwarded without any bounds check in this class.
		/// </summary>
		[DispId(46), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int MaxCacheSize 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MaxCacheSize",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.MaxCacheSize;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("MaxCacheSize",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.MaxCacheSize = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 47. A string pass-through.
		/// </summary>
		[DispId(47), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string HelpURL 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HelpURL",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.HelpURL;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HelpURL",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.HelpURL = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 48. An int pass-through.
		/// </summary>
		[DispId(48), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PostError 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PostError",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.PostError;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PostError",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.PostError = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 77. A string pass-through.
		/// </summary>
		[DispId(77), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string LogoImage 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("LogoImage",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.LogoImage;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("LogoImage",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.LogoImage = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 79. A string pass-through. The DisplayModeChange event is raised separately
		/// through RaiseOnDisplayModeChange.
		/// </summary>
		[DispId(79), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string DisplayMode 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("DisplayMode",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.DisplayMode;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("DisplayMode",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.DisplayMode = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 81. A string pass-through.
		/// </summary>
		[DispId(81), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ShowPosition 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ShowPosition",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.ShowPosition;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ShowPosition",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.ShowPosition = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 82. Read-only: there is no setter, so assigning to it is a compile error rather
		/// than a runtime exception.
		/// </summary>
		[DispId(82), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string PageText 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PageText",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.PageText;
				}
			}
		}

		/// <summary>
		/// DispId 83. Read-only, like PageText. CopySelectedText, SelectAllText and UnSelectText
		/// are separate methods.
		/// </summary>
		[DispId(83), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string SelectedText 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("SelectedText",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.SelectedText;
				}
			}
		}

		/// <summary>
		/// DispId 84. The wrapper property is named CtlLayout, but both accessors call ocx.Layout,
		/// and the exception messages use the name CtlLayout. A member named Layout would clash
		/// with the Layout event that AxHost inherits from Control.
		/// </summary>
		[DispId(84), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string CtlLayout 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CtlLayout",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					// Reads the interface member Layout, not a member named CtlLayout.
					return ocx.Layout;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CtlLayout",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Layout = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 85. A string pass-through.
		/// </summary>
		[DispId(85), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Prefetch 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Prefetch",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Prefetch;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Prefetch",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Prefetch = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 87. The string is forwarded as given.
		/// </summary>
		[DispId(87), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string UserId 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("UserId",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.UserId;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("UserId",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.UserId = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 88. The string is forwarded to the control as given, with no transformation in
		/// this class.
		/// </summary>
		[DispId(88), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Password 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Password",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.Password;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("Password",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.Password = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 89. A string pass-through, not a DateTime, so any format handling happens in the
		/// control.
		/// </summary>
		[DispId(89), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ExpiryDate 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ExpiryDate",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.ExpiryDate;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ExpiryDate",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.ExpiryDate = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 90. ComAliasName marks the COM-side type as a 32-bit unsigned value. The
		/// accessors convert between that OLE color value and System.Drawing.Color.
		/// </summary>
		[DispId(90), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
		public virtual Color TextHighlightColor 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("TextHighlightColor",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					// GetColorFromOleColor decodes the OLE color, whose lowest byte is red. For
					// example, 0x000000FF becomes a Color with R 255, G 0, B 0.
					return AxHost.GetColorFromOleColor(ocx.TextHighlightColor);
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("TextHighlightColor",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					// GetOleColorFromColor reverses the conversion and packs red into the lowest
					// byte, so Color red 255 becomes 0x000000FF.
					ocx.TextHighlightColor = AxHost.GetOleColorFromColor(value);
                    
				}
			}
		}

		/// <summary>
		/// DispId 91. An int forwarded without any range check here.
		/// </summary>
		[DispId(91), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int TextHighlightOpacity 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("TextHighlightOpacity",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.TextHighlightOpacity;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("TextHighlightOpacity",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.TextHighlightOpacity = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 92. An int pass-through.
		/// </summary>
		[DispId(92), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PrintZoomType 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintZoomType",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.PrintZoomType;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintZoomType",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.PrintZoomType = value;
                    
				}
			}
		}

		/// <summary>
		/// DispId 93. An int pass-through.
		/// </summary>
		[DispId(93), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PrintAutoRotate 
        {
			get
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintAutoRotate",AxHost.ActiveXInvokeKind.PropertyGet);
				} 
				else
				{
					return ocx.PrintAutoRotate;
                    
				}
			}
			set
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintAutoRotate",AxHost.ActiveXInvokeKind.PropertySet);
				} 
				else 
				{
					ocx.PrintAutoRotate = value;
                    
				}
			}
		}


		#endregion

        #region Methods

        
        

			/// <summary>
			/// Methods use the same guard as the properties but tag the exception MethodInvoke.
			/// Both strings go to the control unchanged.
			/// </summary>
			public virtual void SaveAs(string filename, string doctype)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("SaveAs",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				// Any COM failure from the control, for example an unwritable path, surfaces as an
				// exception from this call.
				ocx.SaveAs(filename, doctype);
			}

			/// <summary>
			/// Takes no arguments and returns nothing. It throws while ocx is null.
			/// </summary>
			public virtual void CopySelectedText()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CopySelectedText",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CopySelectedText();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded with no arguments.
			/// </summary>
			public virtual void SelectAllText()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("SelectAllText",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.SelectAllText();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded with no arguments.
			/// </summary>
			public virtual void UnSelectText()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("UnSelectText",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.UnSelectText();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded with no arguments.
			/// </summary>
			public virtual void CopyImage()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CopyImage",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CopyImage();
			}

			/// <summary>
			/// Both arguments are strings forwarded as given. The format is not validated here.
			/// </summary>
			public virtual void ExportImageAs(string filename, string fmt)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ExportImageAs",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.ExportImageAs(filename, fmt);
			}

			/// <summary>
			/// The match options are ints rather than bools, and the color is a uint, unlike
			/// AddHighlightRect, which takes an int color. Callers must pass the type each method
			/// declares.
			/// </summary>
			public virtual void HighlightTerm(string exp, int bMatchCase, int bMatchWord, int allMatches, uint color)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("HighlightTerm",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.HighlightTerm(exp, bMatchCase, bMatchWord, allMatches, color);
			}

			/// <summary>
			/// The rectangle is given as x, y, width and height ints, forwarded with no check for
			/// negative sizes.
			/// </summary>
			public virtual void AddHighlightRect(int x, int y, int w, int h, int color)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("AddHighlightRect",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.AddHighlightRect(x, y, w, h, color);
			}

			/// <summary>
			/// Guarded on ocx, then forwarded with no arguments.
			/// </summary>
			public virtual void RemoveAllHighlightRect()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("RemoveAllHighlightRect",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.RemoveAllHighlightRect();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded with no arguments.
			/// </summary>
			public virtual void RestoreDefaults()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("RestoreDefaults",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.RestoreDefaults();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded with no arguments.
			/// </summary>
			public virtual void ClearCache()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ClearCache",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.ClearCache();
			}

			/// <summary>
			/// The page range is passed as two ints with no check that start is at most end. The
			/// zoom, printer name and option strings are forwarded unchanged.
			/// </summary>
			public virtual void PrintDocTo(int startPage, int endPage, string zoom, string printerName, string option)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("PrintDocTo",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.PrintDocTo(startPage, endPage, zoom, printerName, option);
			}

			/// <summary>
			/// The argument is an int, not a bool, and is forwarded as given.
			/// </summary>
			public virtual void ShowMagnifier(int show)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ShowMagnifier",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.ShowMagnifier(show);
			}

			/// <summary>
			/// Returns whatever string the control reports. The wrapper adds no formatting.
			/// </summary>
			public virtual string GetLastDjVuError()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("GetLastDjVuError",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				return ocx.GetLastDjVuError();
			}

			/// <summary>
			/// The angle is a string, forwarded unchanged.
			/// </summary>
			public virtual void RotateBy(string angle)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("RotateBy",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.RotateBy(angle);
			}

			/// <summary>
			/// The Cmd methods take no arguments and return nothing. Each one only checks ocx and
			/// forwards.
			/// </summary>
			public virtual void CmdHelp()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdHelp",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdHelp();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdPageInfo()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdPageInfo",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdPageInfo();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdDocInfo()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdDocInfo",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdDocInfo();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdSavePageAs()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdSavePageAs",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdSavePageAs();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdSaveDocAs()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdSaveDocAs",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdSaveDocAs();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdFind()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdFind",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdFind();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdExportToFile()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdExportToFile",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdExportToFile();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded. The print events further down are raised separately
			/// through the RaiseOn methods.
			/// </summary>
			public virtual void CmdPrint()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdPrint",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdPrint();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdPreferences()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdPreferences",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdPreferences();
			}

			/// <summary>
			/// Guarded on ocx, then forwarded.
			/// </summary>
			public virtual void CmdAboutDjVu()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("CmdAboutDjVu",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.CmdAboutDjVu();
			}

			/// <summary>
			/// The two int offsets are forwarded as given; negative values are passed through.
			/// </summary>
			public virtual void ScrollImage(int dx, int dy)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("ScrollImage",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.ScrollImage(dx, dy);
			}

			/// <summary>
			/// Takes a short, so callers must cast int values.
			/// </summary>
			public virtual void NavView(short np)
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("NavView",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				ocx.NavView(np);
			}

			/// <summary>
			/// Returns the control's int result directly.
			/// </summary>
			public virtual int GetDocPagesCount()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("GetDocPagesCount",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				return ocx.GetDocPagesCount();
			}

			/// <summary>
			/// Returns a short straight from the control.
			/// </summary>
			public virtual short GetDocFormatVersion()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("GetDocFormatVersion",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				return ocx.GetDocFormatVersion();
			}

			/// <summary>
			/// Returns a short straight from the control.
			/// </summary>
			public virtual short GetPageResolution()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("GetPageResolution",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				return ocx.GetPageResolution();
			}

			/// <summary>
			/// Returns an int straight from the control.
			/// </summary>
			public virtual int GetPageLength()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("GetPageLength",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				return ocx.GetPageLength();
			}

			/// <summary>
			/// Returns an int straight from the control.
			/// </summary>
			public virtual int GetPageWidth()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("GetPageWidth",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				return ocx.GetPageWidth();
			}

			/// <summary>
			/// Returns a string straight from the control.
			/// </summary>
			public virtual string GetDocType()
			{
				if (ocx == null) 
				{
					throw new AxHost.InvalidActiveXStateException("GetDocType",AxHost.ActiveXInvokeKind.MethodInvoke);
				}
				return ocx.GetDocType();
			}


		#endregion

		#region EventHandlerDelegate

		/// <summary>
		/// Custom accessors store handlers in PageChangeEvent instead of a compiler-generated
		/// field. Subscribing works even while ocx is null, because add and remove never touch the
		/// COM object.
		/// </summary>
		public event _IDjVuCtlEvents_PageChangeEventHandler PageChange
		{
			// Adding to a null field creates a single-handler delegate. Removing a handler that
			// was never added leaves the field unchanged, and removing the last handler sets it
			// back to null.
			add { PageChangeEvent += value; }
			remove { PageChangeEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in ZoomChangeEvent, which RaiseOnZoomChange invokes.
		/// </summary>
		public event _IDjVuCtlEvents_ZoomChangeEventHandler ZoomChange
		{
			add { ZoomChangeEvent += value; }
			remove { ZoomChangeEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in DisplayModeChangeEvent, which RaiseOnDisplayModeChange invokes.
		/// </summary>
		public event _IDjVuCtlEvents_DisplayModeChangeEventHandler DisplayModeChange
		{
			add { DisplayModeChangeEvent += value; }
			remove { DisplayModeChangeEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in BackForwardChangeEvent, which RaiseOnBackForwardChange invokes.
		/// </summary>
		public event _IDjVuCtlEvents_BackForwardChangeEventHandler BackForwardChange
		{
			add { BackForwardChangeEvent += value; }
			remove { BackForwardChangeEvent -=value; }
		}

		/// <summary>
		/// The public event is named ScrollEvent, so its backing field is ScrollEventEvent and its
		/// delegate type is _IDjVuCtlEvents_ScrollEventEventHandler.
		/// </summary>
		public event _IDjVuCtlEvents_ScrollEventEventHandler ScrollEvent
		{
			add { ScrollEventEvent += value; }
			remove { ScrollEventEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in HyperlinkClickEvent, which RaiseOnHyperlinkClick invokes.
		/// </summary>
		public event _IDjVuCtlEvents_HyperlinkClickEventHandler HyperlinkClick
		{
			add { HyperlinkClickEvent += value; }
			remove { HyperlinkClickEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in PlugInErrorEvent, which RaiseOnPlugInError invokes.
		/// </summary>
		public event _IDjVuCtlEvents_PlugInErrorEventHandler PlugInError
		{
			add { PlugInErrorEvent += value; }
			remove { PlugInErrorEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in LayoutChangeEvent, which RaiseOnLayoutChange invokes.
		/// </summary>
		public event _IDjVuCtlEvents_LayoutChangeEventHandler LayoutChange
		{
			add { LayoutChangeEvent += value; }
			remove { LayoutChangeEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in RequestPasswordEvent, which RaiseOnRequestPassword invokes.
		/// </summary>
		public event _IDjVuCtlEvents_RequestPasswordEventHandler RequestPassword
		{
			add { RequestPasswordEvent += value; }
			remove { RequestPasswordEvent -=value; }
		}

		/// <summary>
		/// Stores handlers in DocumentExpiredEvent, which RaiseOnDocumentExpired invokes.
		/// </summary>
		public event _IDjVuCtlEvents_DocumentExpiredEventHandler DocumentExpired
		{
			add { DocumentExpiredEvent += value; }
			remove { DocumentExpiredEvent -=value; }
		}

		/// <summary>
		/// Per-page print start. Handlers go into StartPagePrintEvent.
		/// </summary>
		public event _IDjVuCtlEvents_StartPagePrintEventHandler StartPagePrint
		{
			add { StartPagePrintEvent += value; }
			remove { StartPagePrintEvent -=value; }
		}

		/// <summary>
		/// Per-page print end. Handlers go into EndPagePrintEvent.
		/// </summary>
		public event _IDjVuCtlEvents_EndPagePrintEventHandler EndPagePrint
		{
			add { EndPagePrintEvent += value; }
			remove { EndPagePrintEvent -=value; }
		}

		/// <summary>
		/// Whole-document print start, using the plain EventHandler signature.
		/// </summary>
		public event System.EventHandler StartDocPrint
		{
			add { StartDocPrintEvent += value; }
			remove { StartDocPrintEvent -=value; }
		}

		/// <summary>
		/// Whole-document print end, using the plain EventHandler signature.
		/// </summary>
		public event System.EventHandler EndDocPrint
		{
			add { EndDocPrintEvent += value; }
			remove { EndDocPrintEvent -=value; }
		}


		#endregion

        #region Internal Implementation

        /// <summary>
        /// AxHost calls this after the control is created, so that events can start flowing. It
        /// relies on ocx having been set by AttachInterfaces first.
        /// </summary>
        protected override void CreateSink()
        {
            // Any exception from building or connecting the sink is caught and dropped. The
            // control's properties and methods still work, but no events arrive and cookie stays
            // null.
            try 
            {
               // The sink holds a reference to this wrapper, and it must exist before the cookie
               // below can register it.
               eventMulticaster = new AxDjVuCtlEventMulticaster(this);
               // ConnectionPointCookie looks up the connection point for _IDjVuCtlEvents on ocx
               // and registers the sink there. It throws if ocx is null, does not offer that
               // connection point, or the sink does not implement the interface.
               cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(DJVUCONTROLLib._IDjVuCtlEvents));
            }
            catch(Exception)
            {    
            }
        }

        /// <summary>
        /// AxHost calls this when the control is being torn down, to undo what CreateSink set up.
        /// </summary>
        protected override void DetachSink()
        {
            // If CreateSink never assigned cookie, the call below throws on the null reference,
            // and this catch absorbs it along with any COM error from disconnecting.
            try
            {
                // Stops the control from calling the sink. After this, no RaiseOn method is
                // reached through the sink.
                cookie.Disconnect();
            }
            catch(Exception)
            {            
            }
        }

        /// <summary>
        /// AxHost calls this once the underlying COM object exists. It is the only place in this
        /// class that assigns ocx.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // If GetOcx returns an object that does not implement IDjVuCtl, the cast throws
            // InvalidCastException. The catch drops it and leaves ocx null, so every later
            // property or method call throws InvalidActiveXStateException.
            try
            {
               // GetOcx returns the raw COM object that AxHost created from the CLSID, and the
               // cast gives typed access to its dispatch members.
               ocx = (DJVUCONTROLLib.IDjVuCtl)GetOcx();
            }
            catch(Exception)
            {            
            }
        }

	/// <summary>
	/// Internal, so only code in this assembly can raise the event. The null check is needed
	/// because invoking a null delegate throws NullReferenceException when nobody has subscribed.
	/// </summary>
	internal void RaiseOnPageChange(object sender, _IDjVuCtlEvents_PageChangeEvent e)
	{
		// sender and e are handed on unchanged, so handlers see exactly what the caller passed.
		if (PageChangeEvent != null)
			PageChangeEvent(sender, e);
	}

	/// <summary>
	/// Invokes ZoomChangeEvent only when at least one handler is attached.
	/// </summary>
	internal void RaiseOnZoomChange(object sender, _IDjVuCtlEvents_ZoomChangeEvent e)
	{
		if (ZoomChangeEvent != null)
			ZoomChangeEvent(sender, e);
	}

	/// <summary>
	/// Invokes DisplayModeChangeEvent only when at least one handler is attached.
	/// </summary>
	internal void RaiseOnDisplayModeChange(object sender, _IDjVuCtlEvents_DisplayModeChangeEvent e)
	{
		if (DisplayModeChangeEvent != null)
			DisplayModeChangeEvent(sender, e);
	}

	/// <summary>
	/// Invokes BackForwardChangeEvent only when at least one handler is attached.
	/// </summary>
	internal void RaiseOnBackForwardChange(object sender, _IDjVuCtlEvents_BackForwardChangeEvent e)
	{
		if (BackForwardChangeEvent != null)
			BackForwardChangeEvent(sender, e);
	}

	/// <summary>
	/// Invokes ScrollEventEvent, the field behind the public ScrollEvent, if it has handlers.
	/// </summary>
	internal void RaiseOnScrollEvent(object sender, _IDjVuCtlEvents_ScrollEventEvent e)
	{
		if (ScrollEventEvent != null)
			ScrollEventEvent(sender, e);
	}

	/// <summary>
	/// Invokes HyperlinkClickEvent if it has handlers. An exception thrown by a handler propagates
	/// to whoever called this method.
	/// </summary>
	internal void RaiseOnHyperlinkClick(object sender, _IDjVuCtlEvents_HyperlinkClickEvent e)
	{
		if (HyperlinkClickEvent != null)
			HyperlinkClickEvent(sender, e);
	}

	/// <summary>
	/// Invokes PlugInErrorEvent if it has handlers.
	/// </summary>
	internal void RaiseOnPlugInError(object sender, _IDjVuCtlEvents_PlugInErrorEvent e)
	{
		if (PlugInErrorEvent != null)
			PlugInErrorEvent(sender, e);
	}

	/// <summary>
	/// Invokes LayoutChangeEvent if it has handlers.
	/// </summary>
	internal void RaiseOnLayoutChange(object sender, _IDjVuCtlEvents_LayoutChangeEvent e)
	{
		if (LayoutChangeEvent != null)
			LayoutChangeEvent(sender, e);
	}

	/// <summary>
	/// Invokes RequestPasswordEvent if it has handlers. Handlers run in subscription order, because
	/// a multicast delegate calls them in the order they were added.
	/// </summary>
	internal void RaiseOnRequestPassword(object sender, _IDjVuCtlEvents_RequestPasswordEvent e)
	{
		if (RequestPasswordEvent != null)
			RequestPasswordEvent(sender, e);
	}

	/// <summary>
	/// Invokes DocumentExpiredEvent if it has handlers.
	/// </summary>
	internal void RaiseOnDocumentExpired(object sender, _IDjVuCtlEvents_DocumentExpiredEvent e)
	{
		if (DocumentExpiredEvent != null)
			DocumentExpiredEvent(sender, e);
	}

	/// <summary>
	/// Invokes StartPagePrintEvent if it has handlers.
	/// </summary>
	internal void RaiseOnStartPagePrint(object sender, _IDjVuCtlEvents_StartPagePrintEvent e)
	{
		if (StartPagePrintEvent != null)
			StartPagePrintEvent(sender, e);
	}

	/// <summary>
	/// Invokes EndPagePrintEvent if it has handlers.
	/// </summary>
	internal void RaiseOnEndPagePrint(object sender, _IDjVuCtlEvents_EndPagePrintEvent e)
	{
		if (EndPagePrintEvent != null)
			EndPagePrintEvent(sender, e);
	}

	/// <summary>
	/// Takes plain EventArgs, matching the System.EventHandler signature of StartDocPrint.
	/// </summary>
	internal void RaiseOnStartDocPrint(object sender, System.EventArgs e)
	{
		if (StartDocPrintEvent != null)
			StartDocPrintEvent(sender, e);
	}

	/// <summary>
	/// Takes plain EventArgs, matching EndDocPrint. Nothing happens when no handler is attached.
	/// </summary>
	internal void RaiseOnEndDocPrint(object sender, System.EventArgs e)
	{
		if (EndDocPrintEvent != null)
			EndDocPrintEvent(sender, e);
	}


		#endregion

	}
}

/*
 * Connects managed delegates to the viewer control's COM connection point for its event interface,
 * with one sink object per subscription. The first add finds the connection point through the
 * container given to the constructor and creates the helper list. Each add then advises a fresh
 * sink helper, stores the returned cookie and the delegate in it, and keeps it in the list. Each
 * remove finds the first helper holding an equal delegate of that event kind, drops it and
 * unadvises its cookie. Removing the last helper releases the connection point and clears both
 * fields, so the next add starts over; every add and remove locks on the instance.
 */
#pragma warning disable 1591
namespace DJVUCONTROLLib
{
	using System;
	using System.Runtime.InteropServices;

  internal sealed partial class _IDjVuCtlEvents_EventProvider: 
    _IDjVuCtlEvents_Event, IDisposable
  {
    /// <summary>
    /// Source of the connection point. The constructor sets it once, and Init queries it each time
    /// the connection point must be found again.
    /// </summary>
    System.Runtime.InteropServices.ComTypes.IConnectionPointContainer 
    m_ConnectionPointContainer;
		
    /// <summary>
    /// Sink helpers for every live subscription, across all event kinds. It is null before the
    /// first add and again after the last remove. It is non-null exactly when m_ConnectionPoint is,
    /// because Init sets both and the last remove clears both.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Connection point for the event interface. Null means no sink is advised, and every add
    /// checks it to decide whether to call Init.
    /// </summary>
    System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the event interface named by the GUID below and starts
		/// an empty helper list. Callers hold the lock and call it only while m_ConnectionPoint is
		/// null, and at that point the helper list is null as well, so no live helpers are
		/// overwritten.
		/// </summary>
		private void Init()
		{
			System.Guid IID__IDjVuCtlEvents = new System.Guid(new byte[] {
				0xFD, 0x1F, 0xF5, 0x6C, 0xBA, 0x29, 0xB4, 0x41, 
				0xAE, 0x45, 0x9D, 0xBB, 0x5E, 0x65, 0x92, 0xEA });
			// FindConnectionPoint returns the connection point through the out parameter.
			m_ConnectionPointContainer.FindConnectionPoint(
        ref IID__IDjVuCtlEvents, out m_ConnectionPoint);
			// The list is created together with the connection point, so the calling add can
			// append its helper right after Init returns.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Subscribes a PageChange handler by giving it its own sink helper and its own connection
		/// to the control. Adding the same delegate twice creates two helpers with two cookies, and
		/// each one needs its own remove.
		/// </summary>
		public void add_PageChange(_IDjVuCtlEvents_PageChangeEventHandler NewSink)
		{
			// Locks on the instance so that Init, Advise and the list update happen together. They
			// cannot interleave with a remove that may release the connection point.
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				// Advise registers the helper with the control and returns the cookie that
				// Unadvise needs later. If Advise throws, the helper is never added to the list,
				// and the finally block still releases the lock.
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				// Only this event's delegate field is set. That is what lets remove_PageChange
				// tell this helper apart from helpers made for other events.
				EventSinkHelper.m_PageChangeDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes the first helper whose PageChange delegate equals NewSink. Delegate
		/// equality compares target and method, so a new delegate built from the same method and
		/// target also matches. A handler that was never added, or a call after everything was
		/// removed, changes nothing.
		/// </summary>
		public void remove_PageChange(_IDjVuCtlEvents_PageChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					// The count is taken before the loop and used as its bound. The loop stops
					// right after its only RemoveAt, so the shrinking list is never indexed past
					// its end.
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_PageChangeDelegate != null && 
              EventSinkHelper.m_PageChangeDelegate.Equals(NewSink))
						{
							// The helper leaves the list before Unadvise runs, so if Unadvise
							// throws, the helper is already gone from the list.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							// HelperCount is the count before removal, so 1 means the list is now
							// empty. Example: with PageChange and ZoomChange each added once,
							// removing PageChange sees 2 and keeps the connection point. Removing
							// ZoomChange next sees 1 and releases it.
							if (HelperCount == 1)
							{
								// Releasing the connection point and nulling both fields returns
								// the object to its starting state, so the next add of any event
								// calls Init again.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a ZoomChange handler with the same steps as add_PageChange. The helper list
		/// is shared, so this subscription keeps the connection point alive even when no PageChange
		/// handler remains.
		/// </summary>
		public void add_ZoomChange(_IDjVuCtlEvents_ZoomChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// The null check is made inside the lock, so two threads adding their first
				// handlers at once cannot both run Init.
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_ZoomChangeDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Same search as remove_PageChange, but it matches on the ZoomChange field only. Helpers
		/// made for other events have a null ZoomChange field, and the null check skips them.
		/// </summary>
		public void remove_ZoomChange(_IDjVuCtlEvents_ZoomChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_ZoomChangeDelegate != null && 
              EventSinkHelper.m_ZoomChangeDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							// The stored cookie identifies this helper's connection. Each helper
							// has its own cookie, so unadvising this one leaves the other
							// subscriptions connected.
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a DisplayModeChange handler. Each call makes one Advise on the control, so
		/// the number of control connections equals the number of helpers in the list.
		/// </summary>
		public void add_DisplayModeChange(
      _IDjVuCtlEvents_DisplayModeChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				// Advise assigns the real cookie through the out parameter, replacing this initial
				// zero.
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_DisplayModeChangeDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Removes one DisplayModeChange subscription per call. With the same delegate added three
		/// times, three calls are needed, and each takes the earliest matching helper in list
		/// order.
		/// </summary>
		public void remove_DisplayModeChange(
      _IDjVuCtlEvents_DisplayModeChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_DisplayModeChangeDelegate != null && 
              EventSinkHelper.m_DisplayModeChangeDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							// Only the call that empties the list releases the connection point.
							// Earlier removals leave it shared by the helpers that remain.
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a BackForwardChange handler. A first add after the last remove runs Init
		/// again, because that remove set m_ConnectionPoint to null.
		/// </summary>
		public void add_BackForwardChange(
      _IDjVuCtlEvents_BackForwardChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				// The delegate is stored while the lock is still held, so a remove waiting on the
				// lock never sees this helper without its delegate.
				EventSinkHelper.m_BackForwardChangeDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a BackForwardChange handler. If m_aEventSinkHelpers is null, nothing is
		/// subscribed, and the call returns without touching the connection point.
		/// </summary>
		public void remove_BackForwardChange(
      _IDjVuCtlEvents_BackForwardChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_BackForwardChangeDelegate != null && 
              EventSinkHelper.m_BackForwardChangeDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a ScrollEvent handler with a new sink helper advised on the shared connection
		/// point.
		/// </summary>
		public void add_ScrollEvent(_IDjVuCtlEvents_ScrollEventEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				// m_ConnectionPoint was set either by Init just above or by an earlier add. Both
				// paths leave m_aEventSinkHelpers non-null for the Add below.
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_ScrollEventDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Removes the first helper that carries an equal ScrollEvent delegate, then unadvises it
		/// with its cookie.
		/// </summary>
		public void remove_ScrollEvent(_IDjVuCtlEvents_ScrollEventEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_ScrollEventDelegate != null && 
              EventSinkHelper.m_ScrollEventDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							// Example: three ScrollEvent handlers added and then removed in any
							// order see counts of 3, 2 and 1, and only the third removal releases
							// the connection point.
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a HyperlinkClick handler. A null NewSink is stored as given, and the remove
		/// check skips null fields, so such a helper is never matched by remove_HyperlinkClick.
		/// </summary>
		public void add_HyperlinkClick(
      _IDjVuCtlEvents_HyperlinkClickEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_HyperlinkClickDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a HyperlinkClick handler. The lock is taken before the null check, so
		/// another remove cannot clear the list between the check and the loop.
		/// </summary>
		public void remove_HyperlinkClick(
      _IDjVuCtlEvents_HyperlinkClickEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_HyperlinkClickDelegate != null && 
              EventSinkHelper.m_HyperlinkClickDelegate.Equals(NewSink))
						{
							// The index i is valid here because the list only changes under this
							// lock, and the loop bound is its count at entry.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a PlugInError handler. The finally block releases the lock even when Init or
		/// Advise throws.
		/// </summary>
		public void add_PlugInError(_IDjVuCtlEvents_PlugInErrorEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_PlugInErrorDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a PlugInError handler by delegate equality. For a multicast delegate, an
		/// Equals match needs the same invocation list.
		/// </summary>
		public void remove_PlugInError(_IDjVuCtlEvents_PlugInErrorEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_PlugInErrorDelegate != null && 
              EventSinkHelper.m_PlugInErrorDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								// ReleaseComObject drops this wrapper's reference to the
								// connection point. After that, m_ConnectionPoint must not be
								// used, so it is set to null at once.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a LayoutChange handler. Subscriptions for different events never share a
		/// helper, even when the same object handles them.
		/// </summary>
		public void add_LayoutChange(_IDjVuCtlEvents_LayoutChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_LayoutChangeDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a LayoutChange handler. If no helper matches, the loop walks the whole list
		/// and the method returns with nothing changed.
		/// </summary>
		public void remove_LayoutChange(_IDjVuCtlEvents_LayoutChangeEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_LayoutChangeDelegate != null && 
              EventSinkHelper.m_LayoutChangeDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a RequestPassword handler with the same lock, Init-on-demand and Advise
		/// sequence as the other adds.
		/// </summary>
		public void add_RequestPassword(
      _IDjVuCtlEvents_RequestPasswordEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_RequestPasswordDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a RequestPassword handler and removes at most one helper per call.
		/// </summary>
		public void remove_RequestPassword(
      _IDjVuCtlEvents_RequestPasswordEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_RequestPasswordDelegate != null && 
              EventSinkHelper.m_RequestPasswordDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a DocumentExpired handler. The helper is appended to the end, so removes find
		/// earlier subscriptions first.
		/// </summary>
		public void add_DocumentExpired(
      _IDjVuCtlEvents_DocumentExpiredEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_DocumentExpiredDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a DocumentExpired handler. List order is add order, so of two equal
		/// delegates the older subscription is removed first.
		/// </summary>
		public void remove_DocumentExpired(
      _IDjVuCtlEvents_DocumentExpiredEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_DocumentExpiredDelegate != null && 
              EventSinkHelper.m_DocumentExpiredDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a StartPagePrint handler on its own connection, keyed by the cookie that
		/// Advise returns.
		/// </summary>
		public void add_StartPagePrint(
      _IDjVuCtlEvents_StartPagePrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_StartPagePrintDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a StartPagePrint handler, matching on the StartPagePrint field only.
		/// </summary>
		public void remove_StartPagePrint(
      _IDjVuCtlEvents_StartPagePrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_StartPagePrintDelegate != null && 
              EventSinkHelper.m_StartPagePrintDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes an EndPagePrint handler. Its helper stays in the list, keeping the connection
		/// point alive, until the matching remove.
		/// </summary>
		public void add_EndPagePrint(
      _IDjVuCtlEvents_EndPagePrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_EndPagePrintDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes an EndPagePrint handler. When it was the last helper of any kind, the
		/// connection point is released.
		/// </summary>
		public void remove_EndPagePrint(
      _IDjVuCtlEvents_EndPagePrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_EndPagePrintDelegate != null && 
              EventSinkHelper.m_EndPagePrintDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes a StartDocPrint handler, calling Init first if no connection point is held.
		/// </summary>
		public void add_StartDocPrint(
      _IDjVuCtlEvents_StartDocPrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
          new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_StartDocPrintDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes a StartDocPrint handler. The finally block releases the lock even when
		/// Unadvise or ReleaseComObject throws.
		/// </summary>
		public void remove_StartDocPrint(
      _IDjVuCtlEvents_StartDocPrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_StartDocPrintDelegate != null && 
              EventSinkHelper.m_StartDocPrintDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Subscribes an EndDocPrint handler the same way as the other print events.
		/// </summary>
		public void add_EndDocPrint(_IDjVuCtlEvents_EndDocPrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				
				_IDjVuCtlEvents_SinkHelper EventSinkHelper = new _IDjVuCtlEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSinkHelper, out Cookie);
				EventSinkHelper.m_dwCookie = Cookie;
				EventSinkHelper.m_EndDocPrintDelegate = NewSink;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}
		/// <summary>
		/// Unsubscribes an EndDocPrint handler. After the last removal, both fields stay null until
		/// the next add.
		/// </summary>
		public void remove_EndDocPrint(
      _IDjVuCtlEvents_EndDocPrintEventHandler NewSink)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int HelperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < HelperCount; i++)
					{
						_IDjVuCtlEvents_SinkHelper EventSinkHelper = 
              (_IDjVuCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (EventSinkHelper.m_EndDocPrintDelegate != null && 
              EventSinkHelper.m_EndDocPrintDelegate.Equals(NewSink))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							if (HelperCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}	
		}

    /// <summary>
    /// Only stores the container, and no connection point lookup happens until the first add. The
    /// cast throws InvalidCastException when Container does not implement
    /// IConnectionPointContainer.
    /// </summary>
    public _IDjVuCtlEvents_EventProvider(Object Container)
    {
      m_ConnectionPointContainer = 
        (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
        Container;
    }
    /// <summary>
    /// Runs Finalize directly, then tells the runtime not to finalize this object, so the garbage
    /// collector does not run Finalize a second time after Dispose.
    /// </summary>
    public void Dispose()
    {
      Finalize();
      System.GC.SuppressFinalize(this);
    }
	}
	
}
#pragma warning restore 1591

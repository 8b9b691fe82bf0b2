/*
 * Teardown of the event provider: unadvises every sink helper that is still connected and
 * releases the connection point, so the control holds no sinks after Dispose.
 */
#pragma warning disable 1591
namespace DJVUCONTROLLib
{
	using System;
	using System.Runtime.InteropServices;

  internal sealed partial class _IDjVuCtlEvents_EventProvider
  {
    /// <summary>
    /// Called by Dispose. Locks on the instance like every add and remove; errors from the control
    /// are ignored, since nothing can be done about them while tearing down.
    /// </summary>
    public void Finalize()
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint != null)
        {
          foreach (_IDjVuCtlEvents_SinkHelper EventSinkHelper in m_aEventSinkHelpers)
            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
          Marshal.ReleaseComObject(m_ConnectionPoint);
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        m_ConnectionPoint = null;
        m_aEventSinkHelpers = null;
        System.Threading.Monitor.Exit(this);
      }
    }
  }
}
#pragma warning restore 1591

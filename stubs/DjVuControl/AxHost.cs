/*
 * Stands in for System.Windows.Forms.AxHost as the DjVu control wrapper (AxDJVUCONTROLLib.AxDjVuCtl)
 * uses it. Mono's AxHost creates no ActiveX control outside Windows, so this host makes the control
 * object named by its CLSID from the classes of this assembly, shows it as its child control, and
 * connects event sinks through the object's IConnectionPointContainer.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace AxDJVUCONTROLLib
{
    public abstract class AxHost : Control
    {
        private readonly Guid _clsid;
        private object _instance;

        protected AxHost(string clsid)
        {
            _clsid = new Guid(clsid);
        }

        /// <summary>Control object behind the host, null until the host has a parent or a handle.</summary>
        public object GetOcx()
        {
            return _instance;
        }

        protected virtual void AttachInterfaces()
        {
        }

        protected virtual void CreateSink()
        {
        }

        protected virtual void DetachSink()
        {
        }

        protected static Color GetColorFromOleColor(uint color)
        {
            return ColorTranslator.FromOle((int)color);
        }

        protected static uint GetOleColorFromColor(Color color)
        {
            return (uint)ColorTranslator.ToOle(color);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
                CreateInstance();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            CreateInstance();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _instance != null)
            {
                DetachSink();
                _instance = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the control object of this host's CLSID once, the way the ActiveX host activates
        /// it, then lets the wrapper take its interfaces and connect its event sink.
        /// </summary>
        private void CreateInstance()
        {
            if (_instance != null)
                return;
            Type type = null;
            foreach (Type t in typeof(AxHost).Assembly.GetTypes())
                if (t.IsDefined(typeof(GuidAttribute), false) && t.IsClass && t.GUID == _clsid)
                    type = t;
            if (type == null)
                throw new COMException("Class not registered: {" + _clsid + "}", unchecked((int)0x80040154));
            _instance = Activator.CreateInstance(type);
            Control control = _instance as Control;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            AttachInterfaces();
            CreateSink();
        }

        [AttributeUsage(AttributeTargets.Class, Inherited = false)]
        public sealed class ClsidAttribute : Attribute
        {
            private readonly string _value;

            public ClsidAttribute(string clsid)
            {
                _value = clsid;
            }

            public string Value
            {
                get { return _value; }
            }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke,
            PropertyGet,
            PropertySet
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base("The ActiveX control is not created yet: " + kind + " of " + name + ".")
            {
            }
        }

        /// <summary>Advises a sink on the source's connection point for the event interface.</summary>
        public class ConnectionPointCookie
        {
            private IConnectionPoint _connectionPoint;
            private readonly int _cookie;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                IConnectionPointContainer container = source as IConnectionPointContainer;
                if (container == null)
                    throw new InvalidCastException("The source has no connection points.");
                Guid iid = eventInterface.GUID;
                container.FindConnectionPoint(ref iid, out _connectionPoint);
                _connectionPoint.Advise(sink, out _cookie);
            }

            public void Disconnect()
            {
                if (_connectionPoint != null)
                {
                    _connectionPoint.Unadvise(_cookie);
                    _connectionPoint = null;
                }
            }
        }
    }
}

// Stand-in for the VideoCapKey KeyButton ActiveX control, which can't be had here.
// It is not the control: it only keeps the sinks advised on its __KeyButton connection point
// and raises the control's events on them, as the control does when a user clicks, moves the mouse or types.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using VideoCapKey;

namespace Stubs
{
	public class KeyButtonControl : _KeyButton, IConnectionPointContainer, IConnectionPoint
	{
		// Lets the connection point be handed out as a COM object, as a real control hands it out.
		[ComImport, Guid("0D2CCD7F-EF7F-4A08-B1F8-F3FF5D00F1AB")]
		class ComConnectionPoint
		{
		}

		private readonly Dictionary<int, __KeyButton> sinks = new Dictionary<int, __KeyButton>();
		private int lastCookie;

		public int SinkCount
		{
			get { return sinks.Count; }
		}

		// Raises an event on every advised sink.
		public void Raise(Action<__KeyButton> fire)
		{
			foreach (__KeyButton sink in new List<__KeyButton>(sinks.Values))
				fire(sink);
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(__KeyButton).GUID)
				throw new COMException("No such connection point", unchecked((int)0x80040200));
			IntPtr unknown = Marshal.GetIUnknownForObject(this);
			try
			{
				ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, typeof(ComConnectionPoint));
			}
			finally
			{
				Marshal.Release(unknown);
			}
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			sinks.Add(pdwCookie = ++lastCookie, (__KeyButton)pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			// An unknown cookie is ignored in this stub, unlike the IConnectionPoint contract,
			// where Unadvise fails with CONNECT_E_NOCONNECTION.
			sinks.Remove(dwCookie);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			throw new NotImplementedException();
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			throw new NotImplementedException();
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}

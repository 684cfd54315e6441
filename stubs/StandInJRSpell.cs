// Stand-in for the spell-check ActiveX component, which is a Windows control and can't run here.
// It is not the component: it only offers the __JRSpell connection point, keeps the sinks advised
// on it, and raises an event on every sink when its caller asks it to.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace JRSpellAxV5.Stubs
{
	public sealed class StandInJRSpell : IConnectionPointContainer, IConnectionPoint
	{
		private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

		private readonly Dictionary<int, __JRSpell> m_Sinks = new Dictionary<int, __JRSpell>();
		private int m_LastCookie;

		/// <summary>
		/// How many times a caller has looked up the __JRSpell connection point.
		/// </summary>
		public int ConnectionPointLookups { get; private set; }

		/// <summary>
		/// How many sinks are advised now.
		/// </summary>
		public int AdvisedSinks
		{
			get { return m_Sinks.Count; }
		}

		/// <summary>
		/// Calls the event on every advised sink; what a handler writes to a ref argument comes back
		/// to the caller's variables.
		/// </summary>
		public void Raise(Action<__JRSpell> callEvent)
		{
			foreach (__JRSpell sink in m_Sinks.Values.ToArray())
				callEvent(sink);
		}

		/// <summary>
		/// Under Mono, Marshal.ReleaseComObject accepts only a COM object, so the connection point is
		/// handed out wrapped as one.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(__JRSpell).GUID)
				throw new COMException("No connection point for this interface.", CONNECT_E_NOCONNECTION);
			ConnectionPointLookups++;
			IntPtr pUnk = Marshal.GetIUnknownForObject(this);
			try
			{
				ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(pUnk, typeof(ConnectionPointObject));
			}
			finally
			{
				Marshal.Release(pUnk);
			}
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++m_LastCookie;
			m_Sinks.Add(pdwCookie, (__JRSpell)pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			m_Sinks.Remove(dwCookie);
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

		/// <summary>
		/// The COM class that wraps the connection point for its caller.
		/// </summary>
		[ComImport]
		[Guid("6F3C2B1E-4D8A-4E57-9B0C-2A1D7E5F8C34")]
		private class ConnectionPointObject
		{
		}
	}
}

using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace JRSpellAxV5
{
	internal sealed partial class __JRSpell_EventProvider
	{
		/// <summary>
		/// Dispose runs this through reflection, and the GC runs it for a provider never disposed.
		/// When connected, every sink is unadvised by its cookie and the connection point is
		/// released; both fields are then reset, as after the last remove. It runs on the finalizer
		/// thread too, where an exception would end the process, so it lets none out.
		/// </summary>
		~__JRSpell_EventProvider()
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint != null)
				{
					int iCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < iCount; i++)
					{
						__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}

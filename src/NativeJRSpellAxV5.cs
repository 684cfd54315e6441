/*
 * Bridges COM connection-point events from a spell-checking component to .NET delegates. The first
 * subscription to any event looks up one connection point on the wrapped container. Each
 * subscription then creates a fresh sink helper that holds only that handler, advises it, and
 * keeps the returned cookie. The component calls the helper's methods, and the helper forwards
 * only the event whose delegate it holds. Unsubscribing finds the first helper with an equal
 * delegate and unadvises it by cookie; when the last helper goes, the connection point is
 * released. All add and remove accessors share one lock on the provider instance and one helper
 * list across every event type.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.Threading;

namespace JRSpellAxV5
{
	/// <summary>
	/// No class interface is generated for COM, so callers reach the helper only through the
	/// interface it implements. The type is also flagged hidden in type library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __JRSpell_SinkHelper : __JRSpell
    {
        /// <summary>
        /// Registration cookie returned by Advise, which Unadvise needs to detach this helper. It
        /// stays 0 until the add accessor stores it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The provider sets exactly one of these delegate fields per helper. The others stay null,
        /// so their methods do nothing for that helper.
        /// </summary>
        public __JRSpell_SpellCheckWordEventHandler m_SpellCheckWordDelegate;
        public __JRSpell_TextSpellCheckedEventHandler m_TextSpellCheckedDelegate;
        public __JRSpell_DocumentSpellCheckedEventHandler m_DocumentSpellCheckedDelegate;
        public __JRSpell_SelectedTextSpellCheckedEventHandler m_SelectedTextSpellCheckedDelegate;
        public __JRSpell_SpellCheckWithDialogEndEventHandler m_SpellCheckWithDialogEndDelegate;
        public __JRSpell_SpellCheckNextSelectedWordEventHandler m_SpellCheckNextSelectedWordDelegate;
        public __JRSpell_WordBookLoadEndEventHandler m_WordBookLoadEndDelegate;
        public __JRSpell_ChangeWordEventHandler m_ChangeWordDelegate;
        public __JRSpell_AddWordToWordbookEventHandler m_AddWordToWordbookDelegate;
        public __JRSpell_ScollIntoPosEventHandler m_ScollIntoPosDelegate;

        /// <summary>
        /// Handlers receive both arguments by reference, so values they assign are seen by the
        /// caller of this method after it returns. With no handler set, word and b come back
        /// unchanged.
        /// </summary>
        public void SpellCheckWord(ref string word, ref bool b)
        {
            if (m_SpellCheckWordDelegate != null)
				m_SpellCheckWordDelegate(ref word,ref b);
		}

		/// <summary>
		/// Null-guarded forwarding, as above; a helper advised for another event ignores this call.
		/// </summary>
		public void TextSpellChecked(ref int a, ref int b)
		{
            if (m_TextSpellCheckedDelegate != null)
                m_TextSpellCheckedDelegate(ref a, ref b);
        }

		public void DocumentSpellChecked(ref int a, ref int b)
		{
            if (m_DocumentSpellCheckedDelegate != null)
                m_DocumentSpellCheckedDelegate(ref a, ref b);
        }

		public void SelectedTextSpellChecked(ref int a, ref int b)
		{
            if (m_SelectedTextSpellCheckedDelegate != null)
                m_SelectedTextSpellCheckedDelegate(ref a, ref b);
        }

		public void SpellCheckWithDialogEnd(ref int a, ref int b)
		{
            if (m_SpellCheckWithDialogEndDelegate != null)
                m_SpellCheckWithDialogEndDelegate(ref a, ref b);
        }

		public void SpellCheckNextSelectedWord(ref int a, ref int b)
		{
            if (m_SpellCheckNextSelectedWordDelegate != null)
                m_SpellCheckNextSelectedWordDelegate(ref a, ref b);
        }

		/// <summary>
		/// Takes no arguments, so there is nothing for a handler to pass back to the caller.
		/// </summary>
		public void WordBookLoadEnd()
		{
            if (m_WordBookLoadEndDelegate != null)
                m_WordBookLoadEndDelegate();
        }

		public void ChangeWord(ref string word)
		{
            if (m_ChangeWordDelegate != null)
                m_ChangeWordDelegate(ref word);
        }

		public void AddWordToWordbook(ref string word)
		{
            if (m_AddWordToWordbookDelegate != null)
                m_AddWordToWordbookDelegate(ref word);
        }

		/// <summary>
		/// Forwards the position by reference, so a handler may change it before control returns to
		/// the component.
		/// </summary>
		public void ScollIntoPos(ref int position)
		{
            if (m_ScollIntoPosDelegate != null)
                m_ScollIntoPosDelegate(ref position);
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers. A helper starts unadvised with every
        /// delegate null until the provider fills in one delegate and the cookie.
        /// </summary>
        internal __JRSpell_SinkHelper()
        {
            m_dwCookie = 0;
            m_SpellCheckWordDelegate = null;
            m_TextSpellCheckedDelegate = null;
            m_DocumentSpellCheckedDelegate = null;
            m_SelectedTextSpellCheckedDelegate = null;
            m_SpellCheckWithDialogEndDelegate = null;
            m_SpellCheckNextSelectedWordDelegate = null;
            m_WordBookLoadEndDelegate = null;
            m_ChangeWordDelegate = null;
            m_AddWordToWordbookDelegate = null;
            m_ScollIntoPosDelegate = null;
        }
    }

    internal sealed partial class __JRSpell_EventProvider : __JRSpell_Event, IDisposable
    {
        /// <summary>
        /// Container passed to the constructor; Init queries it for the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list holds the helpers for all ten events. It is null before the first add and again
        /// after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point shared by every event. Null means it has not been looked up yet or has
        /// been released, and the add accessors test it to decide whether to run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point by the interface identifier built below and starts an
        /// empty helper list. It runs under the lock from an add accessor, before Advise, both on
        /// first use and again after a full release has nulled both fields.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid g = new Guid(new byte[] { 
                                            0x95, 0xD9, 0x51, 0xA8, 0x23, 0x95, 0x17, 0x43, 
                                            0x9D, 0x39, 0xD8, 0xBD, 0x60, 0x2D, 0xCD, 0x01 }) ;

            // The identifier is passed by ref because the COM signature requires it. The returned
            // connection point is stored without a null check.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

		/// <summary>
		/// Adding a handler never merges it into an existing helper; each add creates and advises a
		/// new sink. Adding the same delegate twice therefore registers two sinks, and the handler
		/// runs twice per event.
		/// </summary>
		public event __JRSpell_SpellCheckWordEventHandler SpellCheckWord
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					// The lock is the provider instance itself and is shared by every add and
					// remove accessor. Lookups, Advise calls and list changes for all events are
					// therefore serialized.
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					// Advise registers the whole sink object, so the component may call any of its
					// methods. Setting only one delegate field keeps the helper tied to this one
					// event.
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					// The delegate is set after Advise returns; until then the helper's forwarding
					// methods find the field null.
					sinkHelper.m_SpellCheckWordDelegate = value;
					// The helper is listed only after Advise succeeds, so a failed Advise leaves
					// the list unchanged; the finally block still releases the lock.
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			// Removes only the first helper whose delegate equals value, meaning same target and
			// method. A value that was never added, or a removal after a full release (list null),
			// leaves everything unchanged.
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						// iCount is read before RemoveAt, so it still includes the helper being
						// removed. With two helpers, the first removal sees iCount 2 and keeps the
						// connection point; the second sees iCount 1 and releases it.
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							// Helpers for other events hold null in this field, so the null test
							// skips them before Equals is called.
							if (sinkHelper.m_SpellCheckWordDelegate != null && (sinkHelper.m_SpellCheckWordDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								// Detaches by the cookie saved in the add accessor; the helper has
								// already left the list at this point.
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// The count covers helpers of every event type, so the connection
								// point is released only when no handler remains for any event.
								if (iCount <= 1)
								{
									// Releases the runtime wrapper of the connection point and
									// nulls both fields, so the next add of any event runs Init
									// and builds a new list.
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Stopping at the first match keeps the loop from indexing past
								// the shortened list and leaves any duplicate registrations in
								// place.
								break;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same add and remove pattern as SpellCheckWord, differing only in the
		/// delegate field it sets and compares.
		/// </summary>
		public event __JRSpell_TextSpellCheckedEventHandler TextSpellChecked
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_TextSpellCheckedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					// The list test also covers the state right after a release, when
					// m_ConnectionPoint is null as well, so Unadvise is never reached then.
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_TextSpellCheckedDelegate != null && (sinkHelper.m_TextSpellCheckedDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Shares the single connection point; adding a handler here after handlers exist for other
		/// events skips Init.
		/// </summary>
		public event __JRSpell_DocumentSpellCheckedEventHandler DocumentSpellChecked
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_DocumentSpellCheckedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_DocumentSpellCheckedDelegate != null && (sinkHelper.m_DocumentSpellCheckedDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed on the selected-text delegate field.
		/// </summary>
		public event __JRSpell_SelectedTextSpellCheckedEventHandler SelectedTextSpellChecked
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_SelectedTextSpellCheckedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_SelectedTextSpellCheckedDelegate != null && (sinkHelper.m_SelectedTextSpellCheckedDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed on the dialog-end delegate field.
		/// </summary>
		public event __JRSpell_SpellCheckWithDialogEndEventHandler SpellCheckWithDialogEnd
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_SpellCheckWithDialogEndDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_SpellCheckWithDialogEndDelegate != null && (sinkHelper.m_SpellCheckWithDialogEndDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed on the next-selected-word delegate field.
		/// </summary>
		public event __JRSpell_SpellCheckNextSelectedWordEventHandler SpellCheckNextSelectedWord
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_SpellCheckNextSelectedWordDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_SpellCheckNextSelectedWordDelegate != null && (sinkHelper.m_SpellCheckNextSelectedWordDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern. Its handler takes no arguments, matching the parameterless sink method.
		/// </summary>
		public event __JRSpell_WordBookLoadEndEventHandler WordBookLoadEnd
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_WordBookLoadEndDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_WordBookLoadEndDelegate != null && (sinkHelper.m_WordBookLoadEndDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern. The handler receives the word by reference through the sink.
		/// </summary>
		public event __JRSpell_ChangeWordEventHandler ChangeWord
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_ChangeWordDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ChangeWordDelegate != null && (sinkHelper.m_ChangeWordDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed on the add-to-wordbook delegate field.
		/// </summary>
		public event __JRSpell_AddWordToWordbookEventHandler AddWordToWordbook
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_AddWordToWordbookDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_AddWordToWordbookDelegate != null && (sinkHelper.m_AddWordToWordbookDelegate.Equals(value)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed on the scroll-position delegate field; this is the last of the ten
		/// events sharing the list.
		/// </summary>
		public event __JRSpell_ScollIntoPosEventHandler ScollIntoPos
		{
			add
			{
				__JRSpell_SinkHelper sinkHelper = null;

				try
				{
					Monitor.Enter(this);
					if (m_ConnectionPoint == null)
						Init();

					sinkHelper = new __JRSpell_SinkHelper();

					int iCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out iCookie);
					sinkHelper.m_dwCookie = iCookie;
					sinkHelper.m_ScollIntoPosDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				try
				{
					Monitor.Enter(this);
					if (m_aEventSinkHelpers != null)
					{
						int iCount = m_aEventSinkHelpers.Count;
						for (int i = 0; i < iCount; i++)
						{
							__JRSpell_SinkHelper sinkHelper = (__JRSpell_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ScollIntoPosDelegate != null && (sinkHelper.m_ScollIntoPosDelegate.Equals(value)))
							{
								// As in the other remove accessors, removing this event's last
								// handler releases the connection point only if no other event
								// still has one listed.
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (iCount <= 1)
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
					Monitor.Exit(this);
				}
			}
		}

        /// <summary>
        /// Casts the container once, so an object that does not implement IConnectionPointContainer
        /// throws InvalidCastException here. No connection point is looked up until the first
        /// handler is added.
        /// </summary>
        public __JRSpell_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Finds the nonpublic instance Finalize method on this type by reflection and invokes it.
        /// </summary>
        public void Dispose()
        {
            typeof(__JRSpell_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Suppressing finalization stops the runtime from running Finalize a second time for
            // this object.
            GC.SuppressFinalize(this);
        }
    }
}

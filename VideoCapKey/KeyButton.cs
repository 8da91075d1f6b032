/*
 * Bridges events raised by a COM control into .NET delegates through connection points. The
 * dispatch interface __KeyButton gives the nine event methods and their DISPIDs, and
 * __KeyButton_Event offers an add/remove pair per event, which ComEventInterface ties to
 * __KeyButton_EventProvider. Each add finds the connection point on first use, creates a new sink
 * helper that holds only that one delegate, advises it and keeps it in a list. Each remove
 * unadvises the first helper whose delegate for that event equals the handler, and releases the
 * connection point once the list is emptied. All add, remove and teardown work runs under a lock
 * on the provider.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace VideoCapKey
{
	/// <summary>
	///KeyButton: 控件
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("95D477D2-2B8E-4B7E-9245-6FFC6112CFC5"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _KeyButton
	{
	}
	/// <summary>
	///KeyButton: 公开
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("B07BD6DD-9E6C-4F79-8CAD-B1CCCFDDE23E"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
	public interface __KeyButton
	{
		/// <summary>
		/// The negative DISPIDs are the standard OLE stock-event identifiers; the source calls
		/// through IDispatch by DISPID, so these numbers, not the method names, must match the
		/// control's event interface.
		/// </summary>
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-600)]
		void CLick();
		/// <summary>
		/// The [In, Out] ref parameters let a handler change Button, Shift, x or y and have the new
		/// values passed back to the caller.
		/// </summary>
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-605)]
		void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-606)]
		void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-607)]
		void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
		/// <summary>
		/// MouseIn and MouseOut use control-defined DISPIDs 1 and 2 rather than stock ones.
		/// </summary>
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void MouseIn();
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void MouseOut();
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-602)]
		void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-604)]
		void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-603)]
		void KeyPress([In, Out] ref short KeyAscii);
	}
	/// <summary>
	/// One helper is created per subscription. It implements the event interface and forwards each
	/// call to its matching delegate field, and ClassInterfaceType.None means COM sees only the
	/// __KeyButton methods.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __KeyButton_SinkHelper : __KeyButton
	{
		public __KeyButton_CLickEventHandler m_CLickDelegate;
		public __KeyButton_MouseDownEventHandler m_MouseDownDelegate;
		public __KeyButton_MouseMoveEventHandler m_MouseMoveDelegate;
		public __KeyButton_MouseUpEventHandler m_MouseUpDelegate;
		public __KeyButton_MouseInEventHandler m_MouseInDelegate;
		public __KeyButton_MouseOutEventHandler m_MouseOutDelegate;
		public __KeyButton_KeyDownEventHandler m_KeyDownDelegate;
		public __KeyButton_KeyUpEventHandler m_KeyUpDelegate;
		public __KeyButton_KeyPressEventHandler m_KeyPressDelegate;
		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise; Unadvise needs it to disconnect this
		/// particular helper.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// The provider fills only one delegate field per helper, so the source's calls for the
		/// other eight events reach this helper and are dropped by the null check.
		/// </summary>
		public void CLick()
		{
			if(m_CLickDelegate != null) m_CLickDelegate();
		}
		/// <summary>
		/// Passes the arguments on by ref, so values a handler assigns flow back through the sink
		/// to the source.
		/// </summary>
		public void MouseDown(ref short Button, ref short Shift, ref float x, ref float y)
		{
			if(m_MouseDownDelegate != null) m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
		}
		public void MouseMove(ref short Button, ref short Shift, ref float x, ref float y)
		{
			if(m_MouseMoveDelegate != null) m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
		}
		public void MouseUp(ref short Button, ref short Shift, ref float x, ref float y)
		{
			if(m_MouseUpDelegate != null) m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
		}
		public void MouseIn()
		{
			if(m_MouseInDelegate != null) m_MouseInDelegate();
		}
		public void MouseOut()
		{
			if(m_MouseOutDelegate != null) m_MouseOutDelegate();
		}
		public void KeyDown(ref short KeyCode, ref short Shift)
		{
			if(m_KeyDownDelegate != null) m_KeyDownDelegate(ref KeyCode, ref Shift);
		}
		public void KeyUp(ref short KeyCode, ref short Shift)
		{
			if(m_KeyUpDelegate != null) m_KeyUpDelegate(ref KeyCode, ref Shift);
		}
		public void KeyPress(ref short KeyAscii)
		{
			if(m_KeyPressDelegate != null) m_KeyPressDelegate(ref KeyAscii);
		}
		/// <summary>
		/// Internal, so only code in this assembly, here the provider, creates helpers; every
		/// delegate starts null and the cookie at zero until Advise fills it.
		/// </summary>
		internal __KeyButton_SinkHelper()
		{
			m_dwCookie = 0;
			m_CLickDelegate = null;
			m_MouseDownDelegate = null;
			m_MouseMoveDelegate = null;
			m_MouseUpDelegate = null;
			m_MouseInDelegate = null;
			m_MouseOutDelegate = null;
			m_KeyDownDelegate = null;
			m_KeyUpDelegate = null;
			m_KeyPressDelegate = null;
		}
	}
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_CLickEventHandler();
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_MouseMoveEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_MouseUpEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float x, [In, Out] ref float y);
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_MouseInEventHandler();
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_MouseOutEventHandler();
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_KeyDownEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_KeyUpEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
	/// <summary>
	///KeyButton 事件
	/// </summary>
	[ComVisible(false)]
	public delegate void __KeyButton_KeyPressEventHandler([In, Out] ref short KeyAscii);
	/// <summary>
	/// ComEventInterface names the source interface and the provider type, so the runtime routes
	/// event subscriptions made through this interface to the provider's add_ and remove_ methods.
	/// </summary>
	[ComEventInterface(typeof(__KeyButton), typeof(__KeyButton_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface __KeyButton_Event
	{
		void add_CLick(__KeyButton_CLickEventHandler handler);
		void remove_CLick(__KeyButton_CLickEventHandler handler);
		void add_MouseDown(__KeyButton_MouseDownEventHandler handler);
		void remove_MouseDown(__KeyButton_MouseDownEventHandler handler);
		void add_MouseMove(__KeyButton_MouseMoveEventHandler handler);
		void remove_MouseMove(__KeyButton_MouseMoveEventHandler handler);
		void add_MouseUp(__KeyButton_MouseUpEventHandler handler);
		void remove_MouseUp(__KeyButton_MouseUpEventHandler handler);
		void add_MouseIn(__KeyButton_MouseInEventHandler handler);
		void remove_MouseIn(__KeyButton_MouseInEventHandler handler);
		void add_MouseOut(__KeyButton_MouseOutEventHandler handler);
		void remove_MouseOut(__KeyButton_MouseOutEventHandler handler);
		void add_KeyDown(__KeyButton_KeyDownEventHandler handler);
		void remove_KeyDown(__KeyButton_KeyDownEventHandler handler);
		void add_KeyUp(__KeyButton_KeyUpEventHandler handler);
		void remove_KeyUp(__KeyButton_KeyUpEventHandler handler);
		void add_KeyPress(__KeyButton_KeyPressEventHandler handler);
		void remove_KeyPress(__KeyButton_KeyPressEventHandler handler);
	}
	/// <summary>
	/// Owns one connection point per control and all sink helpers advised on it, whatever the
	/// event; the helpers list and the connection point are created together and cleared together.
	/// </summary>
	internal sealed class __KeyButton_EventProvider: __KeyButton_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and read only by Init to find the connection point.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds every advised helper in order of subscription; it is null before the first add and
		/// after the last subscription is removed or after teardown.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null whenever there is no live connection; every add checks this field to decide whether
		/// Init must run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only while m_ConnectionPoint is null, so it does not replace a list that still
		/// holds advised helpers.
		/// </summary>
		private void Init()
		{
			Guid guid = typeof(__KeyButton).GUID;
			// If the container has no connection point for this interface, the call fails and the
			// exception leaves the calling add method, with its finally still releasing the lock.
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_CLick(__KeyButton_CLickEventHandler handler)
		{
			// Locking the provider keeps the list and the connection point consistent when
			// subscribers add or remove on different threads.
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				// From this call on, the source may invoke any of the nine methods on the helper;
				// an event that arrives before the next line assigns the delegate finds null and
				// is ignored.
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_CLickDelegate = handler;
				// The helper joins the list only after Advise succeeded, so a failed Advise leaves
				// nothing to unadvise later. Adding the same handler twice creates two helpers,
				// and each event then calls it twice.
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Removes at most one subscription: the first helper whose CLick delegate equals the
		/// handler. Nothing changes if there is no connection or no match.
		/// </summary>
		public void remove_CLick(__KeyButton_CLickEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					// Count is taken before any removal; the break after RemoveAt keeps the loop
					// from reading past the shortened list.
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_CLickDelegate != null && helper.m_CLickDelegate.Equals(handler))
						{
							// The helper leaves the list before Unadvise, so if Unadvise throws it
							// is no longer tracked by the provider.
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// size counts helpers for every event, not just CLick. Example: with a
							// CLick helper and a KeyDown helper, removing the CLick one sees size
							// 2 and keeps the connection; removing the KeyDown one next sees size
							// 1 and releases it.
							if(size <= 1)
							{
								// Releases this wrapper's reference to the COM connection point;
								// clearing both fields lets the next add run Init again.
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
		/// <summary>
		/// Same sequence as add_CLick, storing the handler in the helper's MouseDown field.
		/// </summary>
		public void add_MouseDown(__KeyButton_MouseDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_MouseDownDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Matches only helpers whose MouseDown delegate equals the handler; helpers for other
		/// events are skipped even when their delegates are equal.
		/// </summary>
		public void remove_MouseDown(__KeyButton_MouseDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_MouseDownDelegate != null && helper.m_MouseDownDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Same sequence as add_CLick; the helper's MouseMove field receives the handler after
		/// Advise.
		/// </summary>
		public void add_MouseMove(__KeyButton_MouseMoveEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_MouseMoveDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Removes the first matching MouseMove subscription and disconnects fully when it was the
		/// last helper of any event.
		/// </summary>
		public void remove_MouseMove(__KeyButton_MouseMoveEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_MouseMoveDelegate != null && helper.m_MouseMoveDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Same sequence as add_CLick, for the MouseUp field.
		/// </summary>
		public void add_MouseUp(__KeyButton_MouseUpEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_MouseUpDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same removal rules as remove_CLick, comparing the MouseUp field.
		/// </summary>
		public void remove_MouseUp(__KeyButton_MouseUpEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_MouseUpDelegate != null && helper.m_MouseUpDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Same sequence as add_CLick, for the MouseIn event with its control-defined DISPID.
		/// </summary>
		public void add_MouseIn(__KeyButton_MouseInEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_MouseInDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same removal rules as remove_CLick, comparing the MouseIn field.
		/// </summary>
		public void remove_MouseIn(__KeyButton_MouseInEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_MouseInDelegate != null && helper.m_MouseInDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Same sequence as add_CLick, for the MouseOut field.
		/// </summary>
		public void add_MouseOut(__KeyButton_MouseOutEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_MouseOutDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same removal rules as remove_CLick, comparing the MouseOut field.
		/// </summary>
		public void remove_MouseOut(__KeyButton_MouseOutEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_MouseOutDelegate != null && helper.m_MouseOutDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Same sequence as add_CLick; the stored delegate receives KeyCode and Shift by ref.
		/// </summary>
		public void add_KeyDown(__KeyButton_KeyDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_KeyDownDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same removal rules as remove_CLick, comparing the KeyDown field.
		/// </summary>
		public void remove_KeyDown(__KeyButton_KeyDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_KeyDownDelegate != null && helper.m_KeyDownDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Same sequence as add_CLick, for the KeyUp field.
		/// </summary>
		public void add_KeyUp(__KeyButton_KeyUpEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_KeyUpDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same removal rules as remove_CLick, comparing the KeyUp field.
		/// </summary>
		public void remove_KeyUp(__KeyButton_KeyUpEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_KeyUpDelegate != null && helper.m_KeyUpDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Same sequence as add_CLick, for the KeyPress field, whose handler receives only
		/// KeyAscii.
		/// </summary>
		public void add_KeyPress(__KeyButton_KeyPressEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint == null) 
					Init();
				__KeyButton_SinkHelper helper = new __KeyButton_SinkHelper();
				m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
				helper.m_KeyPressDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same removal rules as remove_CLick, comparing the KeyPress field.
		/// </summary>
		public void remove_KeyPress(__KeyButton_KeyPressEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null && m_aEventSinkHelpers != null)
				{
					int size = m_aEventSinkHelpers.Count;
					for(int index = 0; index < size; index++)
					{
						__KeyButton_SinkHelper helper = (__KeyButton_SinkHelper)m_aEventSinkHelpers[index];
						if(helper.m_KeyPressDelegate != null && helper.m_KeyPressDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(size <= 1)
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
		/// <summary>
		/// Only casts and stores the container, which throws InvalidCastException if it does not
		/// implement IConnectionPointContainer; no connection is made until the first add.
		/// </summary>
		public __KeyButton_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}
		/// <summary>
		/// Unadvises every remaining helper, whatever its event, then releases the connection point
		/// and clears both fields; it does nothing when no connection is live, and a later add can
		/// reconnect through Init.
		/// </summary>
		public void Finalize()
		{
			Monitor.Enter(this);
			try
			{
				if(m_ConnectionPoint != null)
				{
					// The list is non-null here because Init creates it together with the
					// connection point and every path that clears one clears the other.
					foreach(__KeyButton_SinkHelper helper in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Tears down all subscriptions through Finalize, then tells the garbage collector not to
		/// finalize this object.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}

/*
 * Checks that events the control raises on its connection point reach handlers on an AxKeyButton
 * through an AxKeyButtonEventMulticaster advised as the sink, and that values handlers change in
 * event arguments flow back to the control's ref arguments. xUnit builds a new class instance per
 * test, so each test gets its own control, ax and list; the constructor advises the sink, and
 * Dispose unadvises it, releases the connection point's wrapper and disposes ax.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using AxVideoCapKey;
using Stubs;
using VideoCapKey;
using Xunit;

public class AxKeyButtonTests : IDisposable
{
	readonly KeyButtonControl control = new KeyButtonControl();
	readonly AxKeyButton ax = new AxKeyButton();
	readonly List<string> seen = new List<string>();
	/// <summary>
	/// This is a COM wrapper obtained through Marshal.GetTypedObjectForIUnknown, which is why
	/// Dispose releases it with Marshal.ReleaseComObject.
	/// </summary>
	readonly IConnectionPoint point;
	readonly int cookie;

	public AxKeyButtonTests()
	{
		// What AxHost.CreateSink does through ConnectionPointCookie on Windows.
		Guid events = typeof(__KeyButton).GUID;
		((IConnectionPointContainer)control).FindConnectionPoint(ref events, out point);
		// Advise casts the sink to __KeyButton and stores it under the next cookie, which is 1 for
		// this new control.
		point.Advise(new AxKeyButtonEventMulticaster(ax), out cookie);
	}

	public void Dispose()
	{
		// What AxHost.DetachSink does through ConnectionPointCookie.Disconnect.
		point.Unadvise(cookie);
		Marshal.ReleaseComObject(point);
		ax.Dispose();
	}

	void Seen(object sender, string what)
	{
		// Handlers must see the ax instance as sender, not the multicaster or the control.
		Assert.Same(ax, sender);
		seen.Add(what);
	}

	[Fact]
	public void EventsWithoutValuesReachTheHandlers()
	{
		ax.CLickEvent += (s, e) => Seen(s, "CLick");
		ax.MouseIn += (s, e) => Seen(s, "MouseIn");
		ax.MouseOut += (s, e) => Seen(s, "MouseOut");

		control.Raise(k => k.CLick());
		control.Raise(k => k.MouseIn());
		control.Raise(k => k.MouseOut());

		Assert.Equal(new[] { "CLick", "MouseIn", "MouseOut" }, seen);
	}

	[Fact]
	public void MouseEventsReachTheHandlersAndChangedValuesGoBack()
	{
		ax.MouseDownEvent += (s, e) => { Seen(s, $"Down {e.button} {e.shift} {e.x} {e.y}"); e.button++; e.shift++; e.x++; e.y++; };
		ax.MouseMoveEvent += (s, e) => { Seen(s, $"Move {e.button} {e.shift} {e.x} {e.y}"); e.button++; e.shift++; e.x++; e.y++; };
		ax.MouseUpEvent += (s, e) => { Seen(s, $"Up {e.button} {e.shift} {e.x} {e.y}"); e.button++; e.shift++; e.x++; e.y++; };
		short button = 1, shift = 2;
		float x = 10, y = 20;

		control.Raise(k => k.MouseDown(ref button, ref shift, ref x, ref y));
		control.Raise(k => k.MouseMove(ref button, ref shift, ref x, ref y));
		control.Raise(k => k.MouseUp(ref button, ref shift, ref x, ref y));

		// Each handler adds one to every value, and that change reaches the next event: 1 2 10 20
		// becomes 2 3 11 21, then 3 4 12 22, and the locals end at 4 5 13 23.
		Assert.Equal(new[] { "Down 1 2 10 20", "Move 2 3 11 21", "Up 3 4 12 22" }, seen);
		Assert.Equal("4 5 13 23", $"{button} {shift} {x} {y}");
	}

	[Fact]
	public void KeyEventsReachTheHandlersAndChangedValuesGoBack()
	{
		ax.KeyDownEvent += (s, e) => { Seen(s, $"Down {e.keyCode} {e.shift}"); e.keyCode++; e.shift++; };
		ax.KeyUpEvent += (s, e) => { Seen(s, $"Up {e.keyCode} {e.shift}"); e.keyCode++; e.shift++; };
		ax.KeyPressEvent += (s, e) => { Seen(s, $"Press {e.keyAscii}"); e.keyAscii = 66; };
		short keyCode = 65, shift = 1, keyAscii = 97;

		control.Raise(k => k.KeyDown(ref keyCode, ref shift));
		control.Raise(k => k.KeyUp(ref keyCode, ref shift));
		control.Raise(k => k.KeyPress(ref keyAscii));

		Assert.Equal(new[] { "Down 65 1", "Up 66 2", "Press 97" }, seen);
		Assert.Equal("67 3 66", $"{keyCode} {shift} {keyAscii}");
	}
}

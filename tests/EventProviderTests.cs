/*
 * Drives the event provider class that __KeyButton_Event names in its ComEventInterfaceAttribute,
 * calling its add_ and remove_ methods directly against the KeyButtonControl and raising events
 * through Raise. The tests check three things: each handler gets only its own event, a value a
 * handler changes goes back to the raiser, and removing every handler or disposing the provider
 * leaves the control with no advised sinks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Stubs;
using VideoCapKey;
using Xunit;

public class EventProviderTests : IDisposable
{
	readonly KeyButtonControl control = new KeyButtonControl();
	readonly __KeyButton_Event events;
	readonly List<string> seen = new List<string>();

	public EventProviderTests()
	{
		// What the CLR does for a [ComEventInterface] when a handler is added to the control's events.
		var attribute = (ComEventInterfaceAttribute)typeof(__KeyButton_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
		// The provider is built with the control as its only constructor argument; handlers added
		// to it then receive what Raise fires on the control's advised sinks.
		events = (__KeyButton_Event)Activator.CreateInstance(attribute.EventProvider, control);
	}

	public void Dispose()
	{
		((IDisposable)events).Dispose();
	}

	void RaiseAll()
	{
		// No handler in these tests changes values, so every ref event sees a as 1, b as 2, x as 3
		// and y as 4, and KeyPress sees a as 1.
		short a = 1, b = 2;
		float x = 3, y = 4;
		control.Raise(k => k.CLick());
		control.Raise(k => k.MouseDown(ref a, ref b, ref x, ref y));
		control.Raise(k => k.MouseMove(ref a, ref b, ref x, ref y));
		control.Raise(k => k.MouseUp(ref a, ref b, ref x, ref y));
		control.Raise(k => k.MouseIn());
		control.Raise(k => k.MouseOut());
		control.Raise(k => k.KeyDown(ref a, ref b));
		control.Raise(k => k.KeyUp(ref a, ref b));
		control.Raise(k => k.KeyPress(ref a));
	}

	[Fact]
	public void EachHandlerGetsItsEventUntilRemoved()
	{
		__KeyButton_CLickEventHandler click = () => seen.Add("CLick");
		__KeyButton_MouseDownEventHandler down = (ref short b, ref short s, ref float x, ref float y) => seen.Add($"MouseDown {b} {s} {x} {y}");
		__KeyButton_MouseMoveEventHandler move = (ref short b, ref short s, ref float x, ref float y) => seen.Add($"MouseMove {b} {s} {x} {y}");
		__KeyButton_MouseUpEventHandler up = (ref short b, ref short s, ref float x, ref float y) => seen.Add($"MouseUp {b} {s} {x} {y}");
		__KeyButton_MouseInEventHandler mouseIn = () => seen.Add("MouseIn");
		__KeyButton_MouseOutEventHandler mouseOut = () => seen.Add("MouseOut");
		__KeyButton_KeyDownEventHandler keyDown = (ref short k, ref short s) => seen.Add($"KeyDown {k} {s}");
		__KeyButton_KeyUpEventHandler keyUp = (ref short k, ref short s) => seen.Add($"KeyUp {k} {s}");
		__KeyButton_KeyPressEventHandler keyPress = (ref short k) => seen.Add($"KeyPress {k}");
		events.add_CLick(click);
		events.add_MouseDown(down);
		events.add_MouseMove(move);
		events.add_MouseUp(up);
		events.add_MouseIn(mouseIn);
		events.add_MouseOut(mouseOut);
		events.add_KeyDown(keyDown);
		events.add_KeyUp(keyUp);
		events.add_KeyPress(keyPress);

		RaiseAll();
		events.remove_CLick(click);
		events.remove_MouseDown(down);
		events.remove_MouseMove(move);
		events.remove_MouseUp(up);
		events.remove_MouseIn(mouseIn);
		events.remove_MouseOut(mouseOut);
		events.remove_KeyDown(keyDown);
		events.remove_KeyUp(keyUp);
		events.remove_KeyPress(keyPress);
		// After every handler is removed, the second pass adds nothing, so seen holds each event
		// once, in raise order.
		RaiseAll();

		Assert.Equal(new[] { "CLick", "MouseDown 1 2 3 4", "MouseMove 1 2 3 4", "MouseUp 1 2 3 4", "MouseIn", "MouseOut", "KeyDown 1 2", "KeyUp 1 2", "KeyPress 1" }, seen);
		// Removing the last handler must unadvise, leaving the control's sink dictionary empty.
		Assert.Equal(0, control.SinkCount);
	}

	[Fact]
	public void AValueAHandlerChangesGoesBackToTheControl()
	{
		events.add_KeyPress((ref short keyAscii) => keyAscii = 66);
		short value = 97;

		control.Raise(k => k.KeyPress(ref value));

		// The handler's assignment to its ref parameter replaces 97 with 66 in the local the
		// control raised with.
		Assert.Equal(66, value);
	}

	[Fact]
	public void RemovingOneOfTwoHandlersLeavesTheOtherAndTheLastReleasesTheConnectionPoint()
	{
		__KeyButton_CLickEventHandler first = () => seen.Add("first");
		__KeyButton_CLickEventHandler second = () => seen.Add("second");
		events.add_CLick(first);
		events.add_CLick(second);

		events.remove_CLick(first);
		control.Raise(k => k.CLick());
		Assert.Equal(new[] { "second" }, seen);

		events.remove_CLick(second);
		// Only removing the second handler, the last one left, empties the control's sinks.
		Assert.Equal(0, control.SinkCount);

		// Adding a handler after that advises again, so first fires once more and seen ends as
		// second, first.
		events.add_CLick(first);
		control.Raise(k => k.CLick());
		Assert.Equal(new[] { "second", "first" }, seen);
	}

	[Fact]
	public void DisposeUnadvisesEveryHandler()
	{
		events.add_MouseIn(() => seen.Add("MouseIn"));
		events.add_MouseOut(() => seen.Add("MouseOut"));

		((IDisposable)events).Dispose();
		// Once the provider is disposed, no handler runs for any event and no sink stays advised.
		RaiseAll();

		Assert.Empty(seen);
		Assert.Equal(0, control.SinkCount);
	}
}

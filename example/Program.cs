// Uses the VideoCapKey KeyButton control's events through AxKeyButton and through the interop's __KeyButton_Event,
// on the stand-in control from stubs/. Each line of standard input is one user action on the control,
// named as the __KeyButton event it raises and followed by its values, e.g. "MouseDown 1 0 10 20".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using AxVideoCapKey;
using Stubs;
using VideoCapKey;

/// <summary>
/// Replays each line of standard input as an event on the control, so that both subscription routes
/// print it: the AxKeyButton events fed by the advised multicaster, and the delegates added to the
/// __KeyButton_Event provider.
/// </summary>
static class Program
{
	// How many values each event takes.
	static readonly Dictionary<string, int> Values = new Dictionary<string, int>
	{
		{ "CLick", 0 }, { "MouseDown", 4 }, { "MouseMove", 4 }, { "MouseUp", 4 }, { "MouseIn", 0 },
		{ "MouseOut", 0 }, { "KeyDown", 2 }, { "KeyUp", 2 }, { "KeyPress", 1 },
	};

	/// <summary>
	/// The order matters: handlers and subscriptions are set up before any input is read, and
	/// teardown disposes the provider before unadvising with the cookie from Advise.
	/// </summary>
	static void Main()
	{
		var control = new KeyButtonControl();
		var ax = new AxKeyButton();
		ax.CLickEvent += (s, e) => Console.WriteLine("AxKeyButton.CLickEvent");
		ax.MouseDownEvent += (s, e) => Console.WriteLine($"AxKeyButton.MouseDownEvent button={e.button} shift={e.shift} x={e.x} y={e.y}");
		ax.MouseMoveEvent += (s, e) => Console.WriteLine($"AxKeyButton.MouseMoveEvent button={e.button} shift={e.shift} x={e.x} y={e.y}");
		ax.MouseUpEvent += (s, e) => Console.WriteLine($"AxKeyButton.MouseUpEvent button={e.button} shift={e.shift} x={e.x} y={e.y}");
		ax.MouseIn += (s, e) => Console.WriteLine("AxKeyButton.MouseIn");
		ax.MouseOut += (s, e) => Console.WriteLine("AxKeyButton.MouseOut");
		ax.KeyDownEvent += (s, e) => Console.WriteLine($"AxKeyButton.KeyDownEvent keyCode={e.keyCode} shift={e.shift}");
		ax.KeyUpEvent += (s, e) => Console.WriteLine($"AxKeyButton.KeyUpEvent keyCode={e.keyCode} shift={e.shift}");
		ax.KeyPressEvent += (s, e) => Console.WriteLine($"AxKeyButton.KeyPressEvent keyAscii={e.keyAscii}");

		// What AxHost.CreateSink does on Windows: advise the multicaster on the control's __KeyButton connection point.
		Guid iid = typeof(__KeyButton).GUID;
		((IConnectionPointContainer)control).FindConnectionPoint(ref iid, out IConnectionPoint point);
		// The cookie identifies this advise and is kept for the Unadvise call at the end. The
		// multicaster receives __KeyButton calls and raises the matching AxKeyButton events
		// handled above.
		point.Advise(new AxKeyButtonEventMulticaster(ax), out int cookie);

		// What the CLR does for a [ComEventInterface]: create its event provider for the control.
		var attribute = (ComEventInterfaceAttribute)typeof(__KeyButton_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
		// The provider is built with the control as its argument, and each add_ call below
		// registers one delegate with it.
		var events = (__KeyButton_Event)Activator.CreateInstance(attribute.EventProvider, control);
		events.add_CLick(() => Console.WriteLine("__KeyButton_Event.CLick"));
		// Lambdas for delegates with ref parameters must declare each parameter as ref with its
		// exact type (short, short, float, float) to convert.
		events.add_MouseDown((ref short b, ref short s, ref float x, ref float y) => Console.WriteLine($"__KeyButton_Event.MouseDown {b} {s} {x} {y}"));
		events.add_MouseMove((ref short b, ref short s, ref float x, ref float y) => Console.WriteLine($"__KeyButton_Event.MouseMove {b} {s} {x} {y}"));
		events.add_MouseUp((ref short b, ref short s, ref float x, ref float y) => Console.WriteLine($"__KeyButton_Event.MouseUp {b} {s} {x} {y}"));
		events.add_MouseIn(() => Console.WriteLine("__KeyButton_Event.MouseIn"));
		events.add_MouseOut(() => Console.WriteLine("__KeyButton_Event.MouseOut"));
		events.add_KeyDown((ref short k, ref short s) => Console.WriteLine($"__KeyButton_Event.KeyDown {k} {s}"));
		events.add_KeyUp((ref short k, ref short s) => Console.WriteLine($"__KeyButton_Event.KeyUp {k} {s}"));
		events.add_KeyPress((ref short k) => Console.WriteLine($"__KeyButton_Event.KeyPress {k}"));

		string line;
		// ReadLine returns null at end of input, which ends the loop.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// A blank or whitespace-only line splits into no words and is skipped silently; any
			// other line that Raise rejects is echoed back whole.
			if (words.Length > 0 && !Raise(control, words))
				Console.WriteLine("Cannot read: " + line);
		}

		((IDisposable)events).Dispose();
		// What AxHost.DetachSink does.
		point.Unadvise(cookie);
		Marshal.ReleaseComObject(point);
	}

	/// <summary>
	/// Returns false, without raising anything, when the name is not a key in Values, or the value
	/// count or any value is wrong. Name matching uses the dictionary's default comparer, so it is
	/// case-sensitive: "click" fails and "CLick" works. For example, "MouseDown 1 0 10 20" gives a
	/// count of 4 and five words, then parses a=1, b=0, x=10, y=20.
	/// </summary>
	static bool Raise(KeyButtonControl control, string[] words)
	{
		// Unused values stay 0. They are locals because the event methods take them by ref, which
		// the lambdas below capture.
		short a = 0, b = 0;
		float x = 0, y = 0;
		// The checks short-circuit, so only as many words are parsed as the event takes. A value
		// outside the short range, such as 40000, fails. Floats use the invariant culture, so
		// "1.5" parses and "1,5" does not.
		if (!Values.TryGetValue(words[0], out int count) || words.Length != count + 1
			|| count >= 1 && !short.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out a)
			|| count >= 2 && !short.TryParse(words[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out b)
			|| count == 4 && !(float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				&& float.TryParse(words[4], NumberStyles.Float, CultureInfo.InvariantCulture, out y)))
			return false;
		// No default case is needed because the name was already checked against Values.
		switch (words[0])
		{
			case "CLick": control.Raise(k => k.CLick()); break;
			case "MouseDown": control.Raise(k => k.MouseDown(ref a, ref b, ref x, ref y)); break;
			case "MouseMove": control.Raise(k => k.MouseMove(ref a, ref b, ref x, ref y)); break;
			case "MouseUp": control.Raise(k => k.MouseUp(ref a, ref b, ref x, ref y)); break;
			case "MouseIn": control.Raise(k => k.MouseIn()); break;
			case "MouseOut": control.Raise(k => k.MouseOut()); break;
			case "KeyDown": control.Raise(k => k.KeyDown(ref a, ref b)); break;
			case "KeyUp": control.Raise(k => k.KeyUp(ref a, ref b)); break;
			case "KeyPress": control.Raise(k => k.KeyPress(ref a)); break;
		}
		return true;
	}
}

/*
 * Defines a four-valued enumeration, 0 through 3, carrying a fixed GUID for COM interop.
 */
using System;
using System.Runtime.InteropServices;

namespace VideoCapKey
{
	[Guid("53F63DFD-80A1-42E0-9B0B-8D9A38E600AD")]
	public enum Alin
	{
	Normal = 0,
	top = 1,
	Bottom = 2,
	NoCaption = 3,
	}
}

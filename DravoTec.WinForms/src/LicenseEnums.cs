using System;

namespace DravoTec.WinForms
{
	public enum LicenseEdition
	{
		a = 0,
		b = 1,
		c = 2,
		d = 3,
	}

	/// <summary>
	/// Licence state bits.
	/// </summary>
	[Flags]
	public enum LicenseFlags
	{
		a = 0x1,
		b = 0x2,
		c = 0x4,
		d = 0x8,
		e = 0x10,
		f = 0x20,
		g = 0x40,
		h = 0x80,
		i = 0x100,
		j = 0x200,
		k = 0x400,
		l = 0x800,
		m = 0x1000,
		n = 0x2000,
		o = 0x4000,
		p = 0x8000,
		t = 0x10000,
		u = 0x20000,
		v = 0x40000,
		w = 0x80000,
		/// <summary>
		/// Some names share a bit (Web and x, q and Warned, and others). They are aliases, so
		/// testing either name tests the same bit.
		/// </summary>
		Web = 0x100000,
		x = 0x100000,
		y = 0x200000,
		q = 0x400000,
		Warned = 0x400000,
		NotSerialized = 0x800000,
		r = 0x800000,
		aa = 0x1000000,
		af = 0x2000000,
		HardwareRequired = 0x2000000,
		ag = 0x4000000,
		RefreshAtDesignTime = 0x4000000,
		ah = 0x8000000,
		CannotAccessRegistry = 0x8000000,
		aj = 0x10000000,
		NotLicensed = 0x10000000,
		ak = 0x20000000,
		Watermark = 0x20000000,
		ao = 0x40000000,
		CannotReadRegistry = 0x40000000,
		/// <summary>
		/// Both registry bits together; masking with it is non-zero when either bit is set.
		/// </summary>
		NoRegistryPermission = CannotAccessRegistry | CannotReadRegistry,
	}

	/// <summary>
	/// Bits that can be combined, e.g. Expired | Trial.
	/// </summary>
	[Flags]
	public enum LicenseTypes
	{
		Expired = 0x1,
		Invalid = 0x2,
		Trial = 0x4,
	}
}

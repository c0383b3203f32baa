/*
 * Defines a closed set of tariff values. Each pairs a display name with a DeviceType and an
 * SNAscii built from a five-byte array. The constructor is private, so populated values come only
 * from the public static readonly fields below. Callers pick one of those fields, read its three
 * parts through read-only properties, and compare values by content. Equality, hashing and
 * ToString all work from the same three fields, so two values that match on all three count as the
 * same tariff.
 */
namespace WELTERIX.RemoteControl
{
	using WELTERIX.Devices;

	/// <summary>
	/// As a struct, a tariff is copied on assignment, and no member reassigns its fields after
	/// construction. Outside code can still write new WELTERIXProgTariff() or
	/// default(WELTERIXProgTariff), which gives a value whose name and internalName are left at
	/// their default and whose deviceType is the enum's zero value.
	/// </summary>
	public struct WELTERIXProgTariff
	{
		//################################## Constants definitions #################################

		public static readonly WELTERIXProgTariff Empty = new WELTERIXProgTariff("- - - -", DeviceType.None, new SNAscii(new byte[] { 0x91, 0x11, 0x91, 0x11, 0x00 }));
		/// <summary>
		/// Each static entry has its own display name string, but many entries share a DeviceType,
		/// so a DeviceType alone does not identify a tariff. Suffixes such as "(2)" or "p" are part
		/// of the name string, and operator == compares that string.
		/// </summary>
		public static readonly WELTERIXProgTariff A22 = new WELTERIXProgTariff("A22", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8A, 0x02, 0x82, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff A23 = new WELTERIXProgTariff("A23", DeviceType.WELTERIX901CH2, new SNAscii(new byte[] { 0x8A, 0x02, 0x83, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff A23EWN = new WELTERIXProgTariff("A23EWN", DeviceType.WELTERIX901CH2, new SNAscii(new byte[] { 0x8A, 0x02, 0x83, 0x10, 0x01 }));
		public static readonly WELTERIXProgTariff B12 = new WELTERIXProgTariff("B12", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8B, 0x01, 0x82, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff B22 = new WELTERIXProgTariff("B22", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8B, 0x02, 0x82, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff B22_2 = new WELTERIXProgTariff("B22(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8B, 0x02, 0x82, 0x10, 0x01 }));
		public static readonly WELTERIXProgTariff B23 = new WELTERIXProgTariff("B23", DeviceType.WELTERIX901CH2, new SNAscii(new byte[] { 0x8B, 0x02, 0x83, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff C12a = new WELTERIXProgTariff("C12a", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0A, 0x00 }));
		public static readonly WELTERIXProgTariff C12a_3 = new WELTERIXProgTariff("C12a(3)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0A, 0x02 }));
		public static readonly WELTERIXProgTariff C12ap = new WELTERIXProgTariff("C12ap", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0A, 0x03 }));
		public static readonly WELTERIXProgTariff C12b = new WELTERIXProgTariff("C12b", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0B, 0x00 }));
		public static readonly WELTERIXProgTariff C12b_2 = new WELTERIXProgTariff("C12b(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0B, 0x01 }));
		public static readonly WELTERIXProgTariff C12b_3 = new WELTERIXProgTariff("C12b(3)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0B, 0x02 }));
		public static readonly WELTERIXProgTariff C12bp = new WELTERIXProgTariff("C12bp", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0B, 0x03 }));
		public static readonly WELTERIXProgTariff C12b_5 = new WELTERIXProgTariff("C12b(5)", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x0B, 0x04 }));
		public static readonly WELTERIXProgTariff C12NN = new WELTERIXProgTariff("C12NN", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x15, 0x00 }));
		public static readonly WELTERIXProgTariff C12NW = new WELTERIXProgTariff("C12NW", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x15, 0x01 }));
		public static readonly WELTERIXProgTariff C12o = new WELTERIXProgTariff("C12o", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x14, 0x00 }));
		public static readonly WELTERIXProgTariff C12r = new WELTERIXProgTariff("C12r", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x13, 0x00 }));
		public static readonly WELTERIXProgTariff C12w = new WELTERIXProgTariff("C12w", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x17, 0x00 }));
		public static readonly WELTERIXProgTariff C12w_2 = new WELTERIXProgTariff("C12w(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x01, 0x82, 0x17, 0x01 }));
		public static readonly WELTERIXProgTariff C13 = new WELTERIXProgTariff("C13", DeviceType.WELTERIX901CH2, new SNAscii(new byte[] { 0x8C, 0x01, 0x83, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff C22a = new WELTERIXProgTariff("C22a", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8C, 0x02, 0x82, 0x0A, 0x00 }));
		public static readonly WELTERIXProgTariff C22a_2 = new WELTERIXProgTariff("C22a(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x02, 0x82, 0x0A, 0x01 }));
		public static readonly WELTERIXProgTariff C22b = new WELTERIXProgTariff("C22b", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x02, 0x82, 0x0B, 0x00 }));
		public static readonly WELTERIXProgTariff C22c = new WELTERIXProgTariff("C22c", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8C, 0x02, 0x82, 0x16, 0x00 }));
		public static readonly WELTERIXProgTariff C22w = new WELTERIXProgTariff("C22w", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8C, 0x02, 0x82, 0x17, 0x00 }));
		public static readonly WELTERIXProgTariff C22w_2 = new WELTERIXProgTariff("C22w(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x8C, 0x02, 0x82, 0x17, 0x01 }));
		public static readonly WELTERIXProgTariff C23 = new WELTERIXProgTariff("C23", DeviceType.WELTERIX901CH2, new SNAscii(new byte[] { 0x8C, 0x02, 0x83, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff D12 = new WELTERIXProgTariff("D12", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x8D, 0x01, 0x82, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff G12 = new WELTERIXProgTariff("G12", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff G12_2 = new WELTERIXProgTariff("G12(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x10, 0x01 }));
		public static readonly WELTERIXProgTariff G12_3 = new WELTERIXProgTariff("G12(3)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x10, 0x02 }));
		public static readonly WELTERIXProgTariff G12_4 = new WELTERIXProgTariff("G12(4)", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x10, 0x03 }));
		public static readonly WELTERIXProgTariff G12a = new WELTERIXProgTariff("G12a", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x0A, 0x00 }));
		public static readonly WELTERIXProgTariff G12ap = new WELTERIXProgTariff("G12ap", DeviceType.WELTERIX901CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x0A, 0x01 }));
		public static readonly WELTERIXProgTariff G12e = new WELTERIXProgTariff("G12e", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x0E, 0x00 }));
		public static readonly WELTERIXProgTariff G12e_2 = new WELTERIXProgTariff("G12e(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x0E, 0x01 }));
		public static readonly WELTERIXProgTariff G12g = new WELTERIXProgTariff("G12g", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x18, 0x00 }));
		public static readonly WELTERIXProgTariff G12NN = new WELTERIXProgTariff("G12NN", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x15, 0x00 }));
		public static readonly WELTERIXProgTariff G12NW = new WELTERIXProgTariff("G12NW", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x15, 0x01 }));
		public static readonly WELTERIXProgTariff G12p = new WELTERIXProgTariff("G12p", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x16, 0x00 }));
		public static readonly WELTERIXProgTariff G12r = new WELTERIXProgTariff("G12r", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x13, 0x00 }));
		public static readonly WELTERIXProgTariff G12r_2 = new WELTERIXProgTariff("G12r(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x13, 0x01 }));
		public static readonly WELTERIXProgTariff G12r_3 = new WELTERIXProgTariff("G12r(3)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x13, 0x02 }));
		public static readonly WELTERIXProgTariff G12w = new WELTERIXProgTariff("G12w", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x17, 0x00 }));
		public static readonly WELTERIXProgTariff G12w_2 = new WELTERIXProgTariff("G12w(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x17, 0x01 }));
		public static readonly WELTERIXProgTariff G12w_3 = new WELTERIXProgTariff("G12w(3)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x17, 0x02 }));
		public static readonly WELTERIXProgTariff G12w_4 = new WELTERIXProgTariff("G12w(4)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x17, 0x03 }));
		public static readonly WELTERIXProgTariff G12w_5 = new WELTERIXProgTariff("G12w(5)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x96, 0x01, 0x82, 0x17, 0x04 }));
		public static readonly WELTERIXProgTariff G13 = new WELTERIXProgTariff("G13", DeviceType.WELTERIX901CH2, new SNAscii(new byte[] { 0x96, 0x01, 0x83, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff N23 = new WELTERIXProgTariff("N23", DeviceType.WELTERIX901CH2, new SNAscii(new byte[] { 0x95, 0x02, 0x83, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff O12 = new WELTERIXProgTariff("O12", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x94, 0x01, 0x82, 0x10, 0x00 }));
		public static readonly WELTERIXProgTariff O12_2 = new WELTERIXProgTariff("O12(2)", DeviceType.WELTERIX701CH1, new SNAscii(new byte[] { 0x94, 0x01, 0x82, 0x10, 0x01 }));

		//################################## Fields definitions ####################################

		private string tariffName;
		/// <summary>
		/// Device type the tariff is tied to. Operator == compares it and GetHashCode mixes it into
		/// the hash.
		/// </summary>
		private DeviceType deviceType;
		/// <summary>
		/// Stored exactly as passed to the constructor. This struct never reads or changes its
		/// contents; it only compares it with == and hashes it.
		/// </summary>
		private SNAscii internalName;

		//################################## Properties definitions ################################

		public string TariffName
		{
			// Returns the display string, not the field identifier. For example, C12b_2.TariffName
			// is "C12b(2)" and G12w_5.TariffName is "G12w(5)".
			get { return this.tariffName; }
		}

		public DeviceType DeviceType
		{
			// Several tariffs in the same name family map to different devices. For example, B22
			// gives WELTERIX901CH1 while B22_2 gives WELTERIX701CH1.
			get { return this.deviceType; }
		}

		public SNAscii InternalName
		{
			// Returns the stored SNAscii itself; this getter builds nothing new.
			get { return this.internalName; }
		}

		//################################## Constructors definitions ##############################

		private WELTERIXProgTariff ( string tariffName, DeviceType deviceType, SNAscii internalName )
		{
			// Arguments are stored without any checks. Every call passes a non-null name, because
			// all calls are the static initializers above.
			this.tariffName = tariffName;
			this.deviceType = deviceType;
			this.internalName = internalName;
		}

		//################################## Methods definitions ###################################

		public override string ToString()
		{
			// Returns only the display name, so string formatting shows "- - - -" for Empty and
			// "A23EWN" for A23EWN. For a default-constructed value it returns the unset name
			// field.
			return this.tariffName;
		}

		public override bool Equals( object obj )
		{
			// The type test runs first, so a null argument or an object of another type returns
			// false before any unboxing cast is tried. A boxed tariff is then compared through
			// operator ==, which keeps Equals and == in agreement.
			return obj is WELTERIXProgTariff && (WELTERIXProgTariff)this == (WELTERIXProgTariff)obj;
		}

		public override int GetHashCode()
		{
			// Combines the three field hashes with XOR. This calls GetHashCode on tariffName and
			// internalName directly, so it needs both fields to be set. Every static entry meets
			// that, but a default-constructed value does not have them set.
			return this.tariffName.GetHashCode() ^ this.deviceType.GetHashCode() ^ this.internalName.GetHashCode();
		}

		//################################## Operators definitions #################################

		public static bool operator == ( WELTERIXProgTariff x, WELTERIXProgTariff y )
		{
			// The name check uses string ==, which is ordinal and case-sensitive, so "c12a" does
			// not match "C12a". The && chain stops at the first mismatch. For example, B22 and
			// B22_2 already differ on the name, so their devices and internal names are never
			// compared. The internalName check uses whatever == means for SNAscii.
			return x.tariffName == y.tariffName && x.deviceType == y.deviceType && x.internalName == y.internalName;
		}

		public static bool operator !=( WELTERIXProgTariff x, WELTERIXProgTariff y )
		{
			// Defined as the negation of ==, so the two operators can never both be true or both
			// be false for the same pair.
			return !(x == y);
		}
	}
}

using System;

namespace WELTERIX.RemoteControl
{
	/// <summary>
	/// Five-byte code of a tariff program in the switch's display character set; two codes are equal
	/// when their bytes are.
	/// </summary>
	public struct SNAscii
	{
		private readonly byte[] code;

		public SNAscii(byte[] Code)
		{
			code = (byte[])Code.Clone();
		}

		public override bool Equals(object obj)
		{
			return obj is SNAscii && this == (SNAscii)obj;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			if (code != null)
				foreach (byte b in code)
					hash = hash * 31 + b;
			return hash;
		}

		public static bool operator ==(SNAscii x, SNAscii y)
		{
			if (x.code == null || y.code == null)
				return x.code == y.code;
			if (x.code.Length != y.code.Length)
				return false;
			for (int i = 0; i < x.code.Length; i++)
				if (x.code[i] != y.code[i])
					return false;
			return true;
		}

		public static bool operator !=(SNAscii x, SNAscii y)
		{
			return !(x == y);
		}
	}
}

// Stand-in for the anti-cheat library's ObscuredInt: an int kept in memory XOR-ed with a random key of its own.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>Reads and writes as an int through its conversions (so comparisons and arithmetic work on the value); default is 0.</summary>
	public struct ObscuredInt
	{
		readonly int key;
		readonly int hidden;

		public ObscuredInt(int value)
		{
			this.key = Random.Shared.Next(1, int.MaxValue);
			this.hidden = value ^ this.key;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.hidden ^ value.key;
		}

		public override string ToString()
		{
			return ((int)this).ToString();
		}
	}
}

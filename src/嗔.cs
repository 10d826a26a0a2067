using System;

namespace IxmeVanUnityTools
{
	/// <summary>
	/// Hands out the per-instance keys of the protected types.
	/// </summary>
	internal static class 嗔
	{
		private static readonly Random random = new Random();

		/// <summary>
		/// A fresh random key on each call, drawn from the whole int range.
		/// </summary>
		internal static int 喏()
		{
			return random.Next(int.MinValue, int.MaxValue);
		}
	}
}

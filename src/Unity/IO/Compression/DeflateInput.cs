/*
 * A window on a byte array: ConsumeBytes moves StartIndex forward and shortens Count by the same
 * n.
 */
using System;

namespace Unity.IO.Compression
{
	internal class DeflateInput
	{
		public byte[] Buffer { get; set; }

		public int StartIndex { get; set; }

		public int Count { get; set; }

		internal void ConsumeBytes(int n)
		{
			this.StartIndex += n;
			this.Count -= n;
		}
	}
}

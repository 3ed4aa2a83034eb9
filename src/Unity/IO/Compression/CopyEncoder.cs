/*
 * Writes one uncompressed deflate block: a three-bit header with the final flag and block type
 * zero, alignment to a byte boundary, then the length, its complement and as many raw input bytes
 * as fit.
 */
using System;

namespace Unity.IO.Compression
{
	internal class CopyEncoder
	{
		private const int PaddingSize = 5;

		private const int MaxUncompressedBlockSize = 65536;

		public CopyEncoder()
		{
		}

		public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
		{
			int count = 0;
			if (input != null)
			{
				count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
				// Caps the copy at 65531 bytes so it fits the 16-bit length field.
				if (count > MaxUncompressedBlockSize - PaddingSize)
				{
					count = MaxUncompressedBlockSize - PaddingSize;
				}
			}
			if (isFinal)
			{
				output.WriteBits(3, 1);
			}
			else
			{
				output.WriteBits(3, 0);
			}
			output.FlushBits();
			this.WriteLenNLen((ushort)count, output);
			if (input != null && count > 0)
			{
				output.WriteBytes(input.Buffer, input.StartIndex, count);
				input.ConsumeBytes(count);
			}
		}

		private void WriteLenNLen(ushort len, OutputBuffer output)
		{
			output.WriteUInt16(len);
			// NLEN is the bitwise complement of LEN, e.g. a length of 5 gives 65530.
			ushort value = (ushort)(~len);
			output.WriteUInt16(value);
		}
	}
}

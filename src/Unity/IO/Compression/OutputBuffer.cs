using System;

namespace Unity.IO.Compression
{
	internal class OutputBuffer
	{
		private byte[] byteBuffer;

		private int pos;

		private uint bitBuf;

		private int bitCount;

		public OutputBuffer(byte[] output)
		{
			this.byteBuffer = output;
		}

		public int BytesWritten
		{
			get { return this.pos; }
		}

		public int FreeBytes
		{
			get { return this.byteBuffer.Length - this.pos; }
		}

		/// <summary>
		/// The whole bytes that the pending bits will take.
		/// </summary>
		public int BitsInBuffer
		{
			get { return (this.bitCount + 7) / 8; }
		}

		/// <summary>
		/// Packs the n low bits least significant first, as deflate does.
		/// </summary>
		public void WriteBits(int n, uint bits)
		{
			this.bitBuf |= bits << this.bitCount;
			this.bitCount += n;
			while (this.bitCount >= 8)
			{
				this.byteBuffer[this.pos++] = (byte)this.bitBuf;
				this.bitBuf >>= 8;
				this.bitCount -= 8;
			}
		}

		/// <summary>
		/// Writes the bits left to a whole byte, zero-padded.
		/// </summary>
		public void FlushBits()
		{
			if (this.bitCount > 0)
			{
				this.byteBuffer[this.pos++] = (byte)this.bitBuf;
			}
			this.bitBuf = 0;
			this.bitCount = 0;
		}

		public void WriteBytes(byte[] array, int offset, int count)
		{
			Array.Copy(array, offset, this.byteBuffer, this.pos, count);
			this.pos += count;
		}

		public void WriteUInt16(ushort value)
		{
			this.byteBuffer[this.pos++] = (byte)value;
			this.byteBuffer[this.pos++] = (byte)(value >> 8);
		}
	}
}

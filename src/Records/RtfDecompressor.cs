using System;
using System.IO;
using System.Text;

namespace App.Records
{
	/// <summary>
	/// Compressed RTF as MAPI stores it (MS-OXRTFCP): a 16-byte header (compressed size, raw
	/// size, type, CRC) followed by the data, either uncompressed ("MELA") or LZFu, an LZ77 form
	/// over a 4096-byte ring dictionary that starts with a fixed RTF prefix. The CRC is not checked.
	/// </summary>
	public class RtfDecompressor
	{
		private const uint Compressed = 0x75465A4C;
		private const uint Uncompressed = 0x414C454D;

		private const string Prefix = "{\\rtf1\\ansi\\mac\\deff0\\deftab720{\\fonttbl;}{\\f0\\fnil \\froman \\fswiss \\fmodern \\fscript \\fdecor MS Sans SerifSymbolArialTimes New RomanCourier{\\colortbl\\red0\\green0\\blue0\r\n\\par \\pard\\plain\\f0\\fs20\\b\\i\\u\\tab\\tx";

		public string Decompress(byte[] data)
		{
			int compressedSize = BitConverter.ToInt32(data, 0);
			int rawSize = BitConverter.ToInt32(data, 4);
			uint type = BitConverter.ToUInt32(data, 8);
			// The compressed size counts the bytes after its own field.
			int end = Math.Min(data.Length, compressedSize + 4);
			Encoding latin1 = Encoding.GetEncoding(28591);
			if (type == Uncompressed)
			{
				return latin1.GetString(data, 16, Math.Min(rawSize, end - 16));
			}
			if (type != Compressed)
			{
				throw new InvalidDataException("Not a compressed RTF stream.");
			}
			byte[] dictionary = new byte[4096];
			int write = latin1.GetBytes(Prefix, 0, Prefix.Length, dictionary, 0);
			MemoryStream output = new MemoryStream(rawSize);
			int position = 16;
			while (position < end)
			{
				int control = data[position++];
				for (int bit = 0; bit < 8 && position < end; bit++)
				{
					if ((control & (1 << bit)) == 0)
					{
						output.WriteByte(data[position]);
						dictionary[write] = data[position++];
						write = (write + 1) % 4096;
						continue;
					}
					if (position + 1 >= end)
					{
						position = end;
						break;
					}
					// A reference: 12 bits of dictionary offset, 4 bits of length less 2. A
					// reference to the write position itself ends the data.
					int reference = (data[position] << 8) | data[position + 1];
					position += 2;
					int offset = reference >> 4;
					if (offset == write)
					{
						position = end;
						break;
					}
					for (int i = 0; i < (reference & 0xF) + 2; i++)
					{
						byte value = dictionary[(offset + i) % 4096];
						output.WriteByte(value);
						dictionary[write] = value;
						write = (write + 1) % 4096;
					}
				}
			}
			return latin1.GetString(output.GetBuffer(), 0, (int)Math.Min(output.Length, rawSize));
		}
	}
}

// Stand-in for the CLZF2 community script: LZF compression and decompression of raw byte streams.
using System;

public static class CLZF2 {
	const int HashBits = 14, MaxOffset = 8192, MaxLiteral = 32, MaxMatch = 264;

	/// Control byte below 32: a run of (byte + 1) literals follows. Otherwise the top 3 bits are length - 2
	/// (7: add the next byte), the low 5 bits and the next byte give offset - 1 back into the output.
	public static byte[] Compress(byte[] input) {
		int n = input.Length, o = 0, i = 0, literals = 0;
		byte[] output = new byte[n + n / MaxLiteral + 2];
		int[] table = new int[1 << HashBits];
		Array.Fill(table, -1);
		while (i < n) {
			int match = -1, len = 0;
			if (i + 2 < n) {
				int h = Hash(input, i);
				match = table[h];
				table[h] = i;
			}
			if (match >= 0 && i - match <= MaxOffset) {
				int max = Math.Min(MaxMatch, n - i);
				while (len < max && input[match + len] == input[i + len]) len++;
			}
			if (len < 3) {
				if (literals == MaxLiteral) {
					o = Flush(input, i - literals, literals, output, o);
					literals = 0;
				}
				literals++;
				i++;
				continue;
			}
			o = Flush(input, i - literals, literals, output, o);
			literals = 0;
			int offset = i - match - 1, l = len - 2;
			if (l < 7) output[o++] = (byte)((l << 5) | (offset >> 8));
			else {
				output[o++] = (byte)((7 << 5) | (offset >> 8));
				output[o++] = (byte)(l - 7);
			}
			output[o++] = (byte)offset;
			for (int k = i + 1; k < i + len && k + 2 < n; k++) table[Hash(input, k)] = k;
			i += len;
		}
		o = Flush(input, n - literals, literals, output, o);
		Array.Resize(ref output, o);
		return output;
	}

	public static byte[] Decompress(byte[] input) {
		byte[] output = new byte[Math.Max(16, input.Length * 2)];
		int i = 0, o = 0;
		while (i < input.Length) {
			int ctrl = input[i++], len, from;
			if (ctrl < MaxLiteral) {
				len = ctrl + 1;
				from = -1;
			} else {
				len = ctrl >> 5;
				if (len == 7) len += input[i++];
				len += 2;
				from = o - ((ctrl & 31) << 8) - input[i++] - 1;
				if (from < 0) throw new ArgumentException("Invalid LZF data");
			}
			if (o + len > output.Length) Array.Resize(ref output, Math.Max(output.Length * 2, o + len));
			if (from < 0) {
				Buffer.BlockCopy(input, i, output, o, len);
				i += len;
				o += len;
			} else {
				for (int k = 0; k < len; k++) output[o++] = output[from + k];
			}
		}
		Array.Resize(ref output, o);
		return output;
	}

	static int Hash(byte[] b, int i) {
		uint v = (uint)(b[i] << 16 | b[i + 1] << 8 | b[i + 2]);
		return (int)((v * 2654435761u) >> (32 - HashBits));
	}

	static int Flush(byte[] input, int start, int count, byte[] output, int o) {
		if (count == 0) return o;
		output[o++] = (byte)(count - 1);
		Buffer.BlockCopy(input, start, output, o, count);
		return o + count;
	}
}

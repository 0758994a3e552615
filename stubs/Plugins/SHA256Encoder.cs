// Stand-in for the SHA256Encoder plug-in: the SHA-256 digest of the text's UTF-8 bytes, as lowercase
// hex, by System.Security.Cryptography.
using System;
using System.Security.Cryptography;
using System.Text;

public static class SHA256Encoder
{
	public static string Encode(string text) { return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text))); }
}

/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 uppercase hex
 * characters, two per byte.
 */
using System.Security.Cryptography;
using System.Text;

public static class GameSecurity {

	public static string CalculateMD5Hash(string input)
	{
		using(MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < hash.Length; i++)
			{
				// X2 pads to two digits, so 10 becomes 0A, not A.
				sb.Append(hash[i].ToString("X2"));
			}
			return sb.ToString();
		}
	}
}

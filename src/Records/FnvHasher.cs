/*
 * Computes a 32-bit FNV-1a hash over a string's UTF-16 chars; null returns 0, empty returns the
 * offset basis.
 */
namespace App.Records
{
	internal sealed class FnvHasher
	{
		internal static uint Hash(string str)
		{
			uint hash = 0U;
			if (str != null)
			{
				hash = 2166136261U;
				int i = 0;
				while (i < str.Length)
				{
					char c = str[i];
					hash = (c ^ hash) * 16777619U;
					i++;
				}
			}
			return hash;
		}
	}
}

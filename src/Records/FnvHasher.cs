namespace App.Records
{
	internal sealed class FnvHasher
	{
		internal static uint Hash(string str)
		{
			// Null gives 0; an empty string gives the offset basis.
			uint num = 0U;
			if (str != null)
			{
				num = 2166136261U;
				int i = 0;
				while (i < str.Length)
				{
					char c = str[i];
					num = (c ^ num) * 16777619U;
					i++;
				}
			}
			return num;
		}
	}
}

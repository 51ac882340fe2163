/*
 * Turns one shared UTF-8 byte buffer into strings on demand and caches each result in a parallel
 * array of slots. Each getter, GetText0 through GetText371, pairs slot n of CachedStrings with a
 * fixed byte range of EncodedBytes. While slot n is null, the getter calls DecodeAndCache, which
 * decodes the range, stores the string in slot n and returns it; once filled, the slot is returned
 * without touching the bytes. The ranges run back to back, each offset being the previous offset
 * plus the previous length, from byte 0 to 5278. Both static arrays must be assigned, with at
 * least 5278 bytes and 372 slots, before any getter runs.
 */
using System.Text;

namespace App;

internal partial class StringTable
{
	/// <summary>
	/// Holds the UTF-8 text for all slots laid end to end with no separators, so where one string
	/// stops is known only from the length its getter passes. It must hold at least 5278 bytes,
	/// since the last range is offset 5276, length 2. A null buffer makes the first decode throw
	/// ArgumentNullException, and a buffer that is too short throws ArgumentOutOfRangeException.
	/// Replacing the array after some slots are filled does not refresh them; they keep the text
	/// decoded from the old bytes.
	/// </summary>
	internal static byte[] EncodedBytes;

	/// <summary>
	/// One cache slot per getter, indexed by the number in the getter's name, with null meaning not
	/// decoded yet. It needs at least 372 elements, for indices 0 to 371; otherwise the getter's
	/// index throws IndexOutOfRangeException before any decoding happens. Getters return whatever
	/// non-null value sits in a slot without comparing it to the bytes. A string written here from
	/// elsewhere in the assembly therefore replaces that slot's text, and writing null back makes
	/// the next call decode again.
	/// </summary>
	internal static string[] CachedStrings;

	/// <summary>
	/// Shared slow path for all getters: decodes length bytes of EncodedBytes starting at offset,
	/// writes the string into CachedStrings[index] and returns that same reference. Offset and
	/// length count bytes, not characters, so the result can have fewer chars than length when the
	/// range holds multi-byte UTF-8 sequences; for example, a 4-byte range made of two 2-byte
	/// sequences gives a 2-char string. Nothing here ties index to the byte range, so keeping each
	/// slot paired with its own offset and length is up to the caller.
	/// </summary>
	private static string DecodeAndCache(int index, int offset, int length)
	{
		// Encoding.UTF8 replaces invalid or cut-off byte sequences with U+FFFD instead of
		// throwing, so a range whose boundary splits a multi-byte character still decodes. A null
		// buffer or a range outside it does throw, and then nothing is cached, so the next call
		// tries again.
		string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
		// The store must happen before the return so the caller's ?? finds a non-null value on
		// later calls; GetString does not return null, so a slot filled here stays filled. If two
		// threads first ask for the same slot at once, both may decode and both write; the later
		// write stays, and while the buffer is unchanged both strings hold the same text.
		CachedStrings[index] = text;
		return text;
	}

	/// <summary>
	/// First range: 20 bytes from offset 0, ending at byte 20 where GetText1 starts.
	/// </summary>
	public static string GetText0()
	{
		// ?? evaluates its right side only when slot 0 is null, so DecodeAndCache(0, 0, 20) runs
		// on first use or after the slot is reset to null, and not on a cache hit.
		return CachedStrings[0] ?? DecodeAndCache(0, 0, 20);
	}

	/// <summary>
	/// Starts at 20 = 0 + 20, right after GetText0, and its 10 bytes end at 30.
	/// </summary>
	public static string GetText1()
	{
		return CachedStrings[1] ?? DecodeAndCache(1, 20, 10);
	}

	/// <summary>
	/// Length 0 reads no bytes and decodes to an empty but non-null string, which fills slot 2 like
	/// any other result. Since it consumes nothing, GetText3 begins at the same offset, 30.
	/// </summary>
	public static string GetText2()
	{
		return CachedStrings[2] ?? DecodeAndCache(2, 30, 0);
	}

	/// <summary>
	/// Shares offset 30 with the zero-length GetText2 and takes 39 bytes, ending at 69 where
	/// GetText4 begins.
	/// </summary>
	public static string GetText3()
	{
		return CachedStrings[3] ?? DecodeAndCache(3, 30, 39);
	}

	public static string GetText4()
	{
		return CachedStrings[4] ?? DecodeAndCache(4, 69, 31);
	}

	/// <summary>
	/// 7 bytes at 100: the running offset reaches 100 after five ranges of 20, 10, 0, 39 and 31
	/// bytes.
	/// </summary>
	public static string GetText5()
	{
		return CachedStrings[5] ?? DecodeAndCache(5, 100, 7);
	}

	public static string GetText6()
	{
		return CachedStrings[6] ?? DecodeAndCache(6, 107, 36);
	}

	public static string GetText7()
	{
		return CachedStrings[7] ?? DecodeAndCache(7, 143, 8);
	}

	public static string GetText8()
	{
		return CachedStrings[8] ?? DecodeAndCache(8, 151, 5);
	}

	/// <summary>
	/// To check a range, add its offset and length: 156 + 19 = 175, which is GetText10's offset. A
	/// mismatch anywhere would shift or overlap neighbouring strings.
	/// </summary>
	public static string GetText9()
	{
		return CachedStrings[9] ?? DecodeAndCache(9, 156, 19);
	}

	public static string GetText10()
	{
		return CachedStrings[10] ?? DecodeAndCache(10, 175, 6);
	}

	public static string GetText11()
	{
		return CachedStrings[11] ?? DecodeAndCache(11, 181, 20);
	}

	public static string GetText12()
	{
		return CachedStrings[12] ?? DecodeAndCache(12, 201, 8);
	}

	public static string GetText13()
	{
		return CachedStrings[13] ?? DecodeAndCache(13, 209, 12);
	}

	public static string GetText14()
	{
		return CachedStrings[14] ?? DecodeAndCache(14, 221, 7);
	}

	public static string GetText15()
	{
		return CachedStrings[15] ?? DecodeAndCache(15, 228, 6);
	}

	/// <summary>
	/// 21 bytes from 234 to 255. The numbers in each call are literals, so adding, removing or
	/// resizing a string means updating the offset of every later getter.
	/// </summary>
	public static string GetText16()
	{
		return CachedStrings[16] ?? DecodeAndCache(16, 234, 21);
	}

	public static string GetText17()
	{
		return CachedStrings[17] ?? DecodeAndCache(17, 255, 14);
	}

	public static string GetText18()
	{
		return CachedStrings[18] ?? DecodeAndCache(18, 269, 8);
	}

	public static string GetText19()
	{
		return CachedStrings[19] ?? DecodeAndCache(19, 277, 6);
	}

	/// <summary>
	/// Slot 20 and byte offset 283 are unrelated numbers: the slot comes from the getter's
	/// position, and the offset is the sum of the lengths of slots 0 to 19.
	/// </summary>
	public static string GetText20()
	{
		return CachedStrings[20] ?? DecodeAndCache(20, 283, 31);
	}

	public static string GetText21()
	{
		return CachedStrings[21] ?? DecodeAndCache(21, 314, 6);
	}

	public static string GetText22()
	{
		return CachedStrings[22] ?? DecodeAndCache(22, 320, 8);
	}

	public static string GetText23()
	{
		return CachedStrings[23] ?? DecodeAndCache(23, 328, 10);
	}

	public static string GetText24()
	{
		return CachedStrings[24] ?? DecodeAndCache(24, 338, 16);
	}

	public static string GetText25()
	{
		return CachedStrings[25] ?? DecodeAndCache(25, 354, 24);
	}

	public static string GetText26()
	{
		return CachedStrings[26] ?? DecodeAndCache(26, 378, 10);
	}

	public static string GetText27()
	{
		return CachedStrings[27] ?? DecodeAndCache(27, 388, 9);
	}

	public static string GetText28()
	{
		return CachedStrings[28] ?? DecodeAndCache(28, 397, 6);
	}

	public static string GetText29()
	{
		return CachedStrings[29] ?? DecodeAndCache(29, 403, 21);
	}

	public static string GetText30()
	{
		return CachedStrings[30] ?? DecodeAndCache(30, 424, 6);
	}

	/// <summary>
	/// 103 bytes from 430 end at 533, GetText32's offset. A range this long is decoded in one call
	/// on first use and then served from slot 31.
	/// </summary>
	public static string GetText31()
	{
		return CachedStrings[31] ?? DecodeAndCache(31, 430, 103);
	}

	public static string GetText32()
	{
		return CachedStrings[32] ?? DecodeAndCache(32, 533, 85);
	}

	public static string GetText33()
	{
		return CachedStrings[33] ?? DecodeAndCache(33, 618, 6);
	}

	/// <summary>
	/// 56 bytes from 624 to 680, between two short ranges of 6 and 11 bytes.
	/// </summary>
	public static string GetText34()
	{
		return CachedStrings[34] ?? DecodeAndCache(34, 624, 56);
	}

	public static string GetText35()
	{
		return CachedStrings[35] ?? DecodeAndCache(35, 680, 11);
	}

	public static string GetText36()
	{
		return CachedStrings[36] ?? DecodeAndCache(36, 691, 7);
	}

	public static string GetText37()
	{
		return CachedStrings[37] ?? DecodeAndCache(37, 698, 4);
	}

	public static string GetText38()
	{
		return CachedStrings[38] ?? DecodeAndCache(38, 702, 7);
	}

	/// <summary>
	/// Slots 38 to 40 each take 7 bytes, at 702, 709 and 716.
	/// </summary>
	public static string GetText39()
	{
		return CachedStrings[39] ?? DecodeAndCache(39, 709, 7);
	}

	public static string GetText40()
	{
		return CachedStrings[40] ?? DecodeAndCache(40, 716, 7);
	}

	public static string GetText41()
	{
		return CachedStrings[41] ?? DecodeAndCache(41, 723, 23);
	}

	public static string GetText42()
	{
		return CachedStrings[42] ?? DecodeAndCache(42, 746, 14);
	}

	public static string GetText43()
	{
		return CachedStrings[43] ?? DecodeAndCache(43, 760, 19);
	}

	public static string GetText44()
	{
		return CachedStrings[44] ?? DecodeAndCache(44, 779, 44);
	}

	/// <summary>
	/// The longest range, 124 bytes from 823 to 947. Its first call does the most decoding; like
	/// the rest, later calls only read slot 45.
	/// </summary>
	public static string GetText45()
	{
		return CachedStrings[45] ?? DecodeAndCache(45, 823, 124);
	}

	public static string GetText46()
	{
		return CachedStrings[46] ?? DecodeAndCache(46, 947, 55);
	}

	public static string GetText47()
	{
		return CachedStrings[47] ?? DecodeAndCache(47, 1002, 18);
	}

	public static string GetText48()
	{
		return CachedStrings[48] ?? DecodeAndCache(48, 1020, 9);
	}

	public static string GetText49()
	{
		return CachedStrings[49] ?? DecodeAndCache(49, 1029, 57);
	}

	public static string GetText50()
	{
		return CachedStrings[50] ?? DecodeAndCache(50, 1086, 9);
	}

	public static string GetText51()
	{
		return CachedStrings[51] ?? DecodeAndCache(51, 1095, 19);
	}

	public static string GetText52()
	{
		return CachedStrings[52] ?? DecodeAndCache(52, 1114, 17);
	}

	public static string GetText53()
	{
		return CachedStrings[53] ?? DecodeAndCache(53, 1131, 6);
	}

	/// <summary>
	/// Two bytes, 1137 to 1139. Decoding gives one char if they form a single 2-byte UTF-8
	/// sequence, and two chars if each is below 0x80.
	/// </summary>
	public static string GetText54()
	{
		return CachedStrings[54] ?? DecodeAndCache(54, 1137, 2);
	}

	public static string GetText55()
	{
		return CachedStrings[55] ?? DecodeAndCache(55, 1139, 11);
	}

	public static string GetText56()
	{
		return CachedStrings[56] ?? DecodeAndCache(56, 1150, 38);
	}

	public static string GetText57()
	{
		return CachedStrings[57] ?? DecodeAndCache(57, 1188, 19);
	}

	public static string GetText58()
	{
		return CachedStrings[58] ?? DecodeAndCache(58, 1207, 50);
	}

	public static string GetText59()
	{
		return CachedStrings[59] ?? DecodeAndCache(59, 1257, 47);
	}

	public static string GetText60()
	{
		return CachedStrings[60] ?? DecodeAndCache(60, 1304, 9);
	}

	public static string GetText61()
	{
		return CachedStrings[61] ?? DecodeAndCache(61, 1313, 8);
	}

	public static string GetText62()
	{
		return CachedStrings[62] ?? DecodeAndCache(62, 1321, 32);
	}

	public static string GetText63()
	{
		return CachedStrings[63] ?? DecodeAndCache(63, 1353, 64);
	}

	public static string GetText64()
	{
		return CachedStrings[64] ?? DecodeAndCache(64, 1417, 47);
	}

	public static string GetText65()
	{
		return CachedStrings[65] ?? DecodeAndCache(65, 1464, 8);
	}

	public static string GetText66()
	{
		return CachedStrings[66] ?? DecodeAndCache(66, 1472, 18);
	}

	public static string GetText67()
	{
		return CachedStrings[67] ?? DecodeAndCache(67, 1490, 5);
	}

	public static string GetText68()
	{
		return CachedStrings[68] ?? DecodeAndCache(68, 1495, 7);
	}

	public static string GetText69()
	{
		return CachedStrings[69] ?? DecodeAndCache(69, 1502, 10);
	}

	public static string GetText70()
	{
		return CachedStrings[70] ?? DecodeAndCache(70, 1512, 8);
	}

	public static string GetText71()
	{
		return CachedStrings[71] ?? DecodeAndCache(71, 1520, 5);
	}

	public static string GetText72()
	{
		return CachedStrings[72] ?? DecodeAndCache(72, 1525, 5);
	}

	public static string GetText73()
	{
		return CachedStrings[73] ?? DecodeAndCache(73, 1530, 30);
	}

	public static string GetText74()
	{
		return CachedStrings[74] ?? DecodeAndCache(74, 1560, 25);
	}

	public static string GetText75()
	{
		return CachedStrings[75] ?? DecodeAndCache(75, 1585, 39);
	}

	public static string GetText76()
	{
		return CachedStrings[76] ?? DecodeAndCache(76, 1624, 35);
	}

	public static string GetText77()
	{
		return CachedStrings[77] ?? DecodeAndCache(77, 1659, 4);
	}

	public static string GetText78()
	{
		return CachedStrings[78] ?? DecodeAndCache(78, 1663, 13);
	}

	public static string GetText79()
	{
		return CachedStrings[79] ?? DecodeAndCache(79, 1676, 9);
	}

	/// <summary>
	/// 113 bytes, 1685 to 1798, the second longest range after GetText45.
	/// </summary>
	public static string GetText80()
	{
		return CachedStrings[80] ?? DecodeAndCache(80, 1685, 113);
	}

	public static string GetText81()
	{
		return CachedStrings[81] ?? DecodeAndCache(81, 1798, 14);
	}

	public static string GetText82()
	{
		return CachedStrings[82] ?? DecodeAndCache(82, 1812, 29);
	}

	public static string GetText83()
	{
		return CachedStrings[83] ?? DecodeAndCache(83, 1841, 37);
	}

	public static string GetText84()
	{
		return CachedStrings[84] ?? DecodeAndCache(84, 1878, 18);
	}

	public static string GetText85()
	{
		return CachedStrings[85] ?? DecodeAndCache(85, 1896, 14);
	}

	public static string GetText86()
	{
		return CachedStrings[86] ?? DecodeAndCache(86, 1910, 14);
	}

	public static string GetText87()
	{
		return CachedStrings[87] ?? DecodeAndCache(87, 1924, 16);
	}

	public static string GetText88()
	{
		return CachedStrings[88] ?? DecodeAndCache(88, 1940, 16);
	}

	public static string GetText89()
	{
		return CachedStrings[89] ?? DecodeAndCache(89, 1956, 36);
	}

	public static string GetText90()
	{
		return CachedStrings[90] ?? DecodeAndCache(90, 1992, 5);
	}

	public static string GetText91()
	{
		return CachedStrings[91] ?? DecodeAndCache(91, 1997, 8);
	}

	public static string GetText92()
	{
		return CachedStrings[92] ?? DecodeAndCache(92, 2005, 6);
	}

	public static string GetText93()
	{
		return CachedStrings[93] ?? DecodeAndCache(93, 2011, 8);
	}

	public static string GetText94()
	{
		return CachedStrings[94] ?? DecodeAndCache(94, 2019, 10);
	}

	public static string GetText95()
	{
		return CachedStrings[95] ?? DecodeAndCache(95, 2029, 8);
	}

	public static string GetText96()
	{
		return CachedStrings[96] ?? DecodeAndCache(96, 2037, 10);
	}

	public static string GetText97()
	{
		return CachedStrings[97] ?? DecodeAndCache(97, 2047, 5);
	}

	/// <summary>
	/// 103 bytes from 2052 to 2155, the same length as GetText31's range but a different part of
	/// the buffer; equal lengths do not mean equal text.
	/// </summary>
	public static string GetText98()
	{
		return CachedStrings[98] ?? DecodeAndCache(98, 2052, 103);
	}

	public static string GetText99()
	{
		return CachedStrings[99] ?? DecodeAndCache(99, 2155, 74);
	}

	public static string GetText100()
	{
		return CachedStrings[100] ?? DecodeAndCache(100, 2229, 16);
	}

	public static string GetText101()
	{
		return CachedStrings[101] ?? DecodeAndCache(101, 2245, 20);
	}

	public static string GetText102()
	{
		return CachedStrings[102] ?? DecodeAndCache(102, 2265, 13);
	}

	public static string GetText103()
	{
		return CachedStrings[103] ?? DecodeAndCache(103, 2278, 9);
	}

	public static string GetText104()
	{
		return CachedStrings[104] ?? DecodeAndCache(104, 2287, 11);
	}

	public static string GetText105()
	{
		return CachedStrings[105] ?? DecodeAndCache(105, 2298, 17);
	}

	public static string GetText106()
	{
		return CachedStrings[106] ?? DecodeAndCache(106, 2315, 9);
	}

	public static string GetText107()
	{
		return CachedStrings[107] ?? DecodeAndCache(107, 2324, 6);
	}

	public static string GetText108()
	{
		return CachedStrings[108] ?? DecodeAndCache(108, 2330, 9);
	}

	/// <summary>
	/// Slots 108 and 109 both take 9 bytes, at 2330 and 2339, and GetText110 starts at 2348.
	/// </summary>
	public static string GetText109()
	{
		return CachedStrings[109] ?? DecodeAndCache(109, 2339, 9);
	}

	public static string GetText110()
	{
		return CachedStrings[110] ?? DecodeAndCache(110, 2348, 13);
	}

	public static string GetText111()
	{
		return CachedStrings[111] ?? DecodeAndCache(111, 2361, 15);
	}

	public static string GetText112()
	{
		return CachedStrings[112] ?? DecodeAndCache(112, 2376, 16);
	}

	public static string GetText113()
	{
		return CachedStrings[113] ?? DecodeAndCache(113, 2392, 17);
	}

	public static string GetText114()
	{
		return CachedStrings[114] ?? DecodeAndCache(114, 2409, 14);
	}

	public static string GetText115()
	{
		return CachedStrings[115] ?? DecodeAndCache(115, 2423, 8);
	}

	public static string GetText116()
	{
		return CachedStrings[116] ?? DecodeAndCache(116, 2431, 15);
	}

	public static string GetText117()
	{
		return CachedStrings[117] ?? DecodeAndCache(117, 2446, 12);
	}

	public static string GetText118()
	{
		return CachedStrings[118] ?? DecodeAndCache(118, 2458, 6);
	}

	public static string GetText119()
	{
		return CachedStrings[119] ?? DecodeAndCache(119, 2464, 6);
	}

	/// <summary>
	/// 97 bytes, 2470 to 2567; GetText121 starts at 2567.
	/// </summary>
	public static string GetText120()
	{
		return CachedStrings[120] ?? DecodeAndCache(120, 2470, 97);
	}

	public static string GetText121()
	{
		return CachedStrings[121] ?? DecodeAndCache(121, 2567, 6);
	}

	public static string GetText122()
	{
		return CachedStrings[122] ?? DecodeAndCache(122, 2573, 29);
	}

	public static string GetText123()
	{
		return CachedStrings[123] ?? DecodeAndCache(123, 2602, 13);
	}

	public static string GetText124()
	{
		return CachedStrings[124] ?? DecodeAndCache(124, 2615, 10);
	}

	public static string GetText125()
	{
		return CachedStrings[125] ?? DecodeAndCache(125, 2625, 48);
	}

	public static string GetText126()
	{
		return CachedStrings[126] ?? DecodeAndCache(126, 2673, 13);
	}

	public static string GetText127()
	{
		return CachedStrings[127] ?? DecodeAndCache(127, 2686, 7);
	}

	public static string GetText128()
	{
		return CachedStrings[128] ?? DecodeAndCache(128, 2693, 15);
	}

	public static string GetText129()
	{
		return CachedStrings[129] ?? DecodeAndCache(129, 2708, 6);
	}

	public static string GetText130()
	{
		return CachedStrings[130] ?? DecodeAndCache(130, 2714, 17);
	}

	public static string GetText131()
	{
		return CachedStrings[131] ?? DecodeAndCache(131, 2731, 20);
	}

	public static string GetText132()
	{
		return CachedStrings[132] ?? DecodeAndCache(132, 2751, 20);
	}

	public static string GetText133()
	{
		return CachedStrings[133] ?? DecodeAndCache(133, 2771, 10);
	}

	public static string GetText134()
	{
		return CachedStrings[134] ?? DecodeAndCache(134, 2781, 63);
	}

	public static string GetText135()
	{
		return CachedStrings[135] ?? DecodeAndCache(135, 2844, 17);
	}

	public static string GetText136()
	{
		return CachedStrings[136] ?? DecodeAndCache(136, 2861, 35);
	}

	public static string GetText137()
	{
		return CachedStrings[137] ?? DecodeAndCache(137, 2896, 17);
	}

	public static string GetText138()
	{
		return CachedStrings[138] ?? DecodeAndCache(138, 2913, 50);
	}

	public static string GetText139()
	{
		return CachedStrings[139] ?? DecodeAndCache(139, 2963, 14);
	}

	public static string GetText140()
	{
		return CachedStrings[140] ?? DecodeAndCache(140, 2977, 37);
	}

	public static string GetText141()
	{
		return CachedStrings[141] ?? DecodeAndCache(141, 3014, 5);
	}

	/// <summary>
	/// Three bytes, 3019 to 3022. A short range like this goes through the same null check and
	/// cache store as the long ones.
	/// </summary>
	public static string GetText142()
	{
		return CachedStrings[142] ?? DecodeAndCache(142, 3019, 3);
	}

	public static string GetText143()
	{
		return CachedStrings[143] ?? DecodeAndCache(143, 3022, 9);
	}

	public static string GetText144()
	{
		return CachedStrings[144] ?? DecodeAndCache(144, 3031, 5);
	}

	public static string GetText145()
	{
		return CachedStrings[145] ?? DecodeAndCache(145, 3036, 13);
	}

	public static string GetText146()
	{
		return CachedStrings[146] ?? DecodeAndCache(146, 3049, 4);
	}

	public static string GetText147()
	{
		return CachedStrings[147] ?? DecodeAndCache(147, 3053, 10);
	}

	public static string GetText148()
	{
		return CachedStrings[148] ?? DecodeAndCache(148, 3063, 20);
	}

	public static string GetText149()
	{
		return CachedStrings[149] ?? DecodeAndCache(149, 3083, 8);
	}

	public static string GetText150()
	{
		return CachedStrings[150] ?? DecodeAndCache(150, 3091, 9);
	}

	public static string GetText151()
	{
		return CachedStrings[151] ?? DecodeAndCache(151, 3100, 6);
	}

	public static string GetText152()
	{
		return CachedStrings[152] ?? DecodeAndCache(152, 3106, 8);
	}

	public static string GetText153()
	{
		return CachedStrings[153] ?? DecodeAndCache(153, 3114, 11);
	}

	public static string GetText154()
	{
		return CachedStrings[154] ?? DecodeAndCache(154, 3125, 11);
	}

	public static string GetText155()
	{
		return CachedStrings[155] ?? DecodeAndCache(155, 3136, 8);
	}

	public static string GetText156()
	{
		return CachedStrings[156] ?? DecodeAndCache(156, 3144, 15);
	}

	public static string GetText157()
	{
		return CachedStrings[157] ?? DecodeAndCache(157, 3159, 15);
	}

	public static string GetText158()
	{
		return CachedStrings[158] ?? DecodeAndCache(158, 3174, 5);
	}

	public static string GetText159()
	{
		return CachedStrings[159] ?? DecodeAndCache(159, 3179, 14);
	}

	public static string GetText160()
	{
		return CachedStrings[160] ?? DecodeAndCache(160, 3193, 14);
	}

	public static string GetText161()
	{
		return CachedStrings[161] ?? DecodeAndCache(161, 3207, 7);
	}

	public static string GetText162()
	{
		return CachedStrings[162] ?? DecodeAndCache(162, 3214, 11);
	}

	public static string GetText163()
	{
		return CachedStrings[163] ?? DecodeAndCache(163, 3225, 11);
	}

	public static string GetText164()
	{
		return CachedStrings[164] ?? DecodeAndCache(164, 3236, 7);
	}

	public static string GetText165()
	{
		return CachedStrings[165] ?? DecodeAndCache(165, 3243, 6);
	}

	public static string GetText166()
	{
		return CachedStrings[166] ?? DecodeAndCache(166, 3249, 4);
	}

	public static string GetText167()
	{
		return CachedStrings[167] ?? DecodeAndCache(167, 3253, 8);
	}

	public static string GetText168()
	{
		return CachedStrings[168] ?? DecodeAndCache(168, 3261, 8);
	}

	public static string GetText169()
	{
		return CachedStrings[169] ?? DecodeAndCache(169, 3269, 8);
	}

	public static string GetText170()
	{
		return CachedStrings[170] ?? DecodeAndCache(170, 3277, 10);
	}

	public static string GetText171()
	{
		return CachedStrings[171] ?? DecodeAndCache(171, 3287, 9);
	}

	public static string GetText172()
	{
		return CachedStrings[172] ?? DecodeAndCache(172, 3296, 7);
	}

	public static string GetText173()
	{
		return CachedStrings[173] ?? DecodeAndCache(173, 3303, 8);
	}

	public static string GetText174()
	{
		return CachedStrings[174] ?? DecodeAndCache(174, 3311, 11);
	}

	public static string GetText175()
	{
		return CachedStrings[175] ?? DecodeAndCache(175, 3322, 5);
	}

	public static string GetText176()
	{
		return CachedStrings[176] ?? DecodeAndCache(176, 3327, 10);
	}

	public static string GetText177()
	{
		return CachedStrings[177] ?? DecodeAndCache(177, 3337, 4);
	}

	public static string GetText178()
	{
		return CachedStrings[178] ?? DecodeAndCache(178, 3341, 7);
	}

	public static string GetText179()
	{
		return CachedStrings[179] ?? DecodeAndCache(179, 3348, 46);
	}

	public static string GetText180()
	{
		return CachedStrings[180] ?? DecodeAndCache(180, 3394, 8);
	}

	public static string GetText181()
	{
		return CachedStrings[181] ?? DecodeAndCache(181, 3402, 8);
	}

	public static string GetText182()
	{
		return CachedStrings[182] ?? DecodeAndCache(182, 3410, 4);
	}

	/// <summary>
	/// First of three one-byte ranges, at 3414, 3415 and 3416, for slots 183 to 185. A single byte
	/// below 0x80 decodes to one char; a lone byte of 0x80 or above is not a complete UTF-8
	/// sequence and becomes U+FFFD.
	/// </summary>
	public static string GetText183()
	{
		return CachedStrings[183] ?? DecodeAndCache(183, 3414, 1);
	}

	public static string GetText184()
	{
		return CachedStrings[184] ?? DecodeAndCache(184, 3415, 1);
	}

	public static string GetText185()
	{
		return CachedStrings[185] ?? DecodeAndCache(185, 3416, 1);
	}

	public static string GetText186()
	{
		return CachedStrings[186] ?? DecodeAndCache(186, 3417, 20);
	}

	/// <summary>
	/// 2 bytes at 3437, between GetText186's 20 bytes (3417 to 3437) and GetText188 at 3439.
	/// </summary>
	public static string GetText187()
	{
		return CachedStrings[187] ?? DecodeAndCache(187, 3437, 2);
	}

	public static string GetText188()
	{
		return CachedStrings[188] ?? DecodeAndCache(188, 3439, 15);
	}

	public static string GetText189()
	{
		return CachedStrings[189] ?? DecodeAndCache(189, 3454, 4);
	}

	public static string GetText190()
	{
		return CachedStrings[190] ?? DecodeAndCache(190, 3458, 2);
	}

	public static string GetText191()
	{
		return CachedStrings[191] ?? DecodeAndCache(191, 3460, 7);
	}

	public static string GetText192()
	{
		return CachedStrings[192] ?? DecodeAndCache(192, 3467, 14);
	}

	public static string GetText193()
	{
		return CachedStrings[193] ?? DecodeAndCache(193, 3481, 28);
	}

	/// <summary>
	/// Start of four back-to-back 4-byte ranges, slots 194 to 197 at offsets 3509, 3513, 3517 and
	/// 3521, each 4 past the one before.
	/// </summary>
	public static string GetText194()
	{
		return CachedStrings[194] ?? DecodeAndCache(194, 3509, 4);
	}

	public static string GetText195()
	{
		return CachedStrings[195] ?? DecodeAndCache(195, 3513, 4);
	}

	public static string GetText196()
	{
		return CachedStrings[196] ?? DecodeAndCache(196, 3517, 4);
	}

	public static string GetText197()
	{
		return CachedStrings[197] ?? DecodeAndCache(197, 3521, 4);
	}

	public static string GetText198()
	{
		return CachedStrings[198] ?? DecodeAndCache(198, 3525, 15);
	}

	public static string GetText199()
	{
		return CachedStrings[199] ?? DecodeAndCache(199, 3540, 8);
	}

	public static string GetText200()
	{
		return CachedStrings[200] ?? DecodeAndCache(200, 3548, 11);
	}

	public static string GetText201()
	{
		return CachedStrings[201] ?? DecodeAndCache(201, 3559, 46);
	}

	/// <summary>
	/// One of a pair of 4-byte ranges at 3605 and 3609, for slots 202 and 203.
	/// </summary>
	public static string GetText202()
	{
		return CachedStrings[202] ?? DecodeAndCache(202, 3605, 4);
	}

	public static string GetText203()
	{
		return CachedStrings[203] ?? DecodeAndCache(203, 3609, 4);
	}

	public static string GetText204()
	{
		return CachedStrings[204] ?? DecodeAndCache(204, 3613, 7);
	}

	public static string GetText205()
	{
		return CachedStrings[205] ?? DecodeAndCache(205, 3620, 11);
	}

	public static string GetText206()
	{
		return CachedStrings[206] ?? DecodeAndCache(206, 3631, 11);
	}

	public static string GetText207()
	{
		return CachedStrings[207] ?? DecodeAndCache(207, 3642, 32);
	}

	/// <summary>
	/// 5 bytes at 3674, between two 32-byte ranges: GetText207 from 3642 and GetText209 from 3679.
	/// </summary>
	public static string GetText208()
	{
		return CachedStrings[208] ?? DecodeAndCache(208, 3674, 5);
	}

	public static string GetText209()
	{
		return CachedStrings[209] ?? DecodeAndCache(209, 3679, 32);
	}

	public static string GetText210()
	{
		return CachedStrings[210] ?? DecodeAndCache(210, 3711, 30);
	}

	public static string GetText211()
	{
		return CachedStrings[211] ?? DecodeAndCache(211, 3741, 18);
	}

	public static string GetText212()
	{
		return CachedStrings[212] ?? DecodeAndCache(212, 3759, 19);
	}

	public static string GetText213()
	{
		return CachedStrings[213] ?? DecodeAndCache(213, 3778, 14);
	}

	public static string GetText214()
	{
		return CachedStrings[214] ?? DecodeAndCache(214, 3792, 28);
	}

	public static string GetText215()
	{
		return CachedStrings[215] ?? DecodeAndCache(215, 3820, 24);
	}

	public static string GetText216()
	{
		return CachedStrings[216] ?? DecodeAndCache(216, 3844, 30);
	}

	public static string GetText217()
	{
		return CachedStrings[217] ?? DecodeAndCache(217, 3874, 9);
	}

	/// <summary>
	/// 88 bytes, 3883 to 3971.
	/// </summary>
	public static string GetText218()
	{
		return CachedStrings[218] ?? DecodeAndCache(218, 3883, 88);
	}

	public static string GetText219()
	{
		return CachedStrings[219] ?? DecodeAndCache(219, 3971, 9);
	}

	public static string GetText220()
	{
		return CachedStrings[220] ?? DecodeAndCache(220, 3980, 17);
	}

	public static string GetText221()
	{
		return CachedStrings[221] ?? DecodeAndCache(221, 3997, 8);
	}

	public static string GetText222()
	{
		return CachedStrings[222] ?? DecodeAndCache(222, 4005, 10);
	}

	public static string GetText223()
	{
		return CachedStrings[223] ?? DecodeAndCache(223, 4015, 15);
	}

	/// <summary>
	/// Slots 223 to 225 each take 15 bytes, at 4015, 4030 and 4045.
	/// </summary>
	public static string GetText224()
	{
		return CachedStrings[224] ?? DecodeAndCache(224, 4030, 15);
	}

	public static string GetText225()
	{
		return CachedStrings[225] ?? DecodeAndCache(225, 4045, 15);
	}

	public static string GetText226()
	{
		return CachedStrings[226] ?? DecodeAndCache(226, 4060, 24);
	}

	public static string GetText227()
	{
		return CachedStrings[227] ?? DecodeAndCache(227, 4084, 9);
	}

	public static string GetText228()
	{
		return CachedStrings[228] ?? DecodeAndCache(228, 4093, 22);
	}

	public static string GetText229()
	{
		return CachedStrings[229] ?? DecodeAndCache(229, 4115, 8);
	}

	public static string GetText230()
	{
		return CachedStrings[230] ?? DecodeAndCache(230, 4123, 12);
	}

	public static string GetText231()
	{
		return CachedStrings[231] ?? DecodeAndCache(231, 4135, 12);
	}

	public static string GetText232()
	{
		return CachedStrings[232] ?? DecodeAndCache(232, 4147, 11);
	}

	public static string GetText233()
	{
		return CachedStrings[233] ?? DecodeAndCache(233, 4158, 9);
	}

	/// <summary>
	/// 9 bytes from 4167, the same length as GetText233 just before it at 4158.
	/// </summary>
	public static string GetText234()
	{
		return CachedStrings[234] ?? DecodeAndCache(234, 4167, 9);
	}

	public static string GetText235()
	{
		return CachedStrings[235] ?? DecodeAndCache(235, 4176, 11);
	}

	public static string GetText236()
	{
		return CachedStrings[236] ?? DecodeAndCache(236, 4187, 12);
	}

	public static string GetText237()
	{
		return CachedStrings[237] ?? DecodeAndCache(237, 4199, 9);
	}

	public static string GetText238()
	{
		return CachedStrings[238] ?? DecodeAndCache(238, 4208, 8);
	}

	public static string GetText239()
	{
		return CachedStrings[239] ?? DecodeAndCache(239, 4216, 12);
	}

	public static string GetText240()
	{
		return CachedStrings[240] ?? DecodeAndCache(240, 4228, 9);
	}

	public static string GetText241()
	{
		return CachedStrings[241] ?? DecodeAndCache(241, 4237, 29);
	}

	public static string GetText242()
	{
		return CachedStrings[242] ?? DecodeAndCache(242, 4266, 15);
	}

	public static string GetText243()
	{
		return CachedStrings[243] ?? DecodeAndCache(243, 4281, 12);
	}

	public static string GetText244()
	{
		return CachedStrings[244] ?? DecodeAndCache(244, 4293, 14);
	}

	/// <summary>
	/// 13 bytes from 4307, followed by GetText246's 13 bytes from 4320.
	/// </summary>
	public static string GetText245()
	{
		return CachedStrings[245] ?? DecodeAndCache(245, 4307, 13);
	}

	public static string GetText246()
	{
		return CachedStrings[246] ?? DecodeAndCache(246, 4320, 13);
	}

	public static string GetText247()
	{
		return CachedStrings[247] ?? DecodeAndCache(247, 4333, 32);
	}

	public static string GetText248()
	{
		return CachedStrings[248] ?? DecodeAndCache(248, 4365, 17);
	}

	public static string GetText249()
	{
		return CachedStrings[249] ?? DecodeAndCache(249, 4382, 15);
	}

	public static string GetText250()
	{
		return CachedStrings[250] ?? DecodeAndCache(250, 4397, 12);
	}

	public static string GetText251()
	{
		return CachedStrings[251] ?? DecodeAndCache(251, 4409, 9);
	}

	public static string GetText252()
	{
		return CachedStrings[252] ?? DecodeAndCache(252, 4418, 16);
	}

	public static string GetText253()
	{
		return CachedStrings[253] ?? DecodeAndCache(253, 4434, 12);
	}

	public static string GetText254()
	{
		return CachedStrings[254] ?? DecodeAndCache(254, 4446, 6);
	}

	public static string GetText255()
	{
		return CachedStrings[255] ?? DecodeAndCache(255, 4452, 12);
	}

	public static string GetText256()
	{
		return CachedStrings[256] ?? DecodeAndCache(256, 4464, 11);
	}

	public static string GetText257()
	{
		return CachedStrings[257] ?? DecodeAndCache(257, 4475, 17);
	}

	/// <summary>
	/// 58 bytes from 4492, followed by GetText259's 71 bytes from 4550: two longer ranges in a row
	/// that end at 4621.
	/// </summary>
	public static string GetText258()
	{
		return CachedStrings[258] ?? DecodeAndCache(258, 4492, 58);
	}

	public static string GetText259()
	{
		return CachedStrings[259] ?? DecodeAndCache(259, 4550, 71);
	}

	public static string GetText260()
	{
		return CachedStrings[260] ?? DecodeAndCache(260, 4621, 35);
	}

	public static string GetText261()
	{
		return CachedStrings[261] ?? DecodeAndCache(261, 4656, 13);
	}

	public static string GetText262()
	{
		return CachedStrings[262] ?? DecodeAndCache(262, 4669, 7);
	}

	public static string GetText263()
	{
		return CachedStrings[263] ?? DecodeAndCache(263, 4676, 11);
	}

	public static string GetText264()
	{
		return CachedStrings[264] ?? DecodeAndCache(264, 4687, 3);
	}

	public static string GetText265()
	{
		return CachedStrings[265] ?? DecodeAndCache(265, 4690, 13);
	}

	public static string GetText266()
	{
		return CachedStrings[266] ?? DecodeAndCache(266, 4703, 14);
	}

	public static string GetText267()
	{
		return CachedStrings[267] ?? DecodeAndCache(267, 4717, 6);
	}

	public static string GetText268()
	{
		return CachedStrings[268] ?? DecodeAndCache(268, 4723, 17);
	}

	public static string GetText269()
	{
		return CachedStrings[269] ?? DecodeAndCache(269, 4740, 11);
	}

	public static string GetText270()
	{
		return CachedStrings[270] ?? DecodeAndCache(270, 4751, 14);
	}

	public static string GetText271()
	{
		return CachedStrings[271] ?? DecodeAndCache(271, 4765, 13);
	}

	public static string GetText272()
	{
		return CachedStrings[272] ?? DecodeAndCache(272, 4778, 7);
	}

	public static string GetText273()
	{
		return CachedStrings[273] ?? DecodeAndCache(273, 4785, 15);
	}

	public static string GetText274()
	{
		return CachedStrings[274] ?? DecodeAndCache(274, 4800, 25);
	}

	public static string GetText275()
	{
		return CachedStrings[275] ?? DecodeAndCache(275, 4825, 11);
	}

	public static string GetText276()
	{
		return CachedStrings[276] ?? DecodeAndCache(276, 4836, 7);
	}

	public static string GetText277()
	{
		return CachedStrings[277] ?? DecodeAndCache(277, 4843, 29);
	}

	public static string GetText278()
	{
		return CachedStrings[278] ?? DecodeAndCache(278, 4872, 14);
	}

	public static string GetText279()
	{
		return CachedStrings[279] ?? DecodeAndCache(279, 4886, 15);
	}

	public static string GetText280()
	{
		return CachedStrings[280] ?? DecodeAndCache(280, 4901, 15);
	}

	public static string GetText281()
	{
		return CachedStrings[281] ?? DecodeAndCache(281, 4916, 5);
	}

	public static string GetText282()
	{
		return CachedStrings[282] ?? DecodeAndCache(282, 4921, 6);
	}

	public static string GetText283()
	{
		return CachedStrings[283] ?? DecodeAndCache(283, 4927, 9);
	}

	public static string GetText284()
	{
		return CachedStrings[284] ?? DecodeAndCache(284, 4936, 55);
	}

	public static string GetText285()
	{
		return CachedStrings[285] ?? DecodeAndCache(285, 4991, 45);
	}

	/// <summary>
	/// 6 bytes from 5036, after GetText284's 55 bytes from 4936 and GetText285's 45 bytes from
	/// 4991.
	/// </summary>
	public static string GetText286()
	{
		return CachedStrings[286] ?? DecodeAndCache(286, 5036, 6);
	}

	public static string GetText287()
	{
		return CachedStrings[287] ?? DecodeAndCache(287, 5042, 4);
	}

	public static string GetText288()
	{
		return CachedStrings[288] ?? DecodeAndCache(288, 5046, 11);
	}

	public static string GetText289()
	{
		return CachedStrings[289] ?? DecodeAndCache(289, 5057, 27);
	}

	public static string GetText290()
	{
		return CachedStrings[290] ?? DecodeAndCache(290, 5084, 8);
	}

	/// <summary>
	/// First of six one-byte ranges, slots 291 to 296 at offsets 5092 to 5097; GetText297 starts at
	/// 5098.
	/// </summary>
	public static string GetText291()
	{
		return CachedStrings[291] ?? DecodeAndCache(291, 5092, 1);
	}

	public static string GetText292()
	{
		return CachedStrings[292] ?? DecodeAndCache(292, 5093, 1);
	}

	public static string GetText293()
	{
		return CachedStrings[293] ?? DecodeAndCache(293, 5094, 1);
	}

	public static string GetText294()
	{
		return CachedStrings[294] ?? DecodeAndCache(294, 5095, 1);
	}

	public static string GetText295()
	{
		return CachedStrings[295] ?? DecodeAndCache(295, 5096, 1);
	}

	public static string GetText296()
	{
		return CachedStrings[296] ?? DecodeAndCache(296, 5097, 1);
	}

	public static string GetText297()
	{
		return CachedStrings[297] ?? DecodeAndCache(297, 5098, 4);
	}

	public static string GetText298()
	{
		return CachedStrings[298] ?? DecodeAndCache(298, 5102, 11);
	}

	public static string GetText299()
	{
		return CachedStrings[299] ?? DecodeAndCache(299, 5113, 9);
	}

	/// <summary>
	/// One byte at 5122, followed by GetText301's 3 bytes at 5123.
	/// </summary>
	public static string GetText300()
	{
		return CachedStrings[300] ?? DecodeAndCache(300, 5122, 1);
	}

	public static string GetText301()
	{
		return CachedStrings[301] ?? DecodeAndCache(301, 5123, 3);
	}

	/// <summary>
	/// Start of a run of twenty 2-byte ranges, slots 302 to 321 at offsets 5126 to 5164; 5126 + 20
	/// × 2 = 5166, which is GetText322's offset.
	/// </summary>
	public static string GetText302()
	{
		return CachedStrings[302] ?? DecodeAndCache(302, 5126, 2);
	}

	public static string GetText303()
	{
		return CachedStrings[303] ?? DecodeAndCache(303, 5128, 2);
	}

	public static string GetText304()
	{
		return CachedStrings[304] ?? DecodeAndCache(304, 5130, 2);
	}

	public static string GetText305()
	{
		return CachedStrings[305] ?? DecodeAndCache(305, 5132, 2);
	}

	public static string GetText306()
	{
		return CachedStrings[306] ?? DecodeAndCache(306, 5134, 2);
	}

	public static string GetText307()
	{
		return CachedStrings[307] ?? DecodeAndCache(307, 5136, 2);
	}

	public static string GetText308()
	{
		return CachedStrings[308] ?? DecodeAndCache(308, 5138, 2);
	}

	public static string GetText309()
	{
		return CachedStrings[309] ?? DecodeAndCache(309, 5140, 2);
	}

	public static string GetText310()
	{
		return CachedStrings[310] ?? DecodeAndCache(310, 5142, 2);
	}

	public static string GetText311()
	{
		return CachedStrings[311] ?? DecodeAndCache(311, 5144, 2);
	}

	/// <summary>
	/// Inside that run, slot n's offset is 5126 + 2 × (n − 302); here 5126 + 20 = 5146.
	/// </summary>
	public static string GetText312()
	{
		return CachedStrings[312] ?? DecodeAndCache(312, 5146, 2);
	}

	public static string GetText313()
	{
		return CachedStrings[313] ?? DecodeAndCache(313, 5148, 2);
	}

	public static string GetText314()
	{
		return CachedStrings[314] ?? DecodeAndCache(314, 5150, 2);
	}

	public static string GetText315()
	{
		return CachedStrings[315] ?? DecodeAndCache(315, 5152, 2);
	}

	public static string GetText316()
	{
		return CachedStrings[316] ?? DecodeAndCache(316, 5154, 2);
	}

	public static string GetText317()
	{
		return CachedStrings[317] ?? DecodeAndCache(317, 5156, 2);
	}

	public static string GetText318()
	{
		return CachedStrings[318] ?? DecodeAndCache(318, 5158, 2);
	}

	public static string GetText319()
	{
		return CachedStrings[319] ?? DecodeAndCache(319, 5160, 2);
	}

	public static string GetText320()
	{
		return CachedStrings[320] ?? DecodeAndCache(320, 5162, 2);
	}

	public static string GetText321()
	{
		return CachedStrings[321] ?? DecodeAndCache(321, 5164, 2);
	}

	/// <summary>
	/// After the 2-byte run, lengths vary between 1 and 4 bytes up to slot 338; this one takes 3
	/// bytes from 5166.
	/// </summary>
	public static string GetText322()
	{
		return CachedStrings[322] ?? DecodeAndCache(322, 5166, 3);
	}

	public static string GetText323()
	{
		return CachedStrings[323] ?? DecodeAndCache(323, 5169, 3);
	}

	/// <summary>
	/// 4 bytes at 5172, followed by GetText325's 4 bytes at 5176.
	/// </summary>
	public static string GetText324()
	{
		return CachedStrings[324] ?? DecodeAndCache(324, 5172, 4);
	}

	public static string GetText325()
	{
		return CachedStrings[325] ?? DecodeAndCache(325, 5176, 4);
	}

	public static string GetText326()
	{
		return CachedStrings[326] ?? DecodeAndCache(326, 5180, 3);
	}

	public static string GetText327()
	{
		return CachedStrings[327] ?? DecodeAndCache(327, 5183, 3);
	}

	public static string GetText328()
	{
		return CachedStrings[328] ?? DecodeAndCache(328, 5186, 2);
	}

	public static string GetText329()
	{
		return CachedStrings[329] ?? DecodeAndCache(329, 5188, 2);
	}

	public static string GetText330()
	{
		return CachedStrings[330] ?? DecodeAndCache(330, 5190, 3);
	}

	public static string GetText331()
	{
		return CachedStrings[331] ?? DecodeAndCache(331, 5193, 3);
	}

	public static string GetText332()
	{
		return CachedStrings[332] ?? DecodeAndCache(332, 5196, 3);
	}

	public static string GetText333()
	{
		return CachedStrings[333] ?? DecodeAndCache(333, 5199, 2);
	}

	public static string GetText334()
	{
		return CachedStrings[334] ?? DecodeAndCache(334, 5201, 3);
	}

	public static string GetText335()
	{
		return CachedStrings[335] ?? DecodeAndCache(335, 5204, 3);
	}

	public static string GetText336()
	{
		return CachedStrings[336] ?? DecodeAndCache(336, 5207, 3);
	}

	/// <summary>
	/// One byte at 5210; GetText338 takes the next byte, 5211.
	/// </summary>
	public static string GetText337()
	{
		return CachedStrings[337] ?? DecodeAndCache(337, 5210, 1);
	}

	public static string GetText338()
	{
		return CachedStrings[338] ?? DecodeAndCache(338, 5211, 1);
	}

	/// <summary>
	/// Start of the last run: slots 339 to 371 each take 2 bytes from 5212, so 33 ranges × 2 = 66
	/// bytes end at 5278.
	/// </summary>
	public static string GetText339()
	{
		return CachedStrings[339] ?? DecodeAndCache(339, 5212, 2);
	}

	public static string GetText340()
	{
		return CachedStrings[340] ?? DecodeAndCache(340, 5214, 2);
	}

	public static string GetText341()
	{
		return CachedStrings[341] ?? DecodeAndCache(341, 5216, 2);
	}

	public static string GetText342()
	{
		return CachedStrings[342] ?? DecodeAndCache(342, 5218, 2);
	}

	public static string GetText343()
	{
		return CachedStrings[343] ?? DecodeAndCache(343, 5220, 2);
	}

	public static string GetText344()
	{
		return CachedStrings[344] ?? DecodeAndCache(344, 5222, 2);
	}

	public static string GetText345()
	{
		return CachedStrings[345] ?? DecodeAndCache(345, 5224, 2);
	}

	public static string GetText346()
	{
		return CachedStrings[346] ?? DecodeAndCache(346, 5226, 2);
	}

	public static string GetText347()
	{
		return CachedStrings[347] ?? DecodeAndCache(347, 5228, 2);
	}

	public static string GetText348()
	{
		return CachedStrings[348] ?? DecodeAndCache(348, 5230, 2);
	}

	public static string GetText349()
	{
		return CachedStrings[349] ?? DecodeAndCache(349, 5232, 2);
	}

	public static string GetText350()
	{
		return CachedStrings[350] ?? DecodeAndCache(350, 5234, 2);
	}

	public static string GetText351()
	{
		return CachedStrings[351] ?? DecodeAndCache(351, 5236, 2);
	}

	public static string GetText352()
	{
		return CachedStrings[352] ?? DecodeAndCache(352, 5238, 2);
	}

	public static string GetText353()
	{
		return CachedStrings[353] ?? DecodeAndCache(353, 5240, 2);
	}

	public static string GetText354()
	{
		return CachedStrings[354] ?? DecodeAndCache(354, 5242, 2);
	}

	/// <summary>
	/// In the final run, slot n's offset is 5212 + 2 × (n − 339); for slot 355 that is 5212 + 32 =
	/// 5244.
	/// </summary>
	public static string GetText355()
	{
		return CachedStrings[355] ?? DecodeAndCache(355, 5244, 2);
	}

	public static string GetText356()
	{
		return CachedStrings[356] ?? DecodeAndCache(356, 5246, 2);
	}

	public static string GetText357()
	{
		return CachedStrings[357] ?? DecodeAndCache(357, 5248, 2);
	}

	public static string GetText358()
	{
		return CachedStrings[358] ?? DecodeAndCache(358, 5250, 2);
	}

	public static string GetText359()
	{
		return CachedStrings[359] ?? DecodeAndCache(359, 5252, 2);
	}

	public static string GetText360()
	{
		return CachedStrings[360] ?? DecodeAndCache(360, 5254, 2);
	}

	public static string GetText361()
	{
		return CachedStrings[361] ?? DecodeAndCache(361, 5256, 2);
	}

	public static string GetText362()
	{
		return CachedStrings[362] ?? DecodeAndCache(362, 5258, 2);
	}

	public static string GetText363()
	{
		return CachedStrings[363] ?? DecodeAndCache(363, 5260, 2);
	}

	public static string GetText364()
	{
		return CachedStrings[364] ?? DecodeAndCache(364, 5262, 2);
	}

	public static string GetText365()
	{
		return CachedStrings[365] ?? DecodeAndCache(365, 5264, 2);
	}

	public static string GetText366()
	{
		return CachedStrings[366] ?? DecodeAndCache(366, 5266, 2);
	}

	public static string GetText367()
	{
		return CachedStrings[367] ?? DecodeAndCache(367, 5268, 2);
	}

	public static string GetText368()
	{
		return CachedStrings[368] ?? DecodeAndCache(368, 5270, 2);
	}

	public static string GetText369()
	{
		return CachedStrings[369] ?? DecodeAndCache(369, 5272, 2);
	}

	public static string GetText370()
	{
		return CachedStrings[370] ?? DecodeAndCache(370, 5274, 2);
	}

	/// <summary>
	/// Last getter and last range, 2 bytes at 5276 ending at 5278, which is the minimum length of
	/// EncodedBytes. Slot 371 is the highest index used, so CachedStrings needs 372 elements.
	/// </summary>
	public static string GetText371()
	{
		return CachedStrings[371] ?? DecodeAndCache(371, 5276, 2);
	}
}

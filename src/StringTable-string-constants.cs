/*
 * Returns text by numeric id for ids 743 through 1107 through a lookup that is filled on demand.
 * Each accessor reads its own slot of the shared static CachedStrings array and, only when that
 * slot is null, calls DecodeAndCache with three integers and returns whatever comes back. Every
 * accessor relies on that shared array and method rather than holding state of its own, and no
 * call order is needed, so any accessor can be used first. Across consecutive ids, each call's
 * second integer equals the previous call's second plus third, so the pairs join end to end from
 * 8052 to 13054.
 */
namespace App
{
	internal partial class StringTable
	{
		/// <summary>
		/// Lowest id in this range: slot 743 is read, and on null DecodeAndCache receives 743, 8052
		/// and 13, where 8052 is the lowest second argument here.
		/// </summary>
		public static string GetText743()
		{
			// The ?? operator evaluates its right side only when the left side is null, so a
			// non-null slot 743 is returned after one array read and DecodeAndCache is not called.
			return StringTable.CachedStrings[743] ?? StringTable.DecodeAndCache(743, 8052, 13);
		}

		/// <summary>
		/// In every accessor the number in the method name, the CachedStrings index and the first
		/// DecodeAndCache argument are the same value; if they drift apart, one slot is tested
		/// while DecodeAndCache is asked about a different id.
		/// </summary>
		public static string GetText744()
		{
			// Worked chain: 744 passes 8065 and 24, and 8065 + 24 = 8089, which is exactly the
			// second argument used by GetText745.
			return StringTable.CachedStrings[744] ?? StringTable.DecodeAndCache(744, 8065, 24);
		}

		public static string GetText745()
		{
			// A null from DecodeAndCache is returned unchanged; the slot is tested again on every
			// call, so while it stays null each later call goes back to DecodeAndCache.
			return StringTable.CachedStrings[745] ?? StringTable.DecodeAndCache(745, 8089, 4);
		}

		public static string GetText746()
		{
			// 8093 + 8 = 8101, the second argument of GetText747; each accessor's third argument
			// sets how far the next accessor's second argument moves.
			return StringTable.CachedStrings[746] ?? StringTable.DecodeAndCache(746, 8093, 8);
		}

		public static string GetText747()
		{
			return StringTable.CachedStrings[747] ?? StringTable.DecodeAndCache(747, 8101, 4);
		}

		public static string GetText748()
		{
			return StringTable.CachedStrings[748] ?? StringTable.DecodeAndCache(748, 8105, 8);
		}

		/// <summary>
		/// 749, 750 and 751 pass third arguments of 3, 4 and 1, moving the second argument from
		/// 8113 to 8116, 8120 and then 8121 for GetText752.
		/// </summary>
		public static string GetText749()
		{
			return StringTable.CachedStrings[749] ?? StringTable.DecodeAndCache(749, 8113, 3);
		}

		public static string GetText750()
		{
			return StringTable.CachedStrings[750] ?? StringTable.DecodeAndCache(750, 8116, 4);
		}

		public static string GetText751()
		{
			// A third argument of 1 is the smallest used here, and no call in this range passes 0,
			// so every pair covers at least one step of the sequence.
			return StringTable.CachedStrings[751] ?? StringTable.DecodeAndCache(751, 8120, 1);
		}

		public static string GetText752()
		{
			return StringTable.CachedStrings[752] ?? StringTable.DecodeAndCache(752, 8121, 3);
		}

		public static string GetText753()
		{
			return StringTable.CachedStrings[753] ?? StringTable.DecodeAndCache(753, 8124, 4);
		}

		public static string GetText754()
		{
			return StringTable.CachedStrings[754] ?? StringTable.DecodeAndCache(754, 8128, 4);
		}

		public static string GetText755()
		{
			return StringTable.CachedStrings[755] ?? StringTable.DecodeAndCache(755, 8132, 4);
		}

		public static string GetText756()
		{
			return StringTable.CachedStrings[756] ?? StringTable.DecodeAndCache(756, 8136, 5);
		}

		/// <summary>
		/// 8141 + 2 = 8143, where GetText758 continues the chain.
		/// </summary>
		public static string GetText757()
		{
			return StringTable.CachedStrings[757] ?? StringTable.DecodeAndCache(757, 8141, 2);
		}

		public static string GetText758()
		{
			return StringTable.CachedStrings[758] ?? StringTable.DecodeAndCache(758, 8143, 3);
		}

		public static string GetText759()
		{
			return StringTable.CachedStrings[759] ?? StringTable.DecodeAndCache(759, 8146, 5);
		}

		public static string GetText760()
		{
			return StringTable.CachedStrings[760] ?? StringTable.DecodeAndCache(760, 8151, 1);
		}

		public static string GetText761()
		{
			return StringTable.CachedStrings[761] ?? StringTable.DecodeAndCache(761, 8152, 6);
		}

		public static string GetText762()
		{
			return StringTable.CachedStrings[762] ?? StringTable.DecodeAndCache(762, 8158, 6);
		}

		public static string GetText763()
		{
			return StringTable.CachedStrings[763] ?? StringTable.DecodeAndCache(763, 8164, 3);
		}

		public static string GetText764()
		{
			// 764 and 765 both pass 14, so the second argument moves 8167 to 8181 to 8195 in equal
			// steps.
			return StringTable.CachedStrings[764] ?? StringTable.DecodeAndCache(764, 8167, 14);
		}

		public static string GetText765()
		{
			return StringTable.CachedStrings[765] ?? StringTable.DecodeAndCache(765, 8181, 14);
		}

		public static string GetText766()
		{
			return StringTable.CachedStrings[766] ?? StringTable.DecodeAndCache(766, 8195, 3);
		}

		public static string GetText767()
		{
			return StringTable.CachedStrings[767] ?? StringTable.DecodeAndCache(767, 8198, 13);
		}

		public static string GetText768()
		{
			return StringTable.CachedStrings[768] ?? StringTable.DecodeAndCache(768, 8211, 3);
		}

		public static string GetText769()
		{
			return StringTable.CachedStrings[769] ?? StringTable.DecodeAndCache(769, 8214, 6);
		}

		public static string GetText770()
		{
			return StringTable.CachedStrings[770] ?? StringTable.DecodeAndCache(770, 8220, 2);
		}

		public static string GetText771()
		{
			return StringTable.CachedStrings[771] ?? StringTable.DecodeAndCache(771, 8222, 4);
		}

		/// <summary>
		/// 772 through 775 all pass 4, giving second arguments 8226, 8230, 8234 and 8238, and 8238
		/// + 4 = 8242 for GetText776.
		/// </summary>
		public static string GetText772()
		{
			return StringTable.CachedStrings[772] ?? StringTable.DecodeAndCache(772, 8226, 4);
		}

		public static string GetText773()
		{
			return StringTable.CachedStrings[773] ?? StringTable.DecodeAndCache(773, 8230, 4);
		}

		public static string GetText774()
		{
			return StringTable.CachedStrings[774] ?? StringTable.DecodeAndCache(774, 8234, 4);
		}

		public static string GetText775()
		{
			return StringTable.CachedStrings[775] ?? StringTable.DecodeAndCache(775, 8238, 4);
		}

		public static string GetText776()
		{
			return StringTable.CachedStrings[776] ?? StringTable.DecodeAndCache(776, 8242, 2);
		}

		public static string GetText777()
		{
			// 8244 + 14 = 8258, the second argument of GetText778.
			return StringTable.CachedStrings[777] ?? StringTable.DecodeAndCache(777, 8244, 14);
		}

		public static string GetText778()
		{
			return StringTable.CachedStrings[778] ?? StringTable.DecodeAndCache(778, 8258, 4);
		}

		public static string GetText779()
		{
			return StringTable.CachedStrings[779] ?? StringTable.DecodeAndCache(779, 8262, 4);
		}

		public static string GetText780()
		{
			return StringTable.CachedStrings[780] ?? StringTable.DecodeAndCache(780, 8266, 2);
		}

		public static string GetText781()
		{
			return StringTable.CachedStrings[781] ?? StringTable.DecodeAndCache(781, 8268, 3);
		}

		public static string GetText782()
		{
			return StringTable.CachedStrings[782] ?? StringTable.DecodeAndCache(782, 8271, 3);
		}

		public static string GetText783()
		{
			return StringTable.CachedStrings[783] ?? StringTable.DecodeAndCache(783, 8274, 3);
		}

		public static string GetText784()
		{
			return StringTable.CachedStrings[784] ?? StringTable.DecodeAndCache(784, 8277, 2);
		}

		public static string GetText785()
		{
			return StringTable.CachedStrings[785] ?? StringTable.DecodeAndCache(785, 8279, 3);
		}

		public static string GetText786()
		{
			return StringTable.CachedStrings[786] ?? StringTable.DecodeAndCache(786, 8282, 2);
		}

		public static string GetText787()
		{
			return StringTable.CachedStrings[787] ?? StringTable.DecodeAndCache(787, 8284, 2);
		}

		public static string GetText788()
		{
			return StringTable.CachedStrings[788] ?? StringTable.DecodeAndCache(788, 8286, 3);
		}

		public static string GetText789()
		{
			return StringTable.CachedStrings[789] ?? StringTable.DecodeAndCache(789, 8289, 7);
		}

		public static string GetText790()
		{
			return StringTable.CachedStrings[790] ?? StringTable.DecodeAndCache(790, 8296, 13);
		}

		public static string GetText791()
		{
			return StringTable.CachedStrings[791] ?? StringTable.DecodeAndCache(791, 8309, 12);
		}

		/// <summary>
		/// 792 through 796 pass longer third arguments of 30, 39, 38, 35 and 25; from 8321 these
		/// carry the second argument to 8351, 8390, 8428, 8463 and 8488.
		/// </summary>
		public static string GetText792()
		{
			return StringTable.CachedStrings[792] ?? StringTable.DecodeAndCache(792, 8321, 30);
		}

		public static string GetText793()
		{
			// 8351 + 39 = 8390, so GetText794 starts its pair where this one ends.
			return StringTable.CachedStrings[793] ?? StringTable.DecodeAndCache(793, 8351, 39);
		}

		public static string GetText794()
		{
			return StringTable.CachedStrings[794] ?? StringTable.DecodeAndCache(794, 8390, 38);
		}

		public static string GetText795()
		{
			return StringTable.CachedStrings[795] ?? StringTable.DecodeAndCache(795, 8428, 35);
		}

		public static string GetText796()
		{
			return StringTable.CachedStrings[796] ?? StringTable.DecodeAndCache(796, 8463, 25);
		}

		public static string GetText797()
		{
			return StringTable.CachedStrings[797] ?? StringTable.DecodeAndCache(797, 8488, 17);
		}

		public static string GetText798()
		{
			return StringTable.CachedStrings[798] ?? StringTable.DecodeAndCache(798, 8505, 13);
		}

		public static string GetText799()
		{
			return StringTable.CachedStrings[799] ?? StringTable.DecodeAndCache(799, 8518, 17);
		}

		public static string GetText800()
		{
			return StringTable.CachedStrings[800] ?? StringTable.DecodeAndCache(800, 8535, 14);
		}

		public static string GetText801()
		{
			return StringTable.CachedStrings[801] ?? StringTable.DecodeAndCache(801, 8549, 13);
		}

		public static string GetText802()
		{
			return StringTable.CachedStrings[802] ?? StringTable.DecodeAndCache(802, 8562, 13);
		}

		public static string GetText803()
		{
			// 8575 + 2 = 8577, the second argument of GetText804.
			return StringTable.CachedStrings[803] ?? StringTable.DecodeAndCache(803, 8575, 2);
		}

		public static string GetText804()
		{
			return StringTable.CachedStrings[804] ?? StringTable.DecodeAndCache(804, 8577, 3);
		}

		public static string GetText805()
		{
			return StringTable.CachedStrings[805] ?? StringTable.DecodeAndCache(805, 8580, 5);
		}

		public static string GetText806()
		{
			return StringTable.CachedStrings[806] ?? StringTable.DecodeAndCache(806, 8585, 3);
		}

		public static string GetText807()
		{
			return StringTable.CachedStrings[807] ?? StringTable.DecodeAndCache(807, 8588, 2);
		}

		public static string GetText808()
		{
			// 8590 + 10 = 8600 for GetText809.
			return StringTable.CachedStrings[808] ?? StringTable.DecodeAndCache(808, 8590, 10);
		}

		public static string GetText809()
		{
			return StringTable.CachedStrings[809] ?? StringTable.DecodeAndCache(809, 8600, 12);
		}

		public static string GetText810()
		{
			return StringTable.CachedStrings[810] ?? StringTable.DecodeAndCache(810, 8612, 3);
		}

		public static string GetText811()
		{
			return StringTable.CachedStrings[811] ?? StringTable.DecodeAndCache(811, 8615, 8);
		}

		public static string GetText812()
		{
			return StringTable.CachedStrings[812] ?? StringTable.DecodeAndCache(812, 8623, 11);
		}

		public static string GetText813()
		{
			return StringTable.CachedStrings[813] ?? StringTable.DecodeAndCache(813, 8634, 10);
		}

		public static string GetText814()
		{
			return StringTable.CachedStrings[814] ?? StringTable.DecodeAndCache(814, 8644, 5);
		}

		public static string GetText815()
		{
			return StringTable.CachedStrings[815] ?? StringTable.DecodeAndCache(815, 8649, 8);
		}

		public static string GetText816()
		{
			return StringTable.CachedStrings[816] ?? StringTable.DecodeAndCache(816, 8657, 16);
		}

		public static string GetText817()
		{
			return StringTable.CachedStrings[817] ?? StringTable.DecodeAndCache(817, 8673, 8);
		}

		public static string GetText818()
		{
			// 8681 + 32 = 8713, where the 64 of GetText819 begins.
			return StringTable.CachedStrings[818] ?? StringTable.DecodeAndCache(818, 8681, 32);
		}

		public static string GetText819()
		{
			// 8713 + 64 = 8777, the second argument of GetText820.
			return StringTable.CachedStrings[819] ?? StringTable.DecodeAndCache(819, 8713, 64);
		}

		public static string GetText820()
		{
			return StringTable.CachedStrings[820] ?? StringTable.DecodeAndCache(820, 8777, 12);
		}

		public static string GetText821()
		{
			// 8789 + 31 = 8820 for GetText822.
			return StringTable.CachedStrings[821] ?? StringTable.DecodeAndCache(821, 8789, 31);
		}

		public static string GetText822()
		{
			return StringTable.CachedStrings[822] ?? StringTable.DecodeAndCache(822, 8820, 12);
		}

		public static string GetText823()
		{
			return StringTable.CachedStrings[823] ?? StringTable.DecodeAndCache(823, 8832, 5);
		}

		public static string GetText824()
		{
			return StringTable.CachedStrings[824] ?? StringTable.DecodeAndCache(824, 8837, 9);
		}

		public static string GetText825()
		{
			return StringTable.CachedStrings[825] ?? StringTable.DecodeAndCache(825, 8846, 6);
		}

		public static string GetText826()
		{
			return StringTable.CachedStrings[826] ?? StringTable.DecodeAndCache(826, 8852, 5);
		}

		public static string GetText827()
		{
			return StringTable.CachedStrings[827] ?? StringTable.DecodeAndCache(827, 8857, 3);
		}

		public static string GetText828()
		{
			return StringTable.CachedStrings[828] ?? StringTable.DecodeAndCache(828, 8860, 4);
		}

		public static string GetText829()
		{
			return StringTable.CachedStrings[829] ?? StringTable.DecodeAndCache(829, 8864, 10);
		}

		public static string GetText830()
		{
			return StringTable.CachedStrings[830] ?? StringTable.DecodeAndCache(830, 8874, 4);
		}

		public static string GetText831()
		{
			return StringTable.CachedStrings[831] ?? StringTable.DecodeAndCache(831, 8878, 5);
		}

		public static string GetText832()
		{
			// 8883 + 33 = 8916, the second argument of GetText833.
			return StringTable.CachedStrings[832] ?? StringTable.DecodeAndCache(832, 8883, 33);
		}

		public static string GetText833()
		{
			return StringTable.CachedStrings[833] ?? StringTable.DecodeAndCache(833, 8916, 7);
		}

		public static string GetText834()
		{
			return StringTable.CachedStrings[834] ?? StringTable.DecodeAndCache(834, 8923, 7);
		}

		public static string GetText835()
		{
			return StringTable.CachedStrings[835] ?? StringTable.DecodeAndCache(835, 8930, 5);
		}

		public static string GetText836()
		{
			// 836, 837 and 838 pass 34, 38 and 44, moving the second argument from 8935 to 8969,
			// 9007 and 9051.
			return StringTable.CachedStrings[836] ?? StringTable.DecodeAndCache(836, 8935, 34);
		}

		public static string GetText837()
		{
			return StringTable.CachedStrings[837] ?? StringTable.DecodeAndCache(837, 8969, 38);
		}

		public static string GetText838()
		{
			return StringTable.CachedStrings[838] ?? StringTable.DecodeAndCache(838, 9007, 44);
		}

		public static string GetText839()
		{
			return StringTable.CachedStrings[839] ?? StringTable.DecodeAndCache(839, 9051, 3);
		}

		public static string GetText840()
		{
			return StringTable.CachedStrings[840] ?? StringTable.DecodeAndCache(840, 9054, 6);
		}

		public static string GetText841()
		{
			return StringTable.CachedStrings[841] ?? StringTable.DecodeAndCache(841, 9060, 2);
		}

		public static string GetText842()
		{
			return StringTable.CachedStrings[842] ?? StringTable.DecodeAndCache(842, 9062, 2);
		}

		public static string GetText843()
		{
			// 9064 + 43 = 9107, the second argument of GetText844.
			return StringTable.CachedStrings[843] ?? StringTable.DecodeAndCache(843, 9064, 43);
		}

		public static string GetText844()
		{
			return StringTable.CachedStrings[844] ?? StringTable.DecodeAndCache(844, 9107, 6);
		}

		public static string GetText845()
		{
			return StringTable.CachedStrings[845] ?? StringTable.DecodeAndCache(845, 9113, 4);
		}

		public static string GetText846()
		{
			return StringTable.CachedStrings[846] ?? StringTable.DecodeAndCache(846, 9117, 6);
		}

		/// <summary>
		/// Changing any third argument shifts the place where every later pair must start; raising
		/// 207 here to 208 would require GetText848 and all accessors after it to move their second
		/// arguments up by one to stay end to end.
		/// </summary>
		public static string GetText847()
		{
			// 207 is the largest third argument in this range: 9123 + 207 = 9330, the second
			// argument of GetText848.
			return StringTable.CachedStrings[847] ?? StringTable.DecodeAndCache(847, 9123, 207);
		}

		public static string GetText848()
		{
			return StringTable.CachedStrings[848] ?? StringTable.DecodeAndCache(848, 9330, 3);
		}

		public static string GetText849()
		{
			return StringTable.CachedStrings[849] ?? StringTable.DecodeAndCache(849, 9333, 4);
		}

		public static string GetText850()
		{
			return StringTable.CachedStrings[850] ?? StringTable.DecodeAndCache(850, 9337, 17);
		}

		public static string GetText851()
		{
			return StringTable.CachedStrings[851] ?? StringTable.DecodeAndCache(851, 9354, 6);
		}

		public static string GetText852()
		{
			// 9360 + 23 = 9383 for GetText853.
			return StringTable.CachedStrings[852] ?? StringTable.DecodeAndCache(852, 9360, 23);
		}

		public static string GetText853()
		{
			return StringTable.CachedStrings[853] ?? StringTable.DecodeAndCache(853, 9383, 7);
		}

		public static string GetText854()
		{
			return StringTable.CachedStrings[854] ?? StringTable.DecodeAndCache(854, 9390, 19);
		}

		public static string GetText855()
		{
			return StringTable.CachedStrings[855] ?? StringTable.DecodeAndCache(855, 9409, 19);
		}

		public static string GetText856()
		{
			return StringTable.CachedStrings[856] ?? StringTable.DecodeAndCache(856, 9428, 8);
		}

		public static string GetText857()
		{
			// 9436 + 25 = 9461, the second argument of GetText858.
			return StringTable.CachedStrings[857] ?? StringTable.DecodeAndCache(857, 9436, 25);
		}

		public static string GetText858()
		{
			return StringTable.CachedStrings[858] ?? StringTable.DecodeAndCache(858, 9461, 9);
		}

		public static string GetText859()
		{
			return StringTable.CachedStrings[859] ?? StringTable.DecodeAndCache(859, 9470, 23);
		}

		public static string GetText860()
		{
			return StringTable.CachedStrings[860] ?? StringTable.DecodeAndCache(860, 9493, 18);
		}

		public static string GetText861()
		{
			return StringTable.CachedStrings[861] ?? StringTable.DecodeAndCache(861, 9511, 7);
		}

		public static string GetText862()
		{
			// 9518 + 24 = 9542 for GetText863.
			return StringTable.CachedStrings[862] ?? StringTable.DecodeAndCache(862, 9518, 24);
		}

		public static string GetText863()
		{
			return StringTable.CachedStrings[863] ?? StringTable.DecodeAndCache(863, 9542, 8);
		}

		public static string GetText864()
		{
			return StringTable.CachedStrings[864] ?? StringTable.DecodeAndCache(864, 9550, 21);
		}

		public static string GetText865()
		{
			return StringTable.CachedStrings[865] ?? StringTable.DecodeAndCache(865, 9571, 15);
		}

		public static string GetText866()
		{
			return StringTable.CachedStrings[866] ?? StringTable.DecodeAndCache(866, 9586, 12);
		}

		public static string GetText867()
		{
			return StringTable.CachedStrings[867] ?? StringTable.DecodeAndCache(867, 9598, 12);
		}

		public static string GetText868()
		{
			return StringTable.CachedStrings[868] ?? StringTable.DecodeAndCache(868, 9610, 16);
		}

		public static string GetText869()
		{
			return StringTable.CachedStrings[869] ?? StringTable.DecodeAndCache(869, 9626, 4);
		}

		public static string GetText870()
		{
			// 9630 + 15 = 9645, the second argument of GetText871.
			return StringTable.CachedStrings[870] ?? StringTable.DecodeAndCache(870, 9630, 15);
		}

		public static string GetText871()
		{
			return StringTable.CachedStrings[871] ?? StringTable.DecodeAndCache(871, 9645, 14);
		}

		public static string GetText872()
		{
			return StringTable.CachedStrings[872] ?? StringTable.DecodeAndCache(872, 9659, 2);
		}

		public static string GetText873()
		{
			return StringTable.CachedStrings[873] ?? StringTable.DecodeAndCache(873, 9661, 7);
		}

		public static string GetText874()
		{
			return StringTable.CachedStrings[874] ?? StringTable.DecodeAndCache(874, 9668, 6);
		}

		public static string GetText875()
		{
			return StringTable.CachedStrings[875] ?? StringTable.DecodeAndCache(875, 9674, 6);
		}

		public static string GetText876()
		{
			return StringTable.CachedStrings[876] ?? StringTable.DecodeAndCache(876, 9680, 3);
		}

		public static string GetText877()
		{
			return StringTable.CachedStrings[877] ?? StringTable.DecodeAndCache(877, 9683, 8);
		}

		public static string GetText878()
		{
			return StringTable.CachedStrings[878] ?? StringTable.DecodeAndCache(878, 9691, 8);
		}

		public static string GetText879()
		{
			return StringTable.CachedStrings[879] ?? StringTable.DecodeAndCache(879, 9699, 7);
		}

		public static string GetText880()
		{
			return StringTable.CachedStrings[880] ?? StringTable.DecodeAndCache(880, 9706, 4);
		}

		public static string GetText881()
		{
			return StringTable.CachedStrings[881] ?? StringTable.DecodeAndCache(881, 9710, 7);
		}

		public static string GetText882()
		{
			return StringTable.CachedStrings[882] ?? StringTable.DecodeAndCache(882, 9717, 6);
		}

		public static string GetText883()
		{
			return StringTable.CachedStrings[883] ?? StringTable.DecodeAndCache(883, 9723, 3);
		}

		public static string GetText884()
		{
			return StringTable.CachedStrings[884] ?? StringTable.DecodeAndCache(884, 9726, 5);
		}

		public static string GetText885()
		{
			return StringTable.CachedStrings[885] ?? StringTable.DecodeAndCache(885, 9731, 3);
		}

		/// <summary>
		/// 886, 887 and 888 each pass 10, so their second arguments are 9734, 9744 and 9754, and
		/// GetText889 starts at 9764.
		/// </summary>
		public static string GetText886()
		{
			return StringTable.CachedStrings[886] ?? StringTable.DecodeAndCache(886, 9734, 10);
		}

		public static string GetText887()
		{
			return StringTable.CachedStrings[887] ?? StringTable.DecodeAndCache(887, 9744, 10);
		}

		public static string GetText888()
		{
			return StringTable.CachedStrings[888] ?? StringTable.DecodeAndCache(888, 9754, 10);
		}

		public static string GetText889()
		{
			// From 889 to 894 the third arguments alternate 2 and 10, so each pair of accessors
			// advances the second argument by 12: 9764, 9776, 9788, reaching 9800 at GetText895.
			return StringTable.CachedStrings[889] ?? StringTable.DecodeAndCache(889, 9764, 2);
		}

		public static string GetText890()
		{
			return StringTable.CachedStrings[890] ?? StringTable.DecodeAndCache(890, 9766, 10);
		}

		public static string GetText891()
		{
			return StringTable.CachedStrings[891] ?? StringTable.DecodeAndCache(891, 9776, 2);
		}

		public static string GetText892()
		{
			return StringTable.CachedStrings[892] ?? StringTable.DecodeAndCache(892, 9778, 10);
		}

		public static string GetText893()
		{
			return StringTable.CachedStrings[893] ?? StringTable.DecodeAndCache(893, 9788, 2);
		}

		public static string GetText894()
		{
			return StringTable.CachedStrings[894] ?? StringTable.DecodeAndCache(894, 9790, 10);
		}

		public static string GetText895()
		{
			return StringTable.CachedStrings[895] ?? StringTable.DecodeAndCache(895, 9800, 7);
		}

		public static string GetText896()
		{
			return StringTable.CachedStrings[896] ?? StringTable.DecodeAndCache(896, 9807, 3);
		}

		public static string GetText897()
		{
			return StringTable.CachedStrings[897] ?? StringTable.DecodeAndCache(897, 9810, 5);
		}

		public static string GetText898()
		{
			return StringTable.CachedStrings[898] ?? StringTable.DecodeAndCache(898, 9815, 4);
		}

		/// <summary>
		/// From 899 to 936 the third arguments alternate 2 and 4, so every two accessors advance
		/// the second argument by 6, starting from 9819 here.
		/// </summary>
		public static string GetText899()
		{
			return StringTable.CachedStrings[899] ?? StringTable.DecodeAndCache(899, 9819, 2);
		}

		public static string GetText900()
		{
			return StringTable.CachedStrings[900] ?? StringTable.DecodeAndCache(900, 9821, 4);
		}

		public static string GetText901()
		{
			return StringTable.CachedStrings[901] ?? StringTable.DecodeAndCache(901, 9825, 2);
		}

		public static string GetText902()
		{
			return StringTable.CachedStrings[902] ?? StringTable.DecodeAndCache(902, 9827, 4);
		}

		public static string GetText903()
		{
			return StringTable.CachedStrings[903] ?? StringTable.DecodeAndCache(903, 9831, 2);
		}

		public static string GetText904()
		{
			return StringTable.CachedStrings[904] ?? StringTable.DecodeAndCache(904, 9833, 4);
		}

		public static string GetText905()
		{
			return StringTable.CachedStrings[905] ?? StringTable.DecodeAndCache(905, 9837, 2);
		}

		public static string GetText906()
		{
			return StringTable.CachedStrings[906] ?? StringTable.DecodeAndCache(906, 9839, 4);
		}

		public static string GetText907()
		{
			return StringTable.CachedStrings[907] ?? StringTable.DecodeAndCache(907, 9843, 2);
		}

		public static string GetText908()
		{
			return StringTable.CachedStrings[908] ?? StringTable.DecodeAndCache(908, 9845, 4);
		}

		public static string GetText909()
		{
			return StringTable.CachedStrings[909] ?? StringTable.DecodeAndCache(909, 9849, 2);
		}

		public static string GetText910()
		{
			return StringTable.CachedStrings[910] ?? StringTable.DecodeAndCache(910, 9851, 4);
		}

		public static string GetText911()
		{
			// Inside that alternating run, 911 is six pairs after 899, and 9819 + 6 × 6 = 9855
			// matches the second argument passed here.
			return StringTable.CachedStrings[911] ?? StringTable.DecodeAndCache(911, 9855, 2);
		}

		public static string GetText912()
		{
			return StringTable.CachedStrings[912] ?? StringTable.DecodeAndCache(912, 9857, 4);
		}

		public static string GetText913()
		{
			return StringTable.CachedStrings[913] ?? StringTable.DecodeAndCache(913, 9861, 2);
		}

		public static string GetText914()
		{
			return StringTable.CachedStrings[914] ?? StringTable.DecodeAndCache(914, 9863, 4);
		}

		public static string GetText915()
		{
			return StringTable.CachedStrings[915] ?? StringTable.DecodeAndCache(915, 9867, 2);
		}

		public static string GetText916()
		{
			return StringTable.CachedStrings[916] ?? StringTable.DecodeAndCache(916, 9869, 4);
		}

		public static string GetText917()
		{
			return StringTable.CachedStrings[917] ?? StringTable.DecodeAndCache(917, 9873, 2);
		}

		public static string GetText918()
		{
			return StringTable.CachedStrings[918] ?? StringTable.DecodeAndCache(918, 9875, 4);
		}

		public static string GetText919()
		{
			return StringTable.CachedStrings[919] ?? StringTable.DecodeAndCache(919, 9879, 2);
		}

		public static string GetText920()
		{
			return StringTable.CachedStrings[920] ?? StringTable.DecodeAndCache(920, 9881, 4);
		}

		public static string GetText921()
		{
			return StringTable.CachedStrings[921] ?? StringTable.DecodeAndCache(921, 9885, 2);
		}

		public static string GetText922()
		{
			return StringTable.CachedStrings[922] ?? StringTable.DecodeAndCache(922, 9887, 4);
		}

		public static string GetText923()
		{
			return StringTable.CachedStrings[923] ?? StringTable.DecodeAndCache(923, 9891, 2);
		}

		public static string GetText924()
		{
			return StringTable.CachedStrings[924] ?? StringTable.DecodeAndCache(924, 9893, 4);
		}

		public static string GetText925()
		{
			return StringTable.CachedStrings[925] ?? StringTable.DecodeAndCache(925, 9897, 2);
		}

		public static string GetText926()
		{
			return StringTable.CachedStrings[926] ?? StringTable.DecodeAndCache(926, 9899, 4);
		}

		public static string GetText927()
		{
			return StringTable.CachedStrings[927] ?? StringTable.DecodeAndCache(927, 9903, 2);
		}

		public static string GetText928()
		{
			return StringTable.CachedStrings[928] ?? StringTable.DecodeAndCache(928, 9905, 4);
		}

		public static string GetText929()
		{
			return StringTable.CachedStrings[929] ?? StringTable.DecodeAndCache(929, 9909, 2);
		}

		public static string GetText930()
		{
			return StringTable.CachedStrings[930] ?? StringTable.DecodeAndCache(930, 9911, 4);
		}

		public static string GetText931()
		{
			return StringTable.CachedStrings[931] ?? StringTable.DecodeAndCache(931, 9915, 2);
		}

		public static string GetText932()
		{
			return StringTable.CachedStrings[932] ?? StringTable.DecodeAndCache(932, 9917, 4);
		}

		public static string GetText933()
		{
			return StringTable.CachedStrings[933] ?? StringTable.DecodeAndCache(933, 9921, 2);
		}

		public static string GetText934()
		{
			return StringTable.CachedStrings[934] ?? StringTable.DecodeAndCache(934, 9923, 4);
		}

		public static string GetText935()
		{
			return StringTable.CachedStrings[935] ?? StringTable.DecodeAndCache(935, 9927, 2);
		}

		public static string GetText936()
		{
			// Last accessor of the 2 and 4 run: 9929 + 4 = 9933, which equals 9819 + 19 × 6 for
			// the 19 pairs from 899 to 936.
			return StringTable.CachedStrings[936] ?? StringTable.DecodeAndCache(936, 9929, 4);
		}

		public static string GetText937()
		{
			// 9933 + 48 = 9981, the second argument of GetText938.
			return StringTable.CachedStrings[937] ?? StringTable.DecodeAndCache(937, 9933, 48);
		}

		public static string GetText938()
		{
			// 9981 + 130 = 10111, so GetText939 is the first accessor here whose second argument
			// has five digits.
			return StringTable.CachedStrings[938] ?? StringTable.DecodeAndCache(938, 9981, 130);
		}

		public static string GetText939()
		{
			return StringTable.CachedStrings[939] ?? StringTable.DecodeAndCache(939, 10111, 4);
		}

		public static string GetText940()
		{
			return StringTable.CachedStrings[940] ?? StringTable.DecodeAndCache(940, 10115, 16);
		}

		public static string GetText941()
		{
			return StringTable.CachedStrings[941] ?? StringTable.DecodeAndCache(941, 10131, 6);
		}

		public static string GetText942()
		{
			return StringTable.CachedStrings[942] ?? StringTable.DecodeAndCache(942, 10137, 4);
		}

		public static string GetText943()
		{
			return StringTable.CachedStrings[943] ?? StringTable.DecodeAndCache(943, 10141, 6);
		}

		public static string GetText944()
		{
			// 944 and 945 both pass 13, moving the second argument from 10147 to 10160 and on to
			// 10173.
			return StringTable.CachedStrings[944] ?? StringTable.DecodeAndCache(944, 10147, 13);
		}

		public static string GetText945()
		{
			return StringTable.CachedStrings[945] ?? StringTable.DecodeAndCache(945, 10160, 13);
		}

		public static string GetText946()
		{
			return StringTable.CachedStrings[946] ?? StringTable.DecodeAndCache(946, 10173, 10);
		}

		public static string GetText947()
		{
			return StringTable.CachedStrings[947] ?? StringTable.DecodeAndCache(947, 10183, 9);
		}

		public static string GetText948()
		{
			return StringTable.CachedStrings[948] ?? StringTable.DecodeAndCache(948, 10192, 8);
		}

		public static string GetText949()
		{
			return StringTable.CachedStrings[949] ?? StringTable.DecodeAndCache(949, 10200, 8);
		}

		public static string GetText950()
		{
			return StringTable.CachedStrings[950] ?? StringTable.DecodeAndCache(950, 10208, 4);
		}

		public static string GetText951()
		{
			return StringTable.CachedStrings[951] ?? StringTable.DecodeAndCache(951, 10212, 9);
		}

		public static string GetText952()
		{
			return StringTable.CachedStrings[952] ?? StringTable.DecodeAndCache(952, 10221, 10);
		}

		public static string GetText953()
		{
			return StringTable.CachedStrings[953] ?? StringTable.DecodeAndCache(953, 10231, 10);
		}

		public static string GetText954()
		{
			// 954, 955 and 956 each pass 5, giving 10241, 10246 and 10251, and GetText957
			// continues at 10256.
			return StringTable.CachedStrings[954] ?? StringTable.DecodeAndCache(954, 10241, 5);
		}

		public static string GetText955()
		{
			return StringTable.CachedStrings[955] ?? StringTable.DecodeAndCache(955, 10246, 5);
		}

		public static string GetText956()
		{
			return StringTable.CachedStrings[956] ?? StringTable.DecodeAndCache(956, 10251, 5);
		}

		public static string GetText957()
		{
			// 10256 + 24 = 10280 for GetText958.
			return StringTable.CachedStrings[957] ?? StringTable.DecodeAndCache(957, 10256, 24);
		}

		public static string GetText958()
		{
			return StringTable.CachedStrings[958] ?? StringTable.DecodeAndCache(958, 10280, 11);
		}

		public static string GetText959()
		{
			return StringTable.CachedStrings[959] ?? StringTable.DecodeAndCache(959, 10291, 15);
		}

		public static string GetText960()
		{
			return StringTable.CachedStrings[960] ?? StringTable.DecodeAndCache(960, 10306, 21);
		}

		public static string GetText961()
		{
			return StringTable.CachedStrings[961] ?? StringTable.DecodeAndCache(961, 10327, 18);
		}

		public static string GetText962()
		{
			return StringTable.CachedStrings[962] ?? StringTable.DecodeAndCache(962, 10345, 17);
		}

		public static string GetText963()
		{
			return StringTable.CachedStrings[963] ?? StringTable.DecodeAndCache(963, 10362, 16);
		}

		public static string GetText964()
		{
			return StringTable.CachedStrings[964] ?? StringTable.DecodeAndCache(964, 10378, 9);
		}

		public static string GetText965()
		{
			return StringTable.CachedStrings[965] ?? StringTable.DecodeAndCache(965, 10387, 7);
		}

		public static string GetText966()
		{
			// 10394 + 85 = 10479, the second argument of GetText967.
			return StringTable.CachedStrings[966] ?? StringTable.DecodeAndCache(966, 10394, 85);
		}

		public static string GetText967()
		{
			return StringTable.CachedStrings[967] ?? StringTable.DecodeAndCache(967, 10479, 44);
		}

		public static string GetText968()
		{
			// 10523 + 50 = 10573 for GetText969.
			return StringTable.CachedStrings[968] ?? StringTable.DecodeAndCache(968, 10523, 50);
		}

		public static string GetText969()
		{
			return StringTable.CachedStrings[969] ?? StringTable.DecodeAndCache(969, 10573, 27);
		}

		public static string GetText970()
		{
			return StringTable.CachedStrings[970] ?? StringTable.DecodeAndCache(970, 10600, 26);
		}

		public static string GetText971()
		{
			return StringTable.CachedStrings[971] ?? StringTable.DecodeAndCache(971, 10626, 25);
		}

		public static string GetText972()
		{
			return StringTable.CachedStrings[972] ?? StringTable.DecodeAndCache(972, 10651, 25);
		}

		public static string GetText973()
		{
			return StringTable.CachedStrings[973] ?? StringTable.DecodeAndCache(973, 10676, 21);
		}

		public static string GetText974()
		{
			return StringTable.CachedStrings[974] ?? StringTable.DecodeAndCache(974, 10697, 32);
		}

		public static string GetText975()
		{
			return StringTable.CachedStrings[975] ?? StringTable.DecodeAndCache(975, 10729, 38);
		}

		public static string GetText976()
		{
			return StringTable.CachedStrings[976] ?? StringTable.DecodeAndCache(976, 10767, 35);
		}

		public static string GetText977()
		{
			return StringTable.CachedStrings[977] ?? StringTable.DecodeAndCache(977, 10802, 34);
		}

		public static string GetText978()
		{
			return StringTable.CachedStrings[978] ?? StringTable.DecodeAndCache(978, 10836, 33);
		}

		public static string GetText979()
		{
			return StringTable.CachedStrings[979] ?? StringTable.DecodeAndCache(979, 10869, 26);
		}

		public static string GetText980()
		{
			// 980 and 982 both pass 59 with a 26 between them: 10895 + 59 = 10954, 10954 + 26 =
			// 10980, and 10980 + 59 = 11039 for GetText983.
			return StringTable.CachedStrings[980] ?? StringTable.DecodeAndCache(980, 10895, 59);
		}

		public static string GetText981()
		{
			return StringTable.CachedStrings[981] ?? StringTable.DecodeAndCache(981, 10954, 26);
		}

		public static string GetText982()
		{
			return StringTable.CachedStrings[982] ?? StringTable.DecodeAndCache(982, 10980, 59);
		}

		public static string GetText983()
		{
			// 11039 + 64 = 11103, the second argument of GetText984.
			return StringTable.CachedStrings[983] ?? StringTable.DecodeAndCache(983, 11039, 64);
		}

		public static string GetText984()
		{
			return StringTable.CachedStrings[984] ?? StringTable.DecodeAndCache(984, 11103, 46);
		}

		public static string GetText985()
		{
			return StringTable.CachedStrings[985] ?? StringTable.DecodeAndCache(985, 11149, 14);
		}

		public static string GetText986()
		{
			return StringTable.CachedStrings[986] ?? StringTable.DecodeAndCache(986, 11163, 20);
		}

		public static string GetText987()
		{
			return StringTable.CachedStrings[987] ?? StringTable.DecodeAndCache(987, 11183, 10);
		}

		public static string GetText988()
		{
			return StringTable.CachedStrings[988] ?? StringTable.DecodeAndCache(988, 11193, 6);
		}

		public static string GetText989()
		{
			// 11199 + 54 = 11253 for GetText990.
			return StringTable.CachedStrings[989] ?? StringTable.DecodeAndCache(989, 11199, 54);
		}

		public static string GetText990()
		{
			return StringTable.CachedStrings[990] ?? StringTable.DecodeAndCache(990, 11253, 20);
		}

		public static string GetText991()
		{
			return StringTable.CachedStrings[991] ?? StringTable.DecodeAndCache(991, 11273, 11);
		}

		public static string GetText992()
		{
			return StringTable.CachedStrings[992] ?? StringTable.DecodeAndCache(992, 11284, 4);
		}

		public static string GetText993()
		{
			return StringTable.CachedStrings[993] ?? StringTable.DecodeAndCache(993, 11288, 35);
		}

		public static string GetText994()
		{
			// 11323 + 66 = 11389, the second argument of GetText995.
			return StringTable.CachedStrings[994] ?? StringTable.DecodeAndCache(994, 11323, 66);
		}

		public static string GetText995()
		{
			return StringTable.CachedStrings[995] ?? StringTable.DecodeAndCache(995, 11389, 7);
		}

		public static string GetText996()
		{
			return StringTable.CachedStrings[996] ?? StringTable.DecodeAndCache(996, 11396, 63);
		}

		public static string GetText997()
		{
			return StringTable.CachedStrings[997] ?? StringTable.DecodeAndCache(997, 11459, 49);
		}

		public static string GetText998()
		{
			return StringTable.CachedStrings[998] ?? StringTable.DecodeAndCache(998, 11508, 19);
		}

		public static string GetText999()
		{
			return StringTable.CachedStrings[999] ?? StringTable.DecodeAndCache(999, 11527, 45);
		}

		public static string GetText1000()
		{
			return StringTable.CachedStrings[1000] ?? StringTable.DecodeAndCache(1000, 11572, 8);
		}

		public static string GetText1001()
		{
			// 11580 + 68 = 11648 for GetText1002.
			return StringTable.CachedStrings[1001] ?? StringTable.DecodeAndCache(1001, 11580, 68);
		}

		public static string GetText1002()
		{
			return StringTable.CachedStrings[1002] ?? StringTable.DecodeAndCache(1002, 11648, 8);
		}

		public static string GetText1003()
		{
			return StringTable.CachedStrings[1003] ?? StringTable.DecodeAndCache(1003, 11656, 42);
		}

		public static string GetText1004()
		{
			return StringTable.CachedStrings[1004] ?? StringTable.DecodeAndCache(1004, 11698, 5);
		}

		public static string GetText1005()
		{
			return StringTable.CachedStrings[1005] ?? StringTable.DecodeAndCache(1005, 11703, 11);
		}

		public static string GetText1006()
		{
			return StringTable.CachedStrings[1006] ?? StringTable.DecodeAndCache(1006, 11714, 3);
		}

		public static string GetText1007()
		{
			// 1006 and 1007 both pass 3, so the second argument goes 11714, 11717 and then 11720
			// for GetText1008.
			return StringTable.CachedStrings[1007] ?? StringTable.DecodeAndCache(1007, 11717, 3);
		}

		public static string GetText1008()
		{
			return StringTable.CachedStrings[1008] ?? StringTable.DecodeAndCache(1008, 11720, 4);
		}

		public static string GetText1009()
		{
			return StringTable.CachedStrings[1009] ?? StringTable.DecodeAndCache(1009, 11724, 5);
		}

		public static string GetText1010()
		{
			return StringTable.CachedStrings[1010] ?? StringTable.DecodeAndCache(1010, 11729, 7);
		}

		public static string GetText1011()
		{
			return StringTable.CachedStrings[1011] ?? StringTable.DecodeAndCache(1011, 11736, 9);
		}

		public static string GetText1012()
		{
			return StringTable.CachedStrings[1012] ?? StringTable.DecodeAndCache(1012, 11745, 28);
		}

		public static string GetText1013()
		{
			return StringTable.CachedStrings[1013] ?? StringTable.DecodeAndCache(1013, 11773, 8);
		}

		public static string GetText1014()
		{
			// 11781 + 63 = 11844, the second argument of GetText1015.
			return StringTable.CachedStrings[1014] ?? StringTable.DecodeAndCache(1014, 11781, 63);
		}

		public static string GetText1015()
		{
			return StringTable.CachedStrings[1015] ?? StringTable.DecodeAndCache(1015, 11844, 39);
		}

		public static string GetText1016()
		{
			return StringTable.CachedStrings[1016] ?? StringTable.DecodeAndCache(1016, 11883, 23);
		}

		public static string GetText1017()
		{
			// 1017 and 1018 pass 88 and 108, moving the second argument from 11906 to 11994 and
			// then 12102.
			return StringTable.CachedStrings[1017] ?? StringTable.DecodeAndCache(1017, 11906, 88);
		}

		public static string GetText1018()
		{
			return StringTable.CachedStrings[1018] ?? StringTable.DecodeAndCache(1018, 11994, 108);
		}

		public static string GetText1019()
		{
			return StringTable.CachedStrings[1019] ?? StringTable.DecodeAndCache(1019, 12102, 40);
		}

		public static string GetText1020()
		{
			return StringTable.CachedStrings[1020] ?? StringTable.DecodeAndCache(1020, 12142, 4);
		}

		public static string GetText1021()
		{
			return StringTable.CachedStrings[1021] ?? StringTable.DecodeAndCache(1021, 12146, 2);
		}

		public static string GetText1022()
		{
			return StringTable.CachedStrings[1022] ?? StringTable.DecodeAndCache(1022, 12148, 34);
		}

		public static string GetText1023()
		{
			return StringTable.CachedStrings[1023] ?? StringTable.DecodeAndCache(1023, 12182, 20);
		}

		public static string GetText1024()
		{
			// 144 is the second largest third argument here, after the 207 of GetText847: 12202 +
			// 144 = 12346 for GetText1025.
			return StringTable.CachedStrings[1024] ?? StringTable.DecodeAndCache(1024, 12202, 144);
		}

		public static string GetText1025()
		{
			// From 1025 to 1042 the third arguments are 3 or 5 with no fixed alternation, for
			// example 1031 and 1032 both pass 3, so each start has to be summed one entry at a
			// time.
			return StringTable.CachedStrings[1025] ?? StringTable.DecodeAndCache(1025, 12346, 3);
		}

		public static string GetText1026()
		{
			return StringTable.CachedStrings[1026] ?? StringTable.DecodeAndCache(1026, 12349, 5);
		}

		public static string GetText1027()
		{
			return StringTable.CachedStrings[1027] ?? StringTable.DecodeAndCache(1027, 12354, 3);
		}

		public static string GetText1028()
		{
			return StringTable.CachedStrings[1028] ?? StringTable.DecodeAndCache(1028, 12357, 5);
		}

		public static string GetText1029()
		{
			return StringTable.CachedStrings[1029] ?? StringTable.DecodeAndCache(1029, 12362, 3);
		}

		public static string GetText1030()
		{
			return StringTable.CachedStrings[1030] ?? StringTable.DecodeAndCache(1030, 12365, 5);
		}

		public static string GetText1031()
		{
			return StringTable.CachedStrings[1031] ?? StringTable.DecodeAndCache(1031, 12370, 3);
		}

		public static string GetText1032()
		{
			return StringTable.CachedStrings[1032] ?? StringTable.DecodeAndCache(1032, 12373, 3);
		}

		public static string GetText1033()
		{
			return StringTable.CachedStrings[1033] ?? StringTable.DecodeAndCache(1033, 12376, 5);
		}

		public static string GetText1034()
		{
			return StringTable.CachedStrings[1034] ?? StringTable.DecodeAndCache(1034, 12381, 3);
		}

		public static string GetText1035()
		{
			return StringTable.CachedStrings[1035] ?? StringTable.DecodeAndCache(1035, 12384, 3);
		}

		public static string GetText1036()
		{
			return StringTable.CachedStrings[1036] ?? StringTable.DecodeAndCache(1036, 12387, 5);
		}

		public static string GetText1037()
		{
			return StringTable.CachedStrings[1037] ?? StringTable.DecodeAndCache(1037, 12392, 3);
		}

		public static string GetText1038()
		{
			return StringTable.CachedStrings[1038] ?? StringTable.DecodeAndCache(1038, 12395, 3);
		}

		public static string GetText1039()
		{
			return StringTable.CachedStrings[1039] ?? StringTable.DecodeAndCache(1039, 12398, 5);
		}

		public static string GetText1040()
		{
			return StringTable.CachedStrings[1040] ?? StringTable.DecodeAndCache(1040, 12403, 3);
		}

		public static string GetText1041()
		{
			return StringTable.CachedStrings[1041] ?? StringTable.DecodeAndCache(1041, 12406, 5);
		}

		public static string GetText1042()
		{
			return StringTable.CachedStrings[1042] ?? StringTable.DecodeAndCache(1042, 12411, 3);
		}

		public static string GetText1043()
		{
			// From 1043 to 1065 the third arguments alternate 2 and 3, so every two accessors add
			// 5 to the second argument, beginning at 12414.
			return StringTable.CachedStrings[1043] ?? StringTable.DecodeAndCache(1043, 12414, 2);
		}

		public static string GetText1044()
		{
			return StringTable.CachedStrings[1044] ?? StringTable.DecodeAndCache(1044, 12416, 3);
		}

		public static string GetText1045()
		{
			return StringTable.CachedStrings[1045] ?? StringTable.DecodeAndCache(1045, 12419, 2);
		}

		public static string GetText1046()
		{
			return StringTable.CachedStrings[1046] ?? StringTable.DecodeAndCache(1046, 12421, 3);
		}

		public static string GetText1047()
		{
			return StringTable.CachedStrings[1047] ?? StringTable.DecodeAndCache(1047, 12424, 2);
		}

		public static string GetText1048()
		{
			return StringTable.CachedStrings[1048] ?? StringTable.DecodeAndCache(1048, 12426, 3);
		}

		public static string GetText1049()
		{
			return StringTable.CachedStrings[1049] ?? StringTable.DecodeAndCache(1049, 12429, 2);
		}

		public static string GetText1050()
		{
			return StringTable.CachedStrings[1050] ?? StringTable.DecodeAndCache(1050, 12431, 3);
		}

		public static string GetText1051()
		{
			return StringTable.CachedStrings[1051] ?? StringTable.DecodeAndCache(1051, 12434, 2);
		}

		public static string GetText1052()
		{
			return StringTable.CachedStrings[1052] ?? StringTable.DecodeAndCache(1052, 12436, 3);
		}

		public static string GetText1053()
		{
			// 1053 is five pairs after 1043, and 12414 + 5 × 5 = 12439 matches the second argument
			// here.
			return StringTable.CachedStrings[1053] ?? StringTable.DecodeAndCache(1053, 12439, 2);
		}

		public static string GetText1054()
		{
			return StringTable.CachedStrings[1054] ?? StringTable.DecodeAndCache(1054, 12441, 3);
		}

		public static string GetText1055()
		{
			return StringTable.CachedStrings[1055] ?? StringTable.DecodeAndCache(1055, 12444, 2);
		}

		public static string GetText1056()
		{
			return StringTable.CachedStrings[1056] ?? StringTable.DecodeAndCache(1056, 12446, 3);
		}

		public static string GetText1057()
		{
			return StringTable.CachedStrings[1057] ?? StringTable.DecodeAndCache(1057, 12449, 2);
		}

		public static string GetText1058()
		{
			return StringTable.CachedStrings[1058] ?? StringTable.DecodeAndCache(1058, 12451, 3);
		}

		public static string GetText1059()
		{
			return StringTable.CachedStrings[1059] ?? StringTable.DecodeAndCache(1059, 12454, 2);
		}

		public static string GetText1060()
		{
			return StringTable.CachedStrings[1060] ?? StringTable.DecodeAndCache(1060, 12456, 3);
		}

		public static string GetText1061()
		{
			return StringTable.CachedStrings[1061] ?? StringTable.DecodeAndCache(1061, 12459, 2);
		}

		public static string GetText1062()
		{
			return StringTable.CachedStrings[1062] ?? StringTable.DecodeAndCache(1062, 12461, 3);
		}

		public static string GetText1063()
		{
			return StringTable.CachedStrings[1063] ?? StringTable.DecodeAndCache(1063, 12464, 2);
		}

		public static string GetText1064()
		{
			return StringTable.CachedStrings[1064] ?? StringTable.DecodeAndCache(1064, 12466, 3);
		}

		public static string GetText1065()
		{
			// Last accessor of the 2 and 3 run: 12414 + 11 × 5 = 12469, and 12469 + 2 = 12471 for
			// GetText1066.
			return StringTable.CachedStrings[1065] ?? StringTable.DecodeAndCache(1065, 12469, 2);
		}

		public static string GetText1066()
		{
			// 1066 and 1067 both pass 2, moving the second argument from 12471 to 12473 and then
			// 12475.
			return StringTable.CachedStrings[1066] ?? StringTable.DecodeAndCache(1066, 12471, 2);
		}

		public static string GetText1067()
		{
			return StringTable.CachedStrings[1067] ?? StringTable.DecodeAndCache(1067, 12473, 2);
		}

		public static string GetText1068()
		{
			// 12475 + 25 = 12500 for GetText1069.
			return StringTable.CachedStrings[1068] ?? StringTable.DecodeAndCache(1068, 12475, 25);
		}

		public static string GetText1069()
		{
			return StringTable.CachedStrings[1069] ?? StringTable.DecodeAndCache(1069, 12500, 2);
		}

		public static string GetText1070()
		{
			return StringTable.CachedStrings[1070] ?? StringTable.DecodeAndCache(1070, 12502, 2);
		}

		public static string GetText1071()
		{
			return StringTable.CachedStrings[1071] ?? StringTable.DecodeAndCache(1071, 12504, 27);
		}

		public static string GetText1072()
		{
			// Third argument 1 again: 12531 + 1 = 12532, the second argument of GetText1073.
			return StringTable.CachedStrings[1072] ?? StringTable.DecodeAndCache(1072, 12531, 1);
		}

		public static string GetText1073()
		{
			return StringTable.CachedStrings[1073] ?? StringTable.DecodeAndCache(1073, 12532, 11);
		}

		public static string GetText1074()
		{
			return StringTable.CachedStrings[1074] ?? StringTable.DecodeAndCache(1074, 12543, 2);
		}

		public static string GetText1075()
		{
			// 12545 + 1 = 12546, so GetText1076 starts one step later.
			return StringTable.CachedStrings[1075] ?? StringTable.DecodeAndCache(1075, 12545, 1);
		}

		public static string GetText1076()
		{
			return StringTable.CachedStrings[1076] ?? StringTable.DecodeAndCache(1076, 12546, 3);
		}

		public static string GetText1077()
		{
			// 12549 + 82 = 12631, the second argument of GetText1078.
			return StringTable.CachedStrings[1077] ?? StringTable.DecodeAndCache(1077, 12549, 82);
		}

		public static string GetText1078()
		{
			return StringTable.CachedStrings[1078] ?? StringTable.DecodeAndCache(1078, 12631, 2);
		}

		public static string GetText1079()
		{
			return StringTable.CachedStrings[1079] ?? StringTable.DecodeAndCache(1079, 12633, 2);
		}

		public static string GetText1080()
		{
			return StringTable.CachedStrings[1080] ?? StringTable.DecodeAndCache(1080, 12635, 14);
		}

		public static string GetText1081()
		{
			return StringTable.CachedStrings[1081] ?? StringTable.DecodeAndCache(1081, 12649, 13);
		}

		public static string GetText1082()
		{
			return StringTable.CachedStrings[1082] ?? StringTable.DecodeAndCache(1082, 12662, 18);
		}

		public static string GetText1083()
		{
			return StringTable.CachedStrings[1083] ?? StringTable.DecodeAndCache(1083, 12680, 21);
		}

		public static string GetText1084()
		{
			return StringTable.CachedStrings[1084] ?? StringTable.DecodeAndCache(1084, 12701, 17);
		}

		public static string GetText1085()
		{
			return StringTable.CachedStrings[1085] ?? StringTable.DecodeAndCache(1085, 12718, 2);
		}

		public static string GetText1086()
		{
			return StringTable.CachedStrings[1086] ?? StringTable.DecodeAndCache(1086, 12720, 7);
		}

		public static string GetText1087()
		{
			return StringTable.CachedStrings[1087] ?? StringTable.DecodeAndCache(1087, 12727, 5);
		}

		public static string GetText1088()
		{
			return StringTable.CachedStrings[1088] ?? StringTable.DecodeAndCache(1088, 12732, 5);
		}

		public static string GetText1089()
		{
			return StringTable.CachedStrings[1089] ?? StringTable.DecodeAndCache(1089, 12737, 8);
		}

		public static string GetText1090()
		{
			return StringTable.CachedStrings[1090] ?? StringTable.DecodeAndCache(1090, 12745, 12);
		}

		public static string GetText1091()
		{
			return StringTable.CachedStrings[1091] ?? StringTable.DecodeAndCache(1091, 12757, 4);
		}

		public static string GetText1092()
		{
			return StringTable.CachedStrings[1092] ?? StringTable.DecodeAndCache(1092, 12761, 5);
		}

		public static string GetText1093()
		{
			return StringTable.CachedStrings[1093] ?? StringTable.DecodeAndCache(1093, 12766, 4);
		}

		public static string GetText1094()
		{
			return StringTable.CachedStrings[1094] ?? StringTable.DecodeAndCache(1094, 12770, 15);
		}

		public static string GetText1095()
		{
			return StringTable.CachedStrings[1095] ?? StringTable.DecodeAndCache(1095, 12785, 10);
		}

		public static string GetText1096()
		{
			return StringTable.CachedStrings[1096] ?? StringTable.DecodeAndCache(1096, 12795, 16);
		}

		public static string GetText1097()
		{
			return StringTable.CachedStrings[1097] ?? StringTable.DecodeAndCache(1097, 12811, 9);
		}

		public static string GetText1098()
		{
			return StringTable.CachedStrings[1098] ?? StringTable.DecodeAndCache(1098, 12820, 9);
		}

		public static string GetText1099()
		{
			// 12829 + 83 = 12912 for GetText1100.
			return StringTable.CachedStrings[1099] ?? StringTable.DecodeAndCache(1099, 12829, 83);
		}

		public static string GetText1100()
		{
			return StringTable.CachedStrings[1100] ?? StringTable.DecodeAndCache(1100, 12912, 18);
		}

		public static string GetText1101()
		{
			return StringTable.CachedStrings[1101] ?? StringTable.DecodeAndCache(1101, 12930, 43);
		}

		public static string GetText1102()
		{
			// 12973 + 1 = 12974, the second argument of GetText1104.
			return StringTable.CachedStrings[1102] ?? StringTable.DecodeAndCache(1102, 12973, 1);
		}

		public static string GetText1103()
		{
			return StringTable.CachedStrings[1103] ?? StringTable.DecodeAndCache(1103, 12974, 18);
		}

		public static string GetText1104()
		{
			return StringTable.CachedStrings[1104] ?? StringTable.DecodeAndCache(1104, 12992, 17);
		}

		public static string GetText1105()
		{
			// 13009 + 16 = 13025, and 13025 + 17 = 13042 for GetText1107.
			return StringTable.CachedStrings[1105] ?? StringTable.DecodeAndCache(1105, 13009, 16);
		}

		public static string GetText1106()
		{
			return StringTable.CachedStrings[1106] ?? StringTable.DecodeAndCache(1106, 13025, 17);
		}

		/// <summary>
		/// Highest id here: because slot 1107 is read before ?? decides anything, CachedStrings
		/// must have at least 1108 elements, or this read throws IndexOutOfRangeException.
		/// </summary>
		public static string GetText1107()
		{
			// 13042 + 12 = 13054, the highest value reached by any second plus third argument in
			// this range.
			return StringTable.CachedStrings[1107] ?? StringTable.DecodeAndCache(1107, 13042, 12);
		}
	}
}

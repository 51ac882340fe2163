/*
 * Serves text by index from one shared byte block, with a per-index cache in front of it. Each
 * getter first returns its CachedStrings slot when that slot is non-null, and only otherwise calls
 * DecodeAndCache with three values: its slot index, a start offset into EncodedBytes and a byte
 * length. No getter writes a slot itself. The static constructor sizes both arrays before any
 * getter can run. Byte ranges follow one another, each start being the previous start plus its
 * length, as in 5278 + 8 = 5286 for indexes 372 and 373, so changing one length means moving every
 * later start by the same amount.
 */
namespace App
{
	internal partial class StringTable
	{
		/// <summary>
		/// The block that the getters slice is not part of this repository, so it is a blank
		/// placeholder: zero bytes, as long as the last range needs, and one cache slot per index.
		/// Every getter then returns NUL characters of its length.
		/// </summary>
		static StringTable()
		{
			// The runtime runs this static constructor once, before the first getter touches
			// CachedStrings or EncodedBytes, so neither array is null inside a getter. 16582 is
			// where the highest range ends: GetValidationPattern starts at 16574 and takes 8
			// bytes. With a shorter array, that range and the ones just before it would reach past
			// the array's end.
			EncodedBytes = new byte[16582];
			// Slots are indexed by the first argument each getter passes, and 1775
			// (GetValidationPattern) is the highest, so 1776 is the smallest size that holds every
			// index. Every slot starts null, so the first call of every getter goes through
			// DecodeAndCache.
			CachedStrings = new string[1776];
		}

		/// <summary>
		/// Opens a run of getters for indexes 372 to 742 whose ranges lie back to back. The run
		/// starts at byte 5278 and ends at 8052, since GetText742 starts at 8045 and takes 7 bytes;
		/// every length in this run is 8 or 7.
		/// </summary>
		public static string GetText372()
		{
			// The ?? reads slot 372 and calls DecodeAndCache only while that slot is null, passing
			// index 372, start 5278 and length 8, which covers bytes 5278 through 5285. A slot
			// holding an empty string is non-null and is returned as it is.
			return CachedStrings[372] ?? DecodeAndCache(372, 5278, 8);
		}

		public static string GetText373()
		{
			// Starts at 5286, the first byte after GetText372's range (5278 + 8), and takes 7, so
			// it covers 5286 through 5292.
			return CachedStrings[373] ?? DecodeAndCache(373, 5286, 7);
		}

		public static string GetText374()
		{
			// 5293 = 5286 + 7. With 8 bytes this range covers 5293 through 5300, and GetText375
			// picks up at 5301.
			return CachedStrings[374] ?? DecodeAndCache(374, 5293, 8);
		}

		public static string GetText375()
		{
			// From index 372 the lengths go 8, 7, 8, 7, so each pair of getters adds 15 bytes:
			// 5278 + 15 = 5293 for index 374, and 5293 + 15 = 5308 for index 376.
			return CachedStrings[375] ?? DecodeAndCache(375, 5301, 7);
		}

		public static string GetText376()
		{
			return CachedStrings[376] ?? DecodeAndCache(376, 5308, 8);
		}

		public static string GetText377()
		{
			return CachedStrings[377] ?? DecodeAndCache(377, 5316, 7);
		}

		public static string GetText378()
		{
			return CachedStrings[378] ?? DecodeAndCache(378, 5323, 8);
		}

		public static string GetText379()
		{
			return CachedStrings[379] ?? DecodeAndCache(379, 5331, 7);
		}

		public static string GetText380()
		{
			// Eight getters past index 372, this start is 5278 + 4 × 15 = 5338, as the 8-and-7
			// pairs predict; the length is 8, ending at 5345.
			return CachedStrings[380] ?? DecodeAndCache(380, 5338, 8);
		}

		public static string GetText381()
		{
			return CachedStrings[381] ?? DecodeAndCache(381, 5346, 7);
		}

		public static string GetText382()
		{
			return CachedStrings[382] ?? DecodeAndCache(382, 5353, 8);
		}

		public static string GetText383()
		{
			return CachedStrings[383] ?? DecodeAndCache(383, 5361, 7);
		}

		public static string GetText384()
		{
			return CachedStrings[384] ?? DecodeAndCache(384, 5368, 8);
		}

		public static string GetText385()
		{
			// Index 385 is odd, so while the 8-and-7 order holds its length is 7: it starts at
			// 5376 and covers bytes 5376 through 5382.
			return CachedStrings[385] ?? DecodeAndCache(385, 5376, 7);
		}

		public static string GetText386()
		{
			return CachedStrings[386] ?? DecodeAndCache(386, 5383, 8);
		}

		public static string GetText387()
		{
			return CachedStrings[387] ?? DecodeAndCache(387, 5391, 7);
		}

		public static string GetText388()
		{
			return CachedStrings[388] ?? DecodeAndCache(388, 5398, 8);
		}

		public static string GetText389()
		{
			return CachedStrings[389] ?? DecodeAndCache(389, 5406, 7);
		}

		public static string GetText390()
		{
			// 5413 = 5278 + 9 × 15, nine full pairs after index 372. With length 8 the range ends
			// at 5420.
			return CachedStrings[390] ?? DecodeAndCache(390, 5413, 8);
		}

		public static string GetText391()
		{
			return CachedStrings[391] ?? DecodeAndCache(391, 5421, 7);
		}

		public static string GetText392()
		{
			return CachedStrings[392] ?? DecodeAndCache(392, 5428, 8);
		}

		public static string GetText393()
		{
			// GetText393 takes 7 bytes from 5436, and so does GetText394 after it. This is the
			// first place the 8-and-7 order breaks, so the pair rule from index 372 no longer
			// gives the starts past this point.
			return CachedStrings[393] ?? DecodeAndCache(393, 5436, 7);
		}

		public static string GetText394()
		{
			// 5443 = 5436 + 7, and this range is again 7 bytes long, ending at 5449. From here the
			// odd indexes take 8 bytes and the even ones take 7, the reverse of before.
			return CachedStrings[394] ?? DecodeAndCache(394, 5443, 7);
		}

		public static string GetText395()
		{
			// Starts at 5450 after two 7-byte ranges in a row (5436 + 7 + 7), and takes 8.
			return CachedStrings[395] ?? DecodeAndCache(395, 5450, 8);
		}

		public static string GetText396()
		{
			return CachedStrings[396] ?? DecodeAndCache(396, 5458, 7);
		}

		public static string GetText397()
		{
			return CachedStrings[397] ?? DecodeAndCache(397, 5465, 8);
		}

		public static string GetText398()
		{
			return CachedStrings[398] ?? DecodeAndCache(398, 5473, 7);
		}

		public static string GetText399()
		{
			return CachedStrings[399] ?? DecodeAndCache(399, 5480, 8);
		}

		public static string GetText400()
		{
			// Between index 372 and this one lie 28 ranges covering 5488 − 5278 = 210 bytes. Of
			// those ranges, 14 take 8 bytes and 14 take 7, and 14 × 15 = 210.
			return CachedStrings[400] ?? DecodeAndCache(400, 5488, 7);
		}

		public static string GetText401()
		{
			return CachedStrings[401] ?? DecodeAndCache(401, 5495, 8);
		}

		public static string GetText402()
		{
			return CachedStrings[402] ?? DecodeAndCache(402, 5503, 7);
		}

		public static string GetText403()
		{
			return CachedStrings[403] ?? DecodeAndCache(403, 5510, 8);
		}

		public static string GetText404()
		{
			return CachedStrings[404] ?? DecodeAndCache(404, 5518, 7);
		}

		public static string GetText405()
		{
			// Start 5525 and length 8 cover bytes 5525 through 5532, so GetText406 starts at 5533.
			return CachedStrings[405] ?? DecodeAndCache(405, 5525, 8);
		}

		public static string GetText406()
		{
			return CachedStrings[406] ?? DecodeAndCache(406, 5533, 7);
		}

		public static string GetText407()
		{
			return CachedStrings[407] ?? DecodeAndCache(407, 5540, 8);
		}

		public static string GetText408()
		{
			return CachedStrings[408] ?? DecodeAndCache(408, 5548, 7);
		}

		public static string GetText409()
		{
			return CachedStrings[409] ?? DecodeAndCache(409, 5555, 8);
		}

		public static string GetText410()
		{
			// Takes 7 bytes from 5563, ending at 5569. A changed length here shifts every later
			// start in the run unless each following offset moves by the same amount.
			return CachedStrings[410] ?? DecodeAndCache(410, 5563, 7);
		}

		public static string GetText411()
		{
			return CachedStrings[411] ?? DecodeAndCache(411, 5570, 8);
		}

		public static string GetText412()
		{
			return CachedStrings[412] ?? DecodeAndCache(412, 5578, 7);
		}

		public static string GetText413()
		{
			return CachedStrings[413] ?? DecodeAndCache(413, 5585, 8);
		}

		public static string GetText414()
		{
			// This is the second place with two 7-byte ranges in a row: this one from 5593, and
			// GetText415 from 5600.
			return CachedStrings[414] ?? DecodeAndCache(414, 5593, 7);
		}

		public static string GetText415()
		{
			// 5600 = 5593 + 7. This range ends at 5606, which puts the 8-byte range of GetText416
			// at 5607, so the even indexes take 8 again.
			return CachedStrings[415] ?? DecodeAndCache(415, 5600, 7);
		}

		public static string GetText416()
		{
			// Back to 8 bytes: 5607 through 5614.
			return CachedStrings[416] ?? DecodeAndCache(416, 5607, 8);
		}

		public static string GetText417()
		{
			return CachedStrings[417] ?? DecodeAndCache(417, 5615, 7);
		}

		public static string GetText418()
		{
			return CachedStrings[418] ?? DecodeAndCache(418, 5622, 8);
		}

		public static string GetText419()
		{
			return CachedStrings[419] ?? DecodeAndCache(419, 5630, 7);
		}

		public static string GetText420()
		{
			// Start 5637, 8 bytes long. 5637 − 5278 = 359 bytes of this run lie before it, spread
			// over 48 ranges: 23 of 8 bytes and 25 of 7.
			return CachedStrings[420] ?? DecodeAndCache(420, 5637, 8);
		}

		public static string GetText421()
		{
			return CachedStrings[421] ?? DecodeAndCache(421, 5645, 7);
		}

		public static string GetText422()
		{
			return CachedStrings[422] ?? DecodeAndCache(422, 5652, 8);
		}

		public static string GetText423()
		{
			return CachedStrings[423] ?? DecodeAndCache(423, 5660, 7);
		}

		public static string GetText424()
		{
			return CachedStrings[424] ?? DecodeAndCache(424, 5667, 8);
		}

		public static string GetText425()
		{
			// Index 425 is odd, so it takes 7 bytes from 5675, ending at 5681.
			return CachedStrings[425] ?? DecodeAndCache(425, 5675, 7);
		}

		public static string GetText426()
		{
			return CachedStrings[426] ?? DecodeAndCache(426, 5682, 8);
		}

		public static string GetText427()
		{
			return CachedStrings[427] ?? DecodeAndCache(427, 5690, 7);
		}

		public static string GetText428()
		{
			return CachedStrings[428] ?? DecodeAndCache(428, 5697, 8);
		}

		public static string GetText429()
		{
			return CachedStrings[429] ?? DecodeAndCache(429, 5705, 7);
		}

		public static string GetText430()
		{
			// Covers 5712 through 5719. Index 430 falls where the even indexes take 8, the order
			// set after GetText415.
			return CachedStrings[430] ?? DecodeAndCache(430, 5712, 8);
		}

		public static string GetText431()
		{
			return CachedStrings[431] ?? DecodeAndCache(431, 5720, 7);
		}

		public static string GetText432()
		{
			return CachedStrings[432] ?? DecodeAndCache(432, 5727, 8);
		}

		public static string GetText433()
		{
			return CachedStrings[433] ?? DecodeAndCache(433, 5735, 7);
		}

		public static string GetText434()
		{
			return CachedStrings[434] ?? DecodeAndCache(434, 5742, 8);
		}

		public static string GetText435()
		{
			return CachedStrings[435] ?? DecodeAndCache(435, 5750, 7);
		}

		public static string GetText436()
		{
			// Takes 8 bytes from 5757; GetText437 starts at 5765 = 5757 + 8.
			return CachedStrings[436] ?? DecodeAndCache(436, 5757, 8);
		}

		public static string GetText437()
		{
			// This is the third pair of 7-byte ranges: 5765 through 5771 here, and 5772 through
			// 5778 for GetText438.
			return CachedStrings[437] ?? DecodeAndCache(437, 5765, 7);
		}

		public static string GetText438()
		{
			// 5772 = 5765 + 7. After this second 7, the odd indexes take 8 again, starting with
			// GetText439 at 5779.
			return CachedStrings[438] ?? DecodeAndCache(438, 5772, 7);
		}

		public static string GetText439()
		{
			// Takes 8 bytes from 5779, ending at 5786.
			return CachedStrings[439] ?? DecodeAndCache(439, 5779, 8);
		}

		public static string GetText440()
		{
			return CachedStrings[440] ?? DecodeAndCache(440, 5787, 7);
		}

		public static string GetText441()
		{
			return CachedStrings[441] ?? DecodeAndCache(441, 5794, 8);
		}

		public static string GetText442()
		{
			return CachedStrings[442] ?? DecodeAndCache(442, 5802, 7);
		}

		public static string GetText443()
		{
			return CachedStrings[443] ?? DecodeAndCache(443, 5809, 8);
		}

		public static string GetText444()
		{
			return CachedStrings[444] ?? DecodeAndCache(444, 5817, 7);
		}

		public static string GetText445()
		{
			// Covers 5824 through 5831: 8 bytes for odd index 445, under the order set after
			// GetText438.
			return CachedStrings[445] ?? DecodeAndCache(445, 5824, 8);
		}

		public static string GetText446()
		{
			return CachedStrings[446] ?? DecodeAndCache(446, 5832, 7);
		}

		public static string GetText447()
		{
			return CachedStrings[447] ?? DecodeAndCache(447, 5839, 8);
		}

		public static string GetText448()
		{
			return CachedStrings[448] ?? DecodeAndCache(448, 5847, 7);
		}

		public static string GetText449()
		{
			return CachedStrings[449] ?? DecodeAndCache(449, 5854, 8);
		}

		public static string GetText450()
		{
			// Index 450 is even, so it takes 7 bytes: 5862 through 5868.
			return CachedStrings[450] ?? DecodeAndCache(450, 5862, 7);
		}

		public static string GetText451()
		{
			return CachedStrings[451] ?? DecodeAndCache(451, 5869, 8);
		}

		public static string GetText452()
		{
			return CachedStrings[452] ?? DecodeAndCache(452, 5877, 7);
		}

		public static string GetText453()
		{
			return CachedStrings[453] ?? DecodeAndCache(453, 5884, 8);
		}

		public static string GetText454()
		{
			return CachedStrings[454] ?? DecodeAndCache(454, 5892, 7);
		}

		public static string GetText455()
		{
			// 5899 follows from 5862 by adding the five lengths in between, 7 + 8 + 7 + 8 + 7 =
			// 37.
			return CachedStrings[455] ?? DecodeAndCache(455, 5899, 8);
		}

		public static string GetText456()
		{
			return CachedStrings[456] ?? DecodeAndCache(456, 5907, 7);
		}

		public static string GetText457()
		{
			return CachedStrings[457] ?? DecodeAndCache(457, 5914, 8);
		}

		public static string GetText458()
		{
			// This is the fourth pair of 7-byte ranges: 5922 here, and 5929 for GetText459.
			return CachedStrings[458] ?? DecodeAndCache(458, 5922, 7);
		}

		public static string GetText459()
		{
			// 5929 = 5922 + 7. The range ends at 5935, so GetText460 begins at 5936.
			return CachedStrings[459] ?? DecodeAndCache(459, 5929, 7);
		}

		public static string GetText460()
		{
			// Takes 8 bytes from 5936; the even indexes take 8 again until the next pair of 7s.
			return CachedStrings[460] ?? DecodeAndCache(460, 5936, 8);
		}

		public static string GetText461()
		{
			return CachedStrings[461] ?? DecodeAndCache(461, 5944, 7);
		}

		public static string GetText462()
		{
			return CachedStrings[462] ?? DecodeAndCache(462, 5951, 8);
		}

		public static string GetText463()
		{
			return CachedStrings[463] ?? DecodeAndCache(463, 5959, 7);
		}

		public static string GetText464()
		{
			return CachedStrings[464] ?? DecodeAndCache(464, 5966, 8);
		}

		public static string GetText465()
		{
			// Takes 7 bytes, 5974 through 5980.
			return CachedStrings[465] ?? DecodeAndCache(465, 5974, 7);
		}

		public static string GetText466()
		{
			return CachedStrings[466] ?? DecodeAndCache(466, 5981, 8);
		}

		public static string GetText467()
		{
			return CachedStrings[467] ?? DecodeAndCache(467, 5989, 7);
		}

		public static string GetText468()
		{
			return CachedStrings[468] ?? DecodeAndCache(468, 5996, 8);
		}

		public static string GetText469()
		{
			return CachedStrings[469] ?? DecodeAndCache(469, 6004, 7);
		}

		public static string GetText470()
		{
			// Covers 6011 through 6018. Over the ten ranges from index 460, the start has moved
			// 6011 − 5936 = 75 bytes: five 8s and five 7s.
			return CachedStrings[470] ?? DecodeAndCache(470, 6011, 8);
		}

		public static string GetText471()
		{
			return CachedStrings[471] ?? DecodeAndCache(471, 6019, 7);
		}

		public static string GetText472()
		{
			return CachedStrings[472] ?? DecodeAndCache(472, 6026, 8);
		}

		public static string GetText473()
		{
			return CachedStrings[473] ?? DecodeAndCache(473, 6034, 7);
		}

		public static string GetText474()
		{
			return CachedStrings[474] ?? DecodeAndCache(474, 6041, 8);
		}

		public static string GetText475()
		{
			// Starts at 6049 and takes 7 bytes; the range before it, GetText474's, ends where 6041
			// + 8 = 6049.
			return CachedStrings[475] ?? DecodeAndCache(475, 6049, 7);
		}

		public static string GetText476()
		{
			return CachedStrings[476] ?? DecodeAndCache(476, 6056, 8);
		}

		public static string GetText477()
		{
			return CachedStrings[477] ?? DecodeAndCache(477, 6064, 7);
		}

		public static string GetText478()
		{
			return CachedStrings[478] ?? DecodeAndCache(478, 6071, 8);
		}

		public static string GetText479()
		{
			return CachedStrings[479] ?? DecodeAndCache(479, 6079, 7);
		}

		public static string GetText480()
		{
			// Takes 8 bytes, 6086 through 6093.
			return CachedStrings[480] ?? DecodeAndCache(480, 6086, 8);
		}

		public static string GetText481()
		{
			// The fifth pair of 7-byte ranges starts here, covering 6094 through 6100.
			return CachedStrings[481] ?? DecodeAndCache(481, 6094, 7);
		}

		public static string GetText482()
		{
			// 6101 = 6094 + 7, and 7 more bytes end at 6107.
			return CachedStrings[482] ?? DecodeAndCache(482, 6101, 7);
		}

		public static string GetText483()
		{
			// 6108 = 6101 + 7. From here the odd indexes take 8.
			return CachedStrings[483] ?? DecodeAndCache(483, 6108, 8);
		}

		public static string GetText484()
		{
			return CachedStrings[484] ?? DecodeAndCache(484, 6116, 7);
		}

		public static string GetText485()
		{
			return CachedStrings[485] ?? DecodeAndCache(485, 6123, 8);
		}

		public static string GetText486()
		{
			return CachedStrings[486] ?? DecodeAndCache(486, 6131, 7);
		}

		public static string GetText487()
		{
			return CachedStrings[487] ?? DecodeAndCache(487, 6138, 8);
		}

		public static string GetText488()
		{
			return CachedStrings[488] ?? DecodeAndCache(488, 6146, 7);
		}

		public static string GetText489()
		{
			return CachedStrings[489] ?? DecodeAndCache(489, 6153, 8);
		}

		public static string GetText490()
		{
			// Index 490 is even and comes after the flip at GetText482, so it takes 7 bytes from
			// 6161.
			return CachedStrings[490] ?? DecodeAndCache(490, 6161, 7);
		}

		public static string GetText491()
		{
			return CachedStrings[491] ?? DecodeAndCache(491, 6168, 8);
		}

		public static string GetText492()
		{
			return CachedStrings[492] ?? DecodeAndCache(492, 6176, 7);
		}

		public static string GetText493()
		{
			return CachedStrings[493] ?? DecodeAndCache(493, 6183, 8);
		}

		public static string GetText494()
		{
			return CachedStrings[494] ?? DecodeAndCache(494, 6191, 7);
		}

		public static string GetText495()
		{
			// Takes 8 bytes, 6198 through 6205.
			return CachedStrings[495] ?? DecodeAndCache(495, 6198, 8);
		}

		public static string GetText496()
		{
			return CachedStrings[496] ?? DecodeAndCache(496, 6206, 7);
		}

		public static string GetText497()
		{
			return CachedStrings[497] ?? DecodeAndCache(497, 6213, 8);
		}

		public static string GetText498()
		{
			return CachedStrings[498] ?? DecodeAndCache(498, 6221, 7);
		}

		public static string GetText499()
		{
			return CachedStrings[499] ?? DecodeAndCache(499, 6228, 8);
		}

		public static string GetText500()
		{
			// From 5488 at index 400 to 6236 here, 100 ranges take 748 bytes, an average of 7.48
			// per range.
			return CachedStrings[500] ?? DecodeAndCache(500, 6236, 7);
		}

		public static string GetText501()
		{
			return CachedStrings[501] ?? DecodeAndCache(501, 6243, 8);
		}

		public static string GetText502()
		{
			// This is the sixth pair of 7s: 6251 here, and 6258 for GetText503.
			return CachedStrings[502] ?? DecodeAndCache(502, 6251, 7);
		}

		public static string GetText503()
		{
			// 6258 = 6251 + 7, ending at 6264.
			return CachedStrings[503] ?? DecodeAndCache(503, 6258, 7);
		}

		public static string GetText504()
		{
			// The even indexes take 8 again from here: 6265 through 6272.
			return CachedStrings[504] ?? DecodeAndCache(504, 6265, 8);
		}

		public static string GetText505()
		{
			return CachedStrings[505] ?? DecodeAndCache(505, 6273, 7);
		}

		public static string GetText506()
		{
			return CachedStrings[506] ?? DecodeAndCache(506, 6280, 8);
		}

		public static string GetText507()
		{
			return CachedStrings[507] ?? DecodeAndCache(507, 6288, 7);
		}

		public static string GetText508()
		{
			return CachedStrings[508] ?? DecodeAndCache(508, 6295, 8);
		}

		public static string GetText509()
		{
			return CachedStrings[509] ?? DecodeAndCache(509, 6303, 7);
		}

		public static string GetText510()
		{
			// Takes 8 bytes at 6310, ending at 6317.
			return CachedStrings[510] ?? DecodeAndCache(510, 6310, 8);
		}

		public static string GetText511()
		{
			return CachedStrings[511] ?? DecodeAndCache(511, 6318, 7);
		}

		public static string GetText512()
		{
			return CachedStrings[512] ?? DecodeAndCache(512, 6325, 8);
		}

		public static string GetText513()
		{
			return CachedStrings[513] ?? DecodeAndCache(513, 6333, 7);
		}

		public static string GetText514()
		{
			return CachedStrings[514] ?? DecodeAndCache(514, 6340, 8);
		}

		public static string GetText515()
		{
			// Takes 7 bytes at 6348, ending at 6354.
			return CachedStrings[515] ?? DecodeAndCache(515, 6348, 7);
		}

		public static string GetText516()
		{
			return CachedStrings[516] ?? DecodeAndCache(516, 6355, 8);
		}

		public static string GetText517()
		{
			return CachedStrings[517] ?? DecodeAndCache(517, 6363, 7);
		}

		public static string GetText518()
		{
			return CachedStrings[518] ?? DecodeAndCache(518, 6370, 8);
		}

		public static string GetText519()
		{
			return CachedStrings[519] ?? DecodeAndCache(519, 6378, 7);
		}

		public static string GetText520()
		{
			// 6385 = 6310 + 75, five full 8-and-7 pairs after GetText510.
			return CachedStrings[520] ?? DecodeAndCache(520, 6385, 8);
		}

		public static string GetText521()
		{
			return CachedStrings[521] ?? DecodeAndCache(521, 6393, 7);
		}

		public static string GetText522()
		{
			return CachedStrings[522] ?? DecodeAndCache(522, 6400, 8);
		}

		public static string GetText523()
		{
			// This is the seventh pair of 7s: 6408 through 6414 here, then 6415 through 6421 for
			// GetText524.
			return CachedStrings[523] ?? DecodeAndCache(523, 6408, 7);
		}

		public static string GetText524()
		{
			// 6415 = 6408 + 7. After this range the 8-byte ranges move to the odd indexes.
			return CachedStrings[524] ?? DecodeAndCache(524, 6415, 7);
		}

		public static string GetText525()
		{
			// Takes 8 bytes from 6422, ending at 6429.
			return CachedStrings[525] ?? DecodeAndCache(525, 6422, 8);
		}

		public static string GetText526()
		{
			return CachedStrings[526] ?? DecodeAndCache(526, 6430, 7);
		}

		public static string GetText527()
		{
			return CachedStrings[527] ?? DecodeAndCache(527, 6437, 8);
		}

		public static string GetText528()
		{
			return CachedStrings[528] ?? DecodeAndCache(528, 6445, 7);
		}

		public static string GetText529()
		{
			return CachedStrings[529] ?? DecodeAndCache(529, 6452, 8);
		}

		public static string GetText530()
		{
			// Index 530 is even, so it takes 7 bytes: 6460 through 6466.
			return CachedStrings[530] ?? DecodeAndCache(530, 6460, 7);
		}

		public static string GetText531()
		{
			return CachedStrings[531] ?? DecodeAndCache(531, 6467, 8);
		}

		public static string GetText532()
		{
			return CachedStrings[532] ?? DecodeAndCache(532, 6475, 7);
		}

		public static string GetText533()
		{
			return CachedStrings[533] ?? DecodeAndCache(533, 6482, 8);
		}

		public static string GetText534()
		{
			return CachedStrings[534] ?? DecodeAndCache(534, 6490, 7);
		}

		public static string GetText535()
		{
			// 6497 = 6460 + 37, the lengths 7 + 8 + 7 + 8 + 7 of indexes 530 to 534.
			return CachedStrings[535] ?? DecodeAndCache(535, 6497, 8);
		}

		public static string GetText536()
		{
			return CachedStrings[536] ?? DecodeAndCache(536, 6505, 7);
		}

		public static string GetText537()
		{
			return CachedStrings[537] ?? DecodeAndCache(537, 6512, 8);
		}

		public static string GetText538()
		{
			return CachedStrings[538] ?? DecodeAndCache(538, 6520, 7);
		}

		public static string GetText539()
		{
			return CachedStrings[539] ?? DecodeAndCache(539, 6527, 8);
		}

		public static string GetText540()
		{
			// Takes 7 bytes from 6535, ending at 6541.
			return CachedStrings[540] ?? DecodeAndCache(540, 6535, 7);
		}

		public static string GetText541()
		{
			return CachedStrings[541] ?? DecodeAndCache(541, 6542, 8);
		}

		public static string GetText542()
		{
			return CachedStrings[542] ?? DecodeAndCache(542, 6550, 7);
		}

		public static string GetText543()
		{
			return CachedStrings[543] ?? DecodeAndCache(543, 6557, 8);
		}

		public static string GetText544()
		{
			return CachedStrings[544] ?? DecodeAndCache(544, 6565, 7);
		}

		public static string GetText545()
		{
			return CachedStrings[545] ?? DecodeAndCache(545, 6572, 8);
		}

		public static string GetText546()
		{
			// The eighth pair of 7s begins here: 6580 for this getter, and 6587 for GetText547.
			return CachedStrings[546] ?? DecodeAndCache(546, 6580, 7);
		}

		public static string GetText547()
		{
			// 6587 = 6580 + 7, and this range is 7 bytes again, up to 6593.
			return CachedStrings[547] ?? DecodeAndCache(547, 6587, 7);
		}

		public static string GetText548()
		{
			// Takes 8 bytes at 6594 for this even index.
			return CachedStrings[548] ?? DecodeAndCache(548, 6594, 8);
		}

		public static string GetText549()
		{
			return CachedStrings[549] ?? DecodeAndCache(549, 6602, 7);
		}

		public static string GetText550()
		{
			// 6609 = 6594 + 15, one 8-and-7 pair on from GetText548.
			return CachedStrings[550] ?? DecodeAndCache(550, 6609, 8);
		}

		public static string GetText551()
		{
			return CachedStrings[551] ?? DecodeAndCache(551, 6617, 7);
		}

		public static string GetText552()
		{
			return CachedStrings[552] ?? DecodeAndCache(552, 6624, 8);
		}

		public static string GetText553()
		{
			return CachedStrings[553] ?? DecodeAndCache(553, 6632, 7);
		}

		public static string GetText554()
		{
			return CachedStrings[554] ?? DecodeAndCache(554, 6639, 8);
		}

		public static string GetText555()
		{
			// Takes 7 bytes, 6647 through 6653.
			return CachedStrings[555] ?? DecodeAndCache(555, 6647, 7);
		}

		public static string GetText556()
		{
			return CachedStrings[556] ?? DecodeAndCache(556, 6654, 8);
		}

		public static string GetText557()
		{
			return CachedStrings[557] ?? DecodeAndCache(557, 6662, 7);
		}

		public static string GetText558()
		{
			return CachedStrings[558] ?? DecodeAndCache(558, 6669, 8);
		}

		public static string GetText559()
		{
			return CachedStrings[559] ?? DecodeAndCache(559, 6677, 7);
		}

		public static string GetText560()
		{
			// Takes 8 bytes at 6684, ending at 6691.
			return CachedStrings[560] ?? DecodeAndCache(560, 6684, 8);
		}

		public static string GetText561()
		{
			return CachedStrings[561] ?? DecodeAndCache(561, 6692, 7);
		}

		public static string GetText562()
		{
			return CachedStrings[562] ?? DecodeAndCache(562, 6699, 8);
		}

		public static string GetText563()
		{
			return CachedStrings[563] ?? DecodeAndCache(563, 6707, 7);
		}

		public static string GetText564()
		{
			return CachedStrings[564] ?? DecodeAndCache(564, 6714, 8);
		}

		public static string GetText565()
		{
			// Takes 7 bytes at 6722, ending at 6728.
			return CachedStrings[565] ?? DecodeAndCache(565, 6722, 7);
		}

		public static string GetText566()
		{
			return CachedStrings[566] ?? DecodeAndCache(566, 6729, 8);
		}

		public static string GetText567()
		{
			// This is the ninth pair of 7s: 6737 here, and 6744 for GetText568.
			return CachedStrings[567] ?? DecodeAndCache(567, 6737, 7);
		}

		public static string GetText568()
		{
			// 6744 = 6737 + 7, ending at 6750.
			return CachedStrings[568] ?? DecodeAndCache(568, 6744, 7);
		}

		public static string GetText569()
		{
			// An odd index with 8 bytes, 6751 through 6758.
			return CachedStrings[569] ?? DecodeAndCache(569, 6751, 8);
		}

		public static string GetText570()
		{
			return CachedStrings[570] ?? DecodeAndCache(570, 6759, 7);
		}

		public static string GetText571()
		{
			return CachedStrings[571] ?? DecodeAndCache(571, 6766, 8);
		}

		public static string GetText572()
		{
			return CachedStrings[572] ?? DecodeAndCache(572, 6774, 7);
		}

		public static string GetText573()
		{
			return CachedStrings[573] ?? DecodeAndCache(573, 6781, 8);
		}

		public static string GetText574()
		{
			return CachedStrings[574] ?? DecodeAndCache(574, 6789, 7);
		}

		public static string GetText575()
		{
			// 6796 = 6751 + 3 × 15, three pairs past GetText569.
			return CachedStrings[575] ?? DecodeAndCache(575, 6796, 8);
		}

		public static string GetText576()
		{
			return CachedStrings[576] ?? DecodeAndCache(576, 6804, 7);
		}

		public static string GetText577()
		{
			return CachedStrings[577] ?? DecodeAndCache(577, 6811, 8);
		}

		public static string GetText578()
		{
			return CachedStrings[578] ?? DecodeAndCache(578, 6819, 7);
		}

		public static string GetText579()
		{
			return CachedStrings[579] ?? DecodeAndCache(579, 6826, 8);
		}

		public static string GetText580()
		{
			// Index 580 is even, so it takes 7 bytes from 6834.
			return CachedStrings[580] ?? DecodeAndCache(580, 6834, 7);
		}

		public static string GetText581()
		{
			return CachedStrings[581] ?? DecodeAndCache(581, 6841, 8);
		}

		public static string GetText582()
		{
			return CachedStrings[582] ?? DecodeAndCache(582, 6849, 7);
		}

		public static string GetText583()
		{
			return CachedStrings[583] ?? DecodeAndCache(583, 6856, 8);
		}

		public static string GetText584()
		{
			return CachedStrings[584] ?? DecodeAndCache(584, 6864, 7);
		}

		public static string GetText585()
		{
			// Takes 8 bytes, 6871 through 6878.
			return CachedStrings[585] ?? DecodeAndCache(585, 6871, 8);
		}

		public static string GetText586()
		{
			return CachedStrings[586] ?? DecodeAndCache(586, 6879, 7);
		}

		public static string GetText587()
		{
			return CachedStrings[587] ?? DecodeAndCache(587, 6886, 8);
		}

		public static string GetText588()
		{
			return CachedStrings[588] ?? DecodeAndCache(588, 6894, 7);
		}

		public static string GetText589()
		{
			return CachedStrings[589] ?? DecodeAndCache(589, 6901, 8);
		}

		public static string GetText590()
		{
			// This is the tenth pair of 7s: 6909 here, and 6916 for GetText591.
			return CachedStrings[590] ?? DecodeAndCache(590, 6909, 7);
		}

		public static string GetText591()
		{
			// 6916 = 6909 + 7. After this range the 8s return to the even indexes.
			return CachedStrings[591] ?? DecodeAndCache(591, 6916, 7);
		}

		public static string GetText592()
		{
			// Takes 8 bytes at 6923, ending at 6930.
			return CachedStrings[592] ?? DecodeAndCache(592, 6923, 8);
		}

		public static string GetText593()
		{
			return CachedStrings[593] ?? DecodeAndCache(593, 6931, 7);
		}

		public static string GetText594()
		{
			return CachedStrings[594] ?? DecodeAndCache(594, 6938, 8);
		}

		public static string GetText595()
		{
			// 6946 = 6923 + 8 + 7 + 8, the three ranges of indexes 592 to 594.
			return CachedStrings[595] ?? DecodeAndCache(595, 6946, 7);
		}

		public static string GetText596()
		{
			return CachedStrings[596] ?? DecodeAndCache(596, 6953, 8);
		}

		public static string GetText597()
		{
			return CachedStrings[597] ?? DecodeAndCache(597, 6961, 7);
		}

		public static string GetText598()
		{
			return CachedStrings[598] ?? DecodeAndCache(598, 6968, 8);
		}

		public static string GetText599()
		{
			return CachedStrings[599] ?? DecodeAndCache(599, 6976, 7);
		}

		public static string GetText600()
		{
			// From 6236 at index 500 to 6983 here, 100 ranges cover 747 bytes, one fewer than the
			// hundred before.
			return CachedStrings[600] ?? DecodeAndCache(600, 6983, 8);
		}

		public static string GetText601()
		{
			return CachedStrings[601] ?? DecodeAndCache(601, 6991, 7);
		}

		public static string GetText602()
		{
			return CachedStrings[602] ?? DecodeAndCache(602, 6998, 8);
		}

		public static string GetText603()
		{
			return CachedStrings[603] ?? DecodeAndCache(603, 7006, 7);
		}

		public static string GetText604()
		{
			return CachedStrings[604] ?? DecodeAndCache(604, 7013, 8);
		}

		public static string GetText605()
		{
			// Takes 7 bytes from 7021, ending at 7027.
			return CachedStrings[605] ?? DecodeAndCache(605, 7021, 7);
		}

		public static string GetText606()
		{
			return CachedStrings[606] ?? DecodeAndCache(606, 7028, 8);
		}

		public static string GetText607()
		{
			return CachedStrings[607] ?? DecodeAndCache(607, 7036, 7);
		}

		public static string GetText608()
		{
			return CachedStrings[608] ?? DecodeAndCache(608, 7043, 8);
		}

		public static string GetText609()
		{
			return CachedStrings[609] ?? DecodeAndCache(609, 7051, 7);
		}

		public static string GetText610()
		{
			// Takes 8 bytes, 7058 through 7065.
			return CachedStrings[610] ?? DecodeAndCache(610, 7058, 8);
		}

		public static string GetText611()
		{
			// This is the eleventh pair of 7s: 7066 here, and 7073 for GetText612.
			return CachedStrings[611] ?? DecodeAndCache(611, 7066, 7);
		}

		public static string GetText612()
		{
			// 7073 = 7066 + 7, up to 7079.
			return CachedStrings[612] ?? DecodeAndCache(612, 7073, 7);
		}

		public static string GetText613()
		{
			// Index 613 is odd, so it takes 8 bytes at 7080.
			return CachedStrings[613] ?? DecodeAndCache(613, 7080, 8);
		}

		public static string GetText614()
		{
			return CachedStrings[614] ?? DecodeAndCache(614, 7088, 7);
		}

		public static string GetText615()
		{
			return CachedStrings[615] ?? DecodeAndCache(615, 7095, 8);
		}

		public static string GetText616()
		{
			return CachedStrings[616] ?? DecodeAndCache(616, 7103, 7);
		}

		public static string GetText617()
		{
			return CachedStrings[617] ?? DecodeAndCache(617, 7110, 8);
		}

		public static string GetText618()
		{
			return CachedStrings[618] ?? DecodeAndCache(618, 7118, 7);
		}

		public static string GetText619()
		{
			return CachedStrings[619] ?? DecodeAndCache(619, 7125, 8);
		}

		public static string GetText620()
		{
			// 7133 = 7080 + 53, the seven lengths of indexes 613 to 619: four 8s and three 7s.
			return CachedStrings[620] ?? DecodeAndCache(620, 7133, 7);
		}

		public static string GetText621()
		{
			return CachedStrings[621] ?? DecodeAndCache(621, 7140, 8);
		}

		public static string GetText622()
		{
			return CachedStrings[622] ?? DecodeAndCache(622, 7148, 7);
		}

		public static string GetText623()
		{
			return CachedStrings[623] ?? DecodeAndCache(623, 7155, 8);
		}

		public static string GetText624()
		{
			return CachedStrings[624] ?? DecodeAndCache(624, 7163, 7);
		}

		public static string GetText625()
		{
			// Takes 8 bytes at 7170, ending at 7177.
			return CachedStrings[625] ?? DecodeAndCache(625, 7170, 8);
		}

		public static string GetText626()
		{
			return CachedStrings[626] ?? DecodeAndCache(626, 7178, 7);
		}

		public static string GetText627()
		{
			return CachedStrings[627] ?? DecodeAndCache(627, 7185, 8);
		}

		public static string GetText628()
		{
			return CachedStrings[628] ?? DecodeAndCache(628, 7193, 7);
		}

		public static string GetText629()
		{
			return CachedStrings[629] ?? DecodeAndCache(629, 7200, 8);
		}

		public static string GetText630()
		{
			// Takes 7 bytes at 7208, ending at 7214.
			return CachedStrings[630] ?? DecodeAndCache(630, 7208, 7);
		}

		public static string GetText631()
		{
			return CachedStrings[631] ?? DecodeAndCache(631, 7215, 8);
		}

		public static string GetText632()
		{
			// This is the twelfth pair of 7s: 7223 here, and 7230 for GetText633.
			return CachedStrings[632] ?? DecodeAndCache(632, 7223, 7);
		}

		public static string GetText633()
		{
			// 7230 = 7223 + 7; the next range is back to 8 bytes.
			return CachedStrings[633] ?? DecodeAndCache(633, 7230, 7);
		}

		public static string GetText634()
		{
			// Takes 8 bytes from 7237 for even index 634.
			return CachedStrings[634] ?? DecodeAndCache(634, 7237, 8);
		}

		public static string GetText635()
		{
			return CachedStrings[635] ?? DecodeAndCache(635, 7245, 7);
		}

		public static string GetText636()
		{
			return CachedStrings[636] ?? DecodeAndCache(636, 7252, 8);
		}

		public static string GetText637()
		{
			return CachedStrings[637] ?? DecodeAndCache(637, 7260, 7);
		}

		public static string GetText638()
		{
			return CachedStrings[638] ?? DecodeAndCache(638, 7267, 8);
		}

		public static string GetText639()
		{
			return CachedStrings[639] ?? DecodeAndCache(639, 7275, 7);
		}

		public static string GetText640()
		{
			// 7282 = 7237 + 3 × 15, the six ranges of indexes 634 to 639.
			return CachedStrings[640] ?? DecodeAndCache(640, 7282, 8);
		}

		public static string GetText641()
		{
			return CachedStrings[641] ?? DecodeAndCache(641, 7290, 7);
		}

		public static string GetText642()
		{
			return CachedStrings[642] ?? DecodeAndCache(642, 7297, 8);
		}

		public static string GetText643()
		{
			return CachedStrings[643] ?? DecodeAndCache(643, 7305, 7);
		}

		public static string GetText644()
		{
			return CachedStrings[644] ?? DecodeAndCache(644, 7312, 8);
		}

		public static string GetText645()
		{
			// Takes 7 bytes, 7320 through 7326.
			return CachedStrings[645] ?? DecodeAndCache(645, 7320, 7);
		}

		public static string GetText646()
		{
			return CachedStrings[646] ?? DecodeAndCache(646, 7327, 8);
		}

		public static string GetText647()
		{
			return CachedStrings[647] ?? DecodeAndCache(647, 7335, 7);
		}

		public static string GetText648()
		{
			return CachedStrings[648] ?? DecodeAndCache(648, 7342, 8);
		}

		public static string GetText649()
		{
			return CachedStrings[649] ?? DecodeAndCache(649, 7350, 7);
		}

		public static string GetText650()
		{
			// Takes 8 bytes from 7357, ending at 7364.
			return CachedStrings[650] ?? DecodeAndCache(650, 7357, 8);
		}

		public static string GetText651()
		{
			return CachedStrings[651] ?? DecodeAndCache(651, 7365, 7);
		}

		public static string GetText652()
		{
			return CachedStrings[652] ?? DecodeAndCache(652, 7372, 8);
		}

		public static string GetText653()
		{
			return CachedStrings[653] ?? DecodeAndCache(653, 7380, 7);
		}

		public static string GetText654()
		{
			return CachedStrings[654] ?? DecodeAndCache(654, 7387, 8);
		}

		public static string GetText655()
		{
			// This is the thirteenth pair of 7s: 7395 here, and 7402 for GetText656.
			return CachedStrings[655] ?? DecodeAndCache(655, 7395, 7);
		}

		public static string GetText656()
		{
			// 7402 = 7395 + 7, ending at 7408.
			return CachedStrings[656] ?? DecodeAndCache(656, 7402, 7);
		}

		public static string GetText657()
		{
			// An odd index with 8 bytes at 7409.
			return CachedStrings[657] ?? DecodeAndCache(657, 7409, 8);
		}

		public static string GetText658()
		{
			return CachedStrings[658] ?? DecodeAndCache(658, 7417, 7);
		}

		public static string GetText659()
		{
			return CachedStrings[659] ?? DecodeAndCache(659, 7424, 8);
		}

		public static string GetText660()
		{
			// Takes 7 bytes at 7432, ending at 7438.
			return CachedStrings[660] ?? DecodeAndCache(660, 7432, 7);
		}

		public static string GetText661()
		{
			return CachedStrings[661] ?? DecodeAndCache(661, 7439, 8);
		}

		public static string GetText662()
		{
			return CachedStrings[662] ?? DecodeAndCache(662, 7447, 7);
		}

		public static string GetText663()
		{
			return CachedStrings[663] ?? DecodeAndCache(663, 7454, 8);
		}

		public static string GetText664()
		{
			return CachedStrings[664] ?? DecodeAndCache(664, 7462, 7);
		}

		public static string GetText665()
		{
			// Takes 8 bytes from 7469, ending at 7476.
			return CachedStrings[665] ?? DecodeAndCache(665, 7469, 8);
		}

		public static string GetText666()
		{
			return CachedStrings[666] ?? DecodeAndCache(666, 7477, 7);
		}

		public static string GetText667()
		{
			return CachedStrings[667] ?? DecodeAndCache(667, 7484, 8);
		}

		public static string GetText668()
		{
			return CachedStrings[668] ?? DecodeAndCache(668, 7492, 7);
		}

		public static string GetText669()
		{
			return CachedStrings[669] ?? DecodeAndCache(669, 7499, 8);
		}

		public static string GetText670()
		{
			// Takes 7 bytes from 7507, ending at 7513.
			return CachedStrings[670] ?? DecodeAndCache(670, 7507, 7);
		}

		public static string GetText671()
		{
			return CachedStrings[671] ?? DecodeAndCache(671, 7514, 8);
		}

		public static string GetText672()
		{
			return CachedStrings[672] ?? DecodeAndCache(672, 7522, 7);
		}

		public static string GetText673()
		{
			return CachedStrings[673] ?? DecodeAndCache(673, 7529, 8);
		}

		public static string GetText674()
		{
			return CachedStrings[674] ?? DecodeAndCache(674, 7537, 7);
		}

		public static string GetText675()
		{
			return CachedStrings[675] ?? DecodeAndCache(675, 7544, 8);
		}

		public static string GetText676()
		{
			// This is the fourteenth pair of 7s: 7552 here, and 7559 for GetText677.
			return CachedStrings[676] ?? DecodeAndCache(676, 7552, 7);
		}

		public static string GetText677()
		{
			// 7559 = 7552 + 7, ending at 7565.
			return CachedStrings[677] ?? DecodeAndCache(677, 7559, 7);
		}

		public static string GetText678()
		{
			// Takes 8 bytes at 7566; the 8s sit on the even indexes again.
			return CachedStrings[678] ?? DecodeAndCache(678, 7566, 8);
		}

		public static string GetText679()
		{
			return CachedStrings[679] ?? DecodeAndCache(679, 7574, 7);
		}

		public static string GetText680()
		{
			// 7581 = 7566 + 15, one pair past GetText678.
			return CachedStrings[680] ?? DecodeAndCache(680, 7581, 8);
		}

		public static string GetText681()
		{
			return CachedStrings[681] ?? DecodeAndCache(681, 7589, 7);
		}

		public static string GetText682()
		{
			return CachedStrings[682] ?? DecodeAndCache(682, 7596, 8);
		}

		public static string GetText683()
		{
			return CachedStrings[683] ?? DecodeAndCache(683, 7604, 7);
		}

		public static string GetText684()
		{
			return CachedStrings[684] ?? DecodeAndCache(684, 7611, 8);
		}

		public static string GetText685()
		{
			// Takes 7 bytes from 7619, ending at 7625.
			return CachedStrings[685] ?? DecodeAndCache(685, 7619, 7);
		}

		public static string GetText686()
		{
			return CachedStrings[686] ?? DecodeAndCache(686, 7626, 8);
		}

		public static string GetText687()
		{
			return CachedStrings[687] ?? DecodeAndCache(687, 7634, 7);
		}

		public static string GetText688()
		{
			return CachedStrings[688] ?? DecodeAndCache(688, 7641, 8);
		}

		public static string GetText689()
		{
			return CachedStrings[689] ?? DecodeAndCache(689, 7649, 7);
		}

		public static string GetText690()
		{
			// Takes 8 bytes from 7656, ending at 7663.
			return CachedStrings[690] ?? DecodeAndCache(690, 7656, 8);
		}

		public static string GetText691()
		{
			return CachedStrings[691] ?? DecodeAndCache(691, 7664, 7);
		}

		public static string GetText692()
		{
			return CachedStrings[692] ?? DecodeAndCache(692, 7671, 8);
		}

		public static string GetText693()
		{
			return CachedStrings[693] ?? DecodeAndCache(693, 7679, 7);
		}

		public static string GetText694()
		{
			return CachedStrings[694] ?? DecodeAndCache(694, 7686, 8);
		}

		public static string GetText695()
		{
			// Takes 7 bytes, 7694 through 7700.
			return CachedStrings[695] ?? DecodeAndCache(695, 7694, 7);
		}

		public static string GetText696()
		{
			return CachedStrings[696] ?? DecodeAndCache(696, 7701, 8);
		}

		public static string GetText697()
		{
			return CachedStrings[697] ?? DecodeAndCache(697, 7709, 7);
		}

		public static string GetText698()
		{
			return CachedStrings[698] ?? DecodeAndCache(698, 7716, 8);
		}

		public static string GetText699()
		{
			// This is the fifteenth pair of 7s: 7724 here, and 7731 for GetText700.
			return CachedStrings[699] ?? DecodeAndCache(699, 7724, 7);
		}

		public static string GetText700()
		{
			// 7731 = 7724 + 7. From 6983 at index 600 to here, 100 ranges cover 748 bytes.
			return CachedStrings[700] ?? DecodeAndCache(700, 7731, 7);
		}

		public static string GetText701()
		{
			// An odd index with 8 bytes from 7738.
			return CachedStrings[701] ?? DecodeAndCache(701, 7738, 8);
		}

		public static string GetText702()
		{
			return CachedStrings[702] ?? DecodeAndCache(702, 7746, 7);
		}

		public static string GetText703()
		{
			return CachedStrings[703] ?? DecodeAndCache(703, 7753, 8);
		}

		public static string GetText704()
		{
			return CachedStrings[704] ?? DecodeAndCache(704, 7761, 7);
		}

		public static string GetText705()
		{
			// 7768 = 7738 + 2 × 15, the four ranges of indexes 701 to 704.
			return CachedStrings[705] ?? DecodeAndCache(705, 7768, 8);
		}

		public static string GetText706()
		{
			return CachedStrings[706] ?? DecodeAndCache(706, 7776, 7);
		}

		public static string GetText707()
		{
			return CachedStrings[707] ?? DecodeAndCache(707, 7783, 8);
		}

		public static string GetText708()
		{
			return CachedStrings[708] ?? DecodeAndCache(708, 7791, 7);
		}

		public static string GetText709()
		{
			return CachedStrings[709] ?? DecodeAndCache(709, 7798, 8);
		}

		public static string GetText710()
		{
			// Takes 7 bytes from 7806, ending at 7812.
			return CachedStrings[710] ?? DecodeAndCache(710, 7806, 7);
		}

		public static string GetText711()
		{
			return CachedStrings[711] ?? DecodeAndCache(711, 7813, 8);
		}

		public static string GetText712()
		{
			return CachedStrings[712] ?? DecodeAndCache(712, 7821, 7);
		}

		public static string GetText713()
		{
			return CachedStrings[713] ?? DecodeAndCache(713, 7828, 8);
		}

		public static string GetText714()
		{
			return CachedStrings[714] ?? DecodeAndCache(714, 7836, 7);
		}

		public static string GetText715()
		{
			// Takes 8 bytes from 7843, ending at 7850.
			return CachedStrings[715] ?? DecodeAndCache(715, 7843, 8);
		}

		public static string GetText716()
		{
			return CachedStrings[716] ?? DecodeAndCache(716, 7851, 7);
		}

		public static string GetText717()
		{
			return CachedStrings[717] ?? DecodeAndCache(717, 7858, 8);
		}

		public static string GetText718()
		{
			return CachedStrings[718] ?? DecodeAndCache(718, 7866, 7);
		}

		public static string GetText719()
		{
			return CachedStrings[719] ?? DecodeAndCache(719, 7873, 8);
		}

		public static string GetText720()
		{
			// This is the sixteenth pair of 7s: 7881 here, and 7888 for GetText721.
			return CachedStrings[720] ?? DecodeAndCache(720, 7881, 7);
		}

		public static string GetText721()
		{
			// 7888 = 7881 + 7, up to 7894.
			return CachedStrings[721] ?? DecodeAndCache(721, 7888, 7);
		}

		public static string GetText722()
		{
			// Takes 8 bytes at 7895 on an even index.
			return CachedStrings[722] ?? DecodeAndCache(722, 7895, 8);
		}

		public static string GetText723()
		{
			return CachedStrings[723] ?? DecodeAndCache(723, 7903, 7);
		}

		public static string GetText724()
		{
			return CachedStrings[724] ?? DecodeAndCache(724, 7910, 8);
		}

		public static string GetText725()
		{
			// Takes 7 bytes at 7918, ending at 7924.
			return CachedStrings[725] ?? DecodeAndCache(725, 7918, 7);
		}

		public static string GetText726()
		{
			return CachedStrings[726] ?? DecodeAndCache(726, 7925, 8);
		}

		public static string GetText727()
		{
			return CachedStrings[727] ?? DecodeAndCache(727, 7933, 7);
		}

		public static string GetText728()
		{
			return CachedStrings[728] ?? DecodeAndCache(728, 7940, 8);
		}

		public static string GetText729()
		{
			return CachedStrings[729] ?? DecodeAndCache(729, 7948, 7);
		}

		public static string GetText730()
		{
			// Takes 8 bytes at 7955, ending at 7962.
			return CachedStrings[730] ?? DecodeAndCache(730, 7955, 8);
		}

		public static string GetText731()
		{
			return CachedStrings[731] ?? DecodeAndCache(731, 7963, 7);
		}

		public static string GetText732()
		{
			return CachedStrings[732] ?? DecodeAndCache(732, 7970, 8);
		}

		public static string GetText733()
		{
			return CachedStrings[733] ?? DecodeAndCache(733, 7978, 7);
		}

		public static string GetText734()
		{
			return CachedStrings[734] ?? DecodeAndCache(734, 7985, 8);
		}

		public static string GetText735()
		{
			// Takes 7 bytes from 7993, ending at 7999.
			return CachedStrings[735] ?? DecodeAndCache(735, 7993, 7);
		}

		public static string GetText736()
		{
			return CachedStrings[736] ?? DecodeAndCache(736, 8000, 8);
		}

		public static string GetText737()
		{
			return CachedStrings[737] ?? DecodeAndCache(737, 8008, 7);
		}

		public static string GetText738()
		{
			return CachedStrings[738] ?? DecodeAndCache(738, 8015, 8);
		}

		public static string GetText739()
		{
			return CachedStrings[739] ?? DecodeAndCache(739, 8023, 7);
		}

		public static string GetText740()
		{
			// Takes 8 bytes, 8030 through 8037.
			return CachedStrings[740] ?? DecodeAndCache(740, 8030, 8);
		}

		public static string GetText741()
		{
			// This is the last pair of 7s in this run: 8038 here, and 8045 for GetText742.
			return CachedStrings[741] ?? DecodeAndCache(741, 8038, 7);
		}

		public static string GetText742()
		{
			// Last getter of the run that began at 5278: 8045 + 7 puts its end at 8052. The next
			// start, 13054 for GetText1108, leaves 5002 bytes between the two ranges.
			return CachedStrings[742] ?? DecodeAndCache(742, 8045, 7);
		}

		/// <summary>
		/// Opens a run for indexes 1108 to 1499 in which every range takes 8 bytes, except those of
		/// GetText1351 and GetText1362, which take 12.
		/// </summary>
		public static string GetText1108()
		{
			// Slot 1108, start 13054, length 8: bytes 13054 through 13061.
			return CachedStrings[1108] ?? DecodeAndCache(1108, 13054, 8);
		}

		public static string GetText1109()
		{
			// 13062 = 13054 + 8. Since every length is 8, the start is 13054 + 8 × (index − 1108)
			// up to GetText1336.
			return CachedStrings[1109] ?? DecodeAndCache(1109, 13062, 8);
		}

		public static string GetText1110()
		{
			return CachedStrings[1110] ?? DecodeAndCache(1110, 13070, 8);
		}

		public static string GetText1111()
		{
			return CachedStrings[1111] ?? DecodeAndCache(1111, 13078, 8);
		}

		public static string GetText1112()
		{
			return CachedStrings[1112] ?? DecodeAndCache(1112, 13086, 8);
		}

		public static string GetText1113()
		{
			return CachedStrings[1113] ?? DecodeAndCache(1113, 13094, 8);
		}

		public static string GetText1114()
		{
			return CachedStrings[1114] ?? DecodeAndCache(1114, 13102, 8);
		}

		public static string GetText1115()
		{
			// 13110 = 13054 + 8 × 7.
			return CachedStrings[1115] ?? DecodeAndCache(1115, 13110, 8);
		}

		public static string GetText1116()
		{
			return CachedStrings[1116] ?? DecodeAndCache(1116, 13118, 8);
		}

		public static string GetText1117()
		{
			return CachedStrings[1117] ?? DecodeAndCache(1117, 13126, 8);
		}

		public static string GetText1118()
		{
			return CachedStrings[1118] ?? DecodeAndCache(1118, 13134, 8);
		}

		public static string GetText1119()
		{
			return CachedStrings[1119] ?? DecodeAndCache(1119, 13142, 8);
		}

		public static string GetText1120()
		{
			// 13150 = 13054 + 8 × 12.
			return CachedStrings[1120] ?? DecodeAndCache(1120, 13150, 8);
		}

		public static string GetText1121()
		{
			return CachedStrings[1121] ?? DecodeAndCache(1121, 13158, 8);
		}

		public static string GetText1122()
		{
			return CachedStrings[1122] ?? DecodeAndCache(1122, 13166, 8);
		}

		public static string GetText1123()
		{
			return CachedStrings[1123] ?? DecodeAndCache(1123, 13174, 8);
		}

		public static string GetText1124()
		{
			return CachedStrings[1124] ?? DecodeAndCache(1124, 13182, 8);
		}

		public static string GetText1125()
		{
			return CachedStrings[1125] ?? DecodeAndCache(1125, 13190, 8);
		}

		public static string GetText1126()
		{
			return CachedStrings[1126] ?? DecodeAndCache(1126, 13198, 8);
		}

		public static string GetText1127()
		{
			return CachedStrings[1127] ?? DecodeAndCache(1127, 13206, 8);
		}

		public static string GetText1128()
		{
			return CachedStrings[1128] ?? DecodeAndCache(1128, 13214, 8);
		}

		public static string GetText1129()
		{
			return CachedStrings[1129] ?? DecodeAndCache(1129, 13222, 8);
		}

		public static string GetText1130()
		{
			// 13230 = 13054 + 8 × 22, covering bytes 13230 through 13237.
			return CachedStrings[1130] ?? DecodeAndCache(1130, 13230, 8);
		}

		public static string GetText1131()
		{
			return CachedStrings[1131] ?? DecodeAndCache(1131, 13238, 8);
		}

		public static string GetText1132()
		{
			return CachedStrings[1132] ?? DecodeAndCache(1132, 13246, 8);
		}

		public static string GetText1133()
		{
			return CachedStrings[1133] ?? DecodeAndCache(1133, 13254, 8);
		}

		public static string GetText1134()
		{
			return CachedStrings[1134] ?? DecodeAndCache(1134, 13262, 8);
		}

		public static string GetText1135()
		{
			return CachedStrings[1135] ?? DecodeAndCache(1135, 13270, 8);
		}

		public static string GetText1136()
		{
			return CachedStrings[1136] ?? DecodeAndCache(1136, 13278, 8);
		}

		public static string GetText1137()
		{
			return CachedStrings[1137] ?? DecodeAndCache(1137, 13286, 8);
		}

		public static string GetText1138()
		{
			return CachedStrings[1138] ?? DecodeAndCache(1138, 13294, 8);
		}

		public static string GetText1139()
		{
			return CachedStrings[1139] ?? DecodeAndCache(1139, 13302, 8);
		}

		public static string GetText1140()
		{
			// 13310 = 13054 + 8 × 32, covering bytes 13310 through 13317.
			return CachedStrings[1140] ?? DecodeAndCache(1140, 13310, 8);
		}

		public static string GetText1141()
		{
			return CachedStrings[1141] ?? DecodeAndCache(1141, 13318, 8);
		}

		public static string GetText1142()
		{
			return CachedStrings[1142] ?? DecodeAndCache(1142, 13326, 8);
		}

		public static string GetText1143()
		{
			return CachedStrings[1143] ?? DecodeAndCache(1143, 13334, 8);
		}

		public static string GetText1144()
		{
			return CachedStrings[1144] ?? DecodeAndCache(1144, 13342, 8);
		}

		public static string GetText1145()
		{
			return CachedStrings[1145] ?? DecodeAndCache(1145, 13350, 8);
		}

		public static string GetText1146()
		{
			return CachedStrings[1146] ?? DecodeAndCache(1146, 13358, 8);
		}

		public static string GetText1147()
		{
			return CachedStrings[1147] ?? DecodeAndCache(1147, 13366, 8);
		}

		public static string GetText1148()
		{
			return CachedStrings[1148] ?? DecodeAndCache(1148, 13374, 8);
		}

		public static string GetText1149()
		{
			return CachedStrings[1149] ?? DecodeAndCache(1149, 13382, 8);
		}

		public static string GetText1150()
		{
			// 13054 + 8 × 42 = 13390.
			return CachedStrings[1150] ?? DecodeAndCache(1150, 13390, 8);
		}

		public static string GetText1151()
		{
			return CachedStrings[1151] ?? DecodeAndCache(1151, 13398, 8);
		}

		public static string GetText1152()
		{
			return CachedStrings[1152] ?? DecodeAndCache(1152, 13406, 8);
		}

		public static string GetText1153()
		{
			return CachedStrings[1153] ?? DecodeAndCache(1153, 13414, 8);
		}

		public static string GetText1154()
		{
			return CachedStrings[1154] ?? DecodeAndCache(1154, 13422, 8);
		}

		public static string GetText1155()
		{
			return CachedStrings[1155] ?? DecodeAndCache(1155, 13430, 8);
		}

		public static string GetText1156()
		{
			return CachedStrings[1156] ?? DecodeAndCache(1156, 13438, 8);
		}

		public static string GetText1157()
		{
			return CachedStrings[1157] ?? DecodeAndCache(1157, 13446, 8);
		}

		public static string GetText1158()
		{
			return CachedStrings[1158] ?? DecodeAndCache(1158, 13454, 8);
		}

		public static string GetText1159()
		{
			return CachedStrings[1159] ?? DecodeAndCache(1159, 13462, 8);
		}

		public static string GetText1160()
		{
			// 13470 lies 52 ranges of 8 after 13054.
			return CachedStrings[1160] ?? DecodeAndCache(1160, 13470, 8);
		}

		public static string GetText1161()
		{
			return CachedStrings[1161] ?? DecodeAndCache(1161, 13478, 8);
		}

		public static string GetText1162()
		{
			return CachedStrings[1162] ?? DecodeAndCache(1162, 13486, 8);
		}

		public static string GetText1163()
		{
			return CachedStrings[1163] ?? DecodeAndCache(1163, 13494, 8);
		}

		public static string GetText1164()
		{
			return CachedStrings[1164] ?? DecodeAndCache(1164, 13502, 8);
		}

		public static string GetText1165()
		{
			return CachedStrings[1165] ?? DecodeAndCache(1165, 13510, 8);
		}

		public static string GetText1166()
		{
			return CachedStrings[1166] ?? DecodeAndCache(1166, 13518, 8);
		}

		public static string GetText1167()
		{
			return CachedStrings[1167] ?? DecodeAndCache(1167, 13526, 8);
		}

		public static string GetText1168()
		{
			return CachedStrings[1168] ?? DecodeAndCache(1168, 13534, 8);
		}

		public static string GetText1169()
		{
			return CachedStrings[1169] ?? DecodeAndCache(1169, 13542, 8);
		}

		public static string GetText1170()
		{
			// 13550 = 13054 + 496, that is 62 ranges of 8.
			return CachedStrings[1170] ?? DecodeAndCache(1170, 13550, 8);
		}

		public static string GetText1171()
		{
			return CachedStrings[1171] ?? DecodeAndCache(1171, 13558, 8);
		}

		public static string GetText1172()
		{
			return CachedStrings[1172] ?? DecodeAndCache(1172, 13566, 8);
		}

		public static string GetText1173()
		{
			return CachedStrings[1173] ?? DecodeAndCache(1173, 13574, 8);
		}

		public static string GetText1174()
		{
			return CachedStrings[1174] ?? DecodeAndCache(1174, 13582, 8);
		}

		public static string GetText1175()
		{
			return CachedStrings[1175] ?? DecodeAndCache(1175, 13590, 8);
		}

		public static string GetText1176()
		{
			return CachedStrings[1176] ?? DecodeAndCache(1176, 13598, 8);
		}

		public static string GetText1177()
		{
			return CachedStrings[1177] ?? DecodeAndCache(1177, 13606, 8);
		}

		public static string GetText1178()
		{
			return CachedStrings[1178] ?? DecodeAndCache(1178, 13614, 8);
		}

		public static string GetText1179()
		{
			return CachedStrings[1179] ?? DecodeAndCache(1179, 13622, 8);
		}

		public static string GetText1180()
		{
			// 13630 = 13054 + 8 × 72.
			return CachedStrings[1180] ?? DecodeAndCache(1180, 13630, 8);
		}

		public static string GetText1181()
		{
			return CachedStrings[1181] ?? DecodeAndCache(1181, 13638, 8);
		}

		public static string GetText1182()
		{
			return CachedStrings[1182] ?? DecodeAndCache(1182, 13646, 8);
		}

		public static string GetText1183()
		{
			return CachedStrings[1183] ?? DecodeAndCache(1183, 13654, 8);
		}

		public static string GetText1184()
		{
			return CachedStrings[1184] ?? DecodeAndCache(1184, 13662, 8);
		}

		public static string GetText1185()
		{
			return CachedStrings[1185] ?? DecodeAndCache(1185, 13670, 8);
		}

		public static string GetText1186()
		{
			return CachedStrings[1186] ?? DecodeAndCache(1186, 13678, 8);
		}

		public static string GetText1187()
		{
			return CachedStrings[1187] ?? DecodeAndCache(1187, 13686, 8);
		}

		public static string GetText1188()
		{
			return CachedStrings[1188] ?? DecodeAndCache(1188, 13694, 8);
		}

		public static string GetText1189()
		{
			return CachedStrings[1189] ?? DecodeAndCache(1189, 13702, 8);
		}

		public static string GetText1190()
		{
			// 13710 = 13054 + 656, that is 82 ranges of 8.
			return CachedStrings[1190] ?? DecodeAndCache(1190, 13710, 8);
		}

		public static string GetText1191()
		{
			return CachedStrings[1191] ?? DecodeAndCache(1191, 13718, 8);
		}

		public static string GetText1192()
		{
			return CachedStrings[1192] ?? DecodeAndCache(1192, 13726, 8);
		}

		public static string GetText1193()
		{
			return CachedStrings[1193] ?? DecodeAndCache(1193, 13734, 8);
		}

		public static string GetText1194()
		{
			return CachedStrings[1194] ?? DecodeAndCache(1194, 13742, 8);
		}

		public static string GetText1195()
		{
			return CachedStrings[1195] ?? DecodeAndCache(1195, 13750, 8);
		}

		public static string GetText1196()
		{
			return CachedStrings[1196] ?? DecodeAndCache(1196, 13758, 8);
		}

		public static string GetText1197()
		{
			return CachedStrings[1197] ?? DecodeAndCache(1197, 13766, 8);
		}

		public static string GetText1198()
		{
			return CachedStrings[1198] ?? DecodeAndCache(1198, 13774, 8);
		}

		public static string GetText1199()
		{
			return CachedStrings[1199] ?? DecodeAndCache(1199, 13782, 8);
		}

		public static string GetText1200()
		{
			// 13790 = 13054 + 8 × 92; the constant length keeps every start on the formula.
			return CachedStrings[1200] ?? DecodeAndCache(1200, 13790, 8);
		}

		public static string GetText1201()
		{
			return CachedStrings[1201] ?? DecodeAndCache(1201, 13798, 8);
		}

		public static string GetText1202()
		{
			return CachedStrings[1202] ?? DecodeAndCache(1202, 13806, 8);
		}

		public static string GetText1203()
		{
			return CachedStrings[1203] ?? DecodeAndCache(1203, 13814, 8);
		}

		public static string GetText1204()
		{
			return CachedStrings[1204] ?? DecodeAndCache(1204, 13822, 8);
		}

		public static string GetText1205()
		{
			return CachedStrings[1205] ?? DecodeAndCache(1205, 13830, 8);
		}

		public static string GetText1206()
		{
			return CachedStrings[1206] ?? DecodeAndCache(1206, 13838, 8);
		}

		public static string GetText1207()
		{
			return CachedStrings[1207] ?? DecodeAndCache(1207, 13846, 8);
		}

		public static string GetText1208()
		{
			return CachedStrings[1208] ?? DecodeAndCache(1208, 13854, 8);
		}

		public static string GetText1209()
		{
			return CachedStrings[1209] ?? DecodeAndCache(1209, 13862, 8);
		}

		public static string GetText1210()
		{
			// 13870 = 13054 + 8 × 102.
			return CachedStrings[1210] ?? DecodeAndCache(1210, 13870, 8);
		}

		public static string GetText1211()
		{
			return CachedStrings[1211] ?? DecodeAndCache(1211, 13878, 8);
		}

		public static string GetText1212()
		{
			return CachedStrings[1212] ?? DecodeAndCache(1212, 13886, 8);
		}

		public static string GetText1213()
		{
			return CachedStrings[1213] ?? DecodeAndCache(1213, 13894, 8);
		}

		public static string GetText1214()
		{
			return CachedStrings[1214] ?? DecodeAndCache(1214, 13902, 8);
		}

		public static string GetText1215()
		{
			return CachedStrings[1215] ?? DecodeAndCache(1215, 13910, 8);
		}

		public static string GetText1216()
		{
			return CachedStrings[1216] ?? DecodeAndCache(1216, 13918, 8);
		}

		public static string GetText1217()
		{
			return CachedStrings[1217] ?? DecodeAndCache(1217, 13926, 8);
		}

		public static string GetText1218()
		{
			return CachedStrings[1218] ?? DecodeAndCache(1218, 13934, 8);
		}

		public static string GetText1219()
		{
			return CachedStrings[1219] ?? DecodeAndCache(1219, 13942, 8);
		}

		public static string GetText1220()
		{
			// 13950 = 13054 + 8 × 112.
			return CachedStrings[1220] ?? DecodeAndCache(1220, 13950, 8);
		}

		public static string GetText1221()
		{
			return CachedStrings[1221] ?? DecodeAndCache(1221, 13958, 8);
		}

		public static string GetText1222()
		{
			return CachedStrings[1222] ?? DecodeAndCache(1222, 13966, 8);
		}

		public static string GetText1223()
		{
			return CachedStrings[1223] ?? DecodeAndCache(1223, 13974, 8);
		}

		public static string GetText1224()
		{
			return CachedStrings[1224] ?? DecodeAndCache(1224, 13982, 8);
		}

		public static string GetText1225()
		{
			return CachedStrings[1225] ?? DecodeAndCache(1225, 13990, 8);
		}

		public static string GetText1226()
		{
			return CachedStrings[1226] ?? DecodeAndCache(1226, 13998, 8);
		}

		public static string GetText1227()
		{
			return CachedStrings[1227] ?? DecodeAndCache(1227, 14006, 8);
		}

		public static string GetText1228()
		{
			return CachedStrings[1228] ?? DecodeAndCache(1228, 14014, 8);
		}

		public static string GetText1229()
		{
			return CachedStrings[1229] ?? DecodeAndCache(1229, 14022, 8);
		}

		public static string GetText1230()
		{
			// 14030 = 13054 + 8 × 122.
			return CachedStrings[1230] ?? DecodeAndCache(1230, 14030, 8);
		}

		public static string GetText1231()
		{
			return CachedStrings[1231] ?? DecodeAndCache(1231, 14038, 8);
		}

		public static string GetText1232()
		{
			return CachedStrings[1232] ?? DecodeAndCache(1232, 14046, 8);
		}

		public static string GetText1233()
		{
			return CachedStrings[1233] ?? DecodeAndCache(1233, 14054, 8);
		}

		public static string GetText1234()
		{
			return CachedStrings[1234] ?? DecodeAndCache(1234, 14062, 8);
		}

		public static string GetText1235()
		{
			return CachedStrings[1235] ?? DecodeAndCache(1235, 14070, 8);
		}

		public static string GetText1236()
		{
			return CachedStrings[1236] ?? DecodeAndCache(1236, 14078, 8);
		}

		public static string GetText1237()
		{
			return CachedStrings[1237] ?? DecodeAndCache(1237, 14086, 8);
		}

		public static string GetText1238()
		{
			return CachedStrings[1238] ?? DecodeAndCache(1238, 14094, 8);
		}

		public static string GetText1239()
		{
			return CachedStrings[1239] ?? DecodeAndCache(1239, 14102, 8);
		}

		public static string GetText1240()
		{
			// 14110 = 13054 + 8 × 132.
			return CachedStrings[1240] ?? DecodeAndCache(1240, 14110, 8);
		}

		public static string GetText1241()
		{
			return CachedStrings[1241] ?? DecodeAndCache(1241, 14118, 8);
		}

		public static string GetText1242()
		{
			return CachedStrings[1242] ?? DecodeAndCache(1242, 14126, 8);
		}

		public static string GetText1243()
		{
			return CachedStrings[1243] ?? DecodeAndCache(1243, 14134, 8);
		}

		public static string GetText1244()
		{
			return CachedStrings[1244] ?? DecodeAndCache(1244, 14142, 8);
		}

		public static string GetText1245()
		{
			return CachedStrings[1245] ?? DecodeAndCache(1245, 14150, 8);
		}

		public static string GetText1246()
		{
			return CachedStrings[1246] ?? DecodeAndCache(1246, 14158, 8);
		}

		public static string GetText1247()
		{
			return CachedStrings[1247] ?? DecodeAndCache(1247, 14166, 8);
		}

		public static string GetText1248()
		{
			return CachedStrings[1248] ?? DecodeAndCache(1248, 14174, 8);
		}

		public static string GetText1249()
		{
			return CachedStrings[1249] ?? DecodeAndCache(1249, 14182, 8);
		}

		public static string GetText1250()
		{
			// 14190 = 13054 + 8 × 142.
			return CachedStrings[1250] ?? DecodeAndCache(1250, 14190, 8);
		}

		public static string GetText1251()
		{
			return CachedStrings[1251] ?? DecodeAndCache(1251, 14198, 8);
		}

		public static string GetText1252()
		{
			return CachedStrings[1252] ?? DecodeAndCache(1252, 14206, 8);
		}

		public static string GetText1253()
		{
			return CachedStrings[1253] ?? DecodeAndCache(1253, 14214, 8);
		}

		public static string GetText1254()
		{
			return CachedStrings[1254] ?? DecodeAndCache(1254, 14222, 8);
		}

		public static string GetText1255()
		{
			return CachedStrings[1255] ?? DecodeAndCache(1255, 14230, 8);
		}

		public static string GetText1256()
		{
			return CachedStrings[1256] ?? DecodeAndCache(1256, 14238, 8);
		}

		public static string GetText1257()
		{
			return CachedStrings[1257] ?? DecodeAndCache(1257, 14246, 8);
		}

		public static string GetText1258()
		{
			return CachedStrings[1258] ?? DecodeAndCache(1258, 14254, 8);
		}

		public static string GetText1259()
		{
			return CachedStrings[1259] ?? DecodeAndCache(1259, 14262, 8);
		}

		public static string GetText1260()
		{
			// 14270 = 13054 + 8 × 152.
			return CachedStrings[1260] ?? DecodeAndCache(1260, 14270, 8);
		}

		public static string GetText1261()
		{
			return CachedStrings[1261] ?? DecodeAndCache(1261, 14278, 8);
		}

		public static string GetText1262()
		{
			return CachedStrings[1262] ?? DecodeAndCache(1262, 14286, 8);
		}

		public static string GetText1263()
		{
			return CachedStrings[1263] ?? DecodeAndCache(1263, 14294, 8);
		}

		public static string GetText1264()
		{
			return CachedStrings[1264] ?? DecodeAndCache(1264, 14302, 8);
		}

		public static string GetText1265()
		{
			return CachedStrings[1265] ?? DecodeAndCache(1265, 14310, 8);
		}

		public static string GetText1266()
		{
			return CachedStrings[1266] ?? DecodeAndCache(1266, 14318, 8);
		}

		public static string GetText1267()
		{
			return CachedStrings[1267] ?? DecodeAndCache(1267, 14326, 8);
		}

		public static string GetText1268()
		{
			return CachedStrings[1268] ?? DecodeAndCache(1268, 14334, 8);
		}

		public static string GetText1269()
		{
			return CachedStrings[1269] ?? DecodeAndCache(1269, 14342, 8);
		}

		public static string GetText1270()
		{
			// 14350 = 13054 + 8 × 162.
			return CachedStrings[1270] ?? DecodeAndCache(1270, 14350, 8);
		}

		public static string GetText1271()
		{
			return CachedStrings[1271] ?? DecodeAndCache(1271, 14358, 8);
		}

		public static string GetText1272()
		{
			return CachedStrings[1272] ?? DecodeAndCache(1272, 14366, 8);
		}

		public static string GetText1273()
		{
			return CachedStrings[1273] ?? DecodeAndCache(1273, 14374, 8);
		}

		public static string GetText1274()
		{
			return CachedStrings[1274] ?? DecodeAndCache(1274, 14382, 8);
		}

		public static string GetText1275()
		{
			return CachedStrings[1275] ?? DecodeAndCache(1275, 14390, 8);
		}

		public static string GetText1276()
		{
			return CachedStrings[1276] ?? DecodeAndCache(1276, 14398, 8);
		}

		public static string GetText1277()
		{
			return CachedStrings[1277] ?? DecodeAndCache(1277, 14406, 8);
		}

		public static string GetText1278()
		{
			return CachedStrings[1278] ?? DecodeAndCache(1278, 14414, 8);
		}

		public static string GetText1279()
		{
			return CachedStrings[1279] ?? DecodeAndCache(1279, 14422, 8);
		}

		public static string GetText1280()
		{
			// 14430 = 13054 + 8 × 172.
			return CachedStrings[1280] ?? DecodeAndCache(1280, 14430, 8);
		}

		public static string GetText1281()
		{
			return CachedStrings[1281] ?? DecodeAndCache(1281, 14438, 8);
		}

		public static string GetText1282()
		{
			return CachedStrings[1282] ?? DecodeAndCache(1282, 14446, 8);
		}

		public static string GetText1283()
		{
			return CachedStrings[1283] ?? DecodeAndCache(1283, 14454, 8);
		}

		public static string GetText1284()
		{
			return CachedStrings[1284] ?? DecodeAndCache(1284, 14462, 8);
		}

		public static string GetText1285()
		{
			return CachedStrings[1285] ?? DecodeAndCache(1285, 14470, 8);
		}

		public static string GetText1286()
		{
			return CachedStrings[1286] ?? DecodeAndCache(1286, 14478, 8);
		}

		public static string GetText1287()
		{
			return CachedStrings[1287] ?? DecodeAndCache(1287, 14486, 8);
		}

		public static string GetText1288()
		{
			return CachedStrings[1288] ?? DecodeAndCache(1288, 14494, 8);
		}

		public static string GetText1289()
		{
			return CachedStrings[1289] ?? DecodeAndCache(1289, 14502, 8);
		}

		public static string GetText1290()
		{
			// 14510 = 13054 + 8 × 182.
			return CachedStrings[1290] ?? DecodeAndCache(1290, 14510, 8);
		}

		public static string GetText1291()
		{
			return CachedStrings[1291] ?? DecodeAndCache(1291, 14518, 8);
		}

		public static string GetText1292()
		{
			return CachedStrings[1292] ?? DecodeAndCache(1292, 14526, 8);
		}

		public static string GetText1293()
		{
			return CachedStrings[1293] ?? DecodeAndCache(1293, 14534, 8);
		}

		public static string GetText1294()
		{
			return CachedStrings[1294] ?? DecodeAndCache(1294, 14542, 8);
		}

		public static string GetText1295()
		{
			return CachedStrings[1295] ?? DecodeAndCache(1295, 14550, 8);
		}

		public static string GetText1296()
		{
			return CachedStrings[1296] ?? DecodeAndCache(1296, 14558, 8);
		}

		public static string GetText1297()
		{
			return CachedStrings[1297] ?? DecodeAndCache(1297, 14566, 8);
		}

		public static string GetText1298()
		{
			return CachedStrings[1298] ?? DecodeAndCache(1298, 14574, 8);
		}

		public static string GetText1299()
		{
			return CachedStrings[1299] ?? DecodeAndCache(1299, 14582, 8);
		}

		public static string GetText1300()
		{
			// 14590 = 13054 + 8 × 192, covering bytes 14590 through 14597.
			return CachedStrings[1300] ?? DecodeAndCache(1300, 14590, 8);
		}

		public static string GetText1301()
		{
			return CachedStrings[1301] ?? DecodeAndCache(1301, 14598, 8);
		}

		public static string GetText1302()
		{
			return CachedStrings[1302] ?? DecodeAndCache(1302, 14606, 8);
		}

		public static string GetText1303()
		{
			return CachedStrings[1303] ?? DecodeAndCache(1303, 14614, 8);
		}

		public static string GetText1304()
		{
			return CachedStrings[1304] ?? DecodeAndCache(1304, 14622, 8);
		}

		public static string GetText1305()
		{
			return CachedStrings[1305] ?? DecodeAndCache(1305, 14630, 8);
		}

		public static string GetText1306()
		{
			return CachedStrings[1306] ?? DecodeAndCache(1306, 14638, 8);
		}

		public static string GetText1307()
		{
			return CachedStrings[1307] ?? DecodeAndCache(1307, 14646, 8);
		}

		public static string GetText1308()
		{
			return CachedStrings[1308] ?? DecodeAndCache(1308, 14654, 8);
		}

		public static string GetText1309()
		{
			return CachedStrings[1309] ?? DecodeAndCache(1309, 14662, 8);
		}

		public static string GetText1310()
		{
			// 14670 = 13054 + 8 × 202.
			return CachedStrings[1310] ?? DecodeAndCache(1310, 14670, 8);
		}

		public static string GetText1311()
		{
			return CachedStrings[1311] ?? DecodeAndCache(1311, 14678, 8);
		}

		public static string GetText1312()
		{
			return CachedStrings[1312] ?? DecodeAndCache(1312, 14686, 8);
		}

		public static string GetText1313()
		{
			return CachedStrings[1313] ?? DecodeAndCache(1313, 14694, 8);
		}

		public static string GetText1314()
		{
			return CachedStrings[1314] ?? DecodeAndCache(1314, 14702, 8);
		}

		public static string GetText1315()
		{
			return CachedStrings[1315] ?? DecodeAndCache(1315, 14710, 8);
		}

		public static string GetText1316()
		{
			return CachedStrings[1316] ?? DecodeAndCache(1316, 14718, 8);
		}

		public static string GetText1317()
		{
			return CachedStrings[1317] ?? DecodeAndCache(1317, 14726, 8);
		}

		public static string GetText1318()
		{
			return CachedStrings[1318] ?? DecodeAndCache(1318, 14734, 8);
		}

		public static string GetText1319()
		{
			return CachedStrings[1319] ?? DecodeAndCache(1319, 14742, 8);
		}

		public static string GetText1320()
		{
			// 14750 = 13054 + 8 × 212.
			return CachedStrings[1320] ?? DecodeAndCache(1320, 14750, 8);
		}

		public static string GetText1321()
		{
			return CachedStrings[1321] ?? DecodeAndCache(1321, 14758, 8);
		}

		public static string GetText1322()
		{
			return CachedStrings[1322] ?? DecodeAndCache(1322, 14766, 8);
		}

		public static string GetText1323()
		{
			return CachedStrings[1323] ?? DecodeAndCache(1323, 14774, 8);
		}

		public static string GetText1324()
		{
			return CachedStrings[1324] ?? DecodeAndCache(1324, 14782, 8);
		}

		public static string GetText1325()
		{
			return CachedStrings[1325] ?? DecodeAndCache(1325, 14790, 8);
		}

		public static string GetText1326()
		{
			return CachedStrings[1326] ?? DecodeAndCache(1326, 14798, 8);
		}

		public static string GetText1327()
		{
			return CachedStrings[1327] ?? DecodeAndCache(1327, 14806, 8);
		}

		public static string GetText1328()
		{
			return CachedStrings[1328] ?? DecodeAndCache(1328, 14814, 8);
		}

		public static string GetText1329()
		{
			return CachedStrings[1329] ?? DecodeAndCache(1329, 14822, 8);
		}

		public static string GetText1330()
		{
			// 14830 = 13054 + 8 × 222.
			return CachedStrings[1330] ?? DecodeAndCache(1330, 14830, 8);
		}

		public static string GetText1331()
		{
			return CachedStrings[1331] ?? DecodeAndCache(1331, 14838, 8);
		}

		public static string GetText1332()
		{
			return CachedStrings[1332] ?? DecodeAndCache(1332, 14846, 8);
		}

		public static string GetText1333()
		{
			return CachedStrings[1333] ?? DecodeAndCache(1333, 14854, 8);
		}

		public static string GetText1334()
		{
			return CachedStrings[1334] ?? DecodeAndCache(1334, 14862, 8);
		}

		public static string GetText1335()
		{
			return CachedStrings[1335] ?? DecodeAndCache(1335, 14870, 8);
		}

		public static string GetText1336()
		{
			// Last index before the skip: 14878 = 13054 + 8 × 228, ending at 14885.
			return CachedStrings[1336] ?? DecodeAndCache(1336, 14878, 8);
		}

		/// <summary>
		/// No getter here passes index 1337. GetText1338 still starts at 14886, right after
		/// GetText1336's range, so the byte offsets stay contiguous while the slot indexes skip
		/// one.
		/// </summary>
		public static string GetText1338()
		{
			// 14886 = 14878 + 8. From here the start is 14886 + 8 × (index − 1338), up to the
			// 12-byte range at index 1351.
			return CachedStrings[1338] ?? DecodeAndCache(1338, 14886, 8);
		}

		public static string GetText1339()
		{
			// 14894 = 14886 + 8.
			return CachedStrings[1339] ?? DecodeAndCache(1339, 14894, 8);
		}

		public static string GetText1340()
		{
			return CachedStrings[1340] ?? DecodeAndCache(1340, 14902, 8);
		}

		public static string GetText1341()
		{
			return CachedStrings[1341] ?? DecodeAndCache(1341, 14910, 8);
		}

		public static string GetText1342()
		{
			return CachedStrings[1342] ?? DecodeAndCache(1342, 14918, 8);
		}

		public static string GetText1343()
		{
			return CachedStrings[1343] ?? DecodeAndCache(1343, 14926, 8);
		}

		public static string GetText1344()
		{
			return CachedStrings[1344] ?? DecodeAndCache(1344, 14934, 8);
		}

		public static string GetText1345()
		{
			return CachedStrings[1345] ?? DecodeAndCache(1345, 14942, 8);
		}

		public static string GetText1346()
		{
			return CachedStrings[1346] ?? DecodeAndCache(1346, 14950, 8);
		}

		public static string GetText1347()
		{
			return CachedStrings[1347] ?? DecodeAndCache(1347, 14958, 8);
		}

		public static string GetText1348()
		{
			return CachedStrings[1348] ?? DecodeAndCache(1348, 14966, 8);
		}

		public static string GetText1349()
		{
			return CachedStrings[1349] ?? DecodeAndCache(1349, 14974, 8);
		}

		public static string GetText1350()
		{
			// 14982 = 14886 + 8 × 12, the last 8-byte range before the 12-byte one.
			return CachedStrings[1350] ?? DecodeAndCache(1350, 14982, 8);
		}

		public static string GetText1351()
		{
			// Takes 12 bytes from 14990, covering 14990 through 15001. Its start still follows the
			// rule: 14886 + 8 × 13 = 14990.
			return CachedStrings[1351] ?? DecodeAndCache(1351, 14990, 12);
		}

		public static string GetText1352()
		{
			// 15002 = 14990 + 12, so the extra 4 bytes shift every later start by 4 compared with
			// the all-8 rule.
			return CachedStrings[1352] ?? DecodeAndCache(1352, 15002, 8);
		}

		public static string GetText1353()
		{
			return CachedStrings[1353] ?? DecodeAndCache(1353, 15010, 8);
		}

		public static string GetText1354()
		{
			return CachedStrings[1354] ?? DecodeAndCache(1354, 15018, 8);
		}

		public static string GetText1355()
		{
			return CachedStrings[1355] ?? DecodeAndCache(1355, 15026, 8);
		}

		public static string GetText1356()
		{
			return CachedStrings[1356] ?? DecodeAndCache(1356, 15034, 8);
		}

		public static string GetText1357()
		{
			return CachedStrings[1357] ?? DecodeAndCache(1357, 15042, 8);
		}

		public static string GetText1358()
		{
			return CachedStrings[1358] ?? DecodeAndCache(1358, 15050, 8);
		}

		public static string GetText1359()
		{
			return CachedStrings[1359] ?? DecodeAndCache(1359, 15058, 8);
		}

		public static string GetText1360()
		{
			return CachedStrings[1360] ?? DecodeAndCache(1360, 15066, 8);
		}

		public static string GetText1361()
		{
			// 15074 = 15002 + 8 × 9.
			return CachedStrings[1361] ?? DecodeAndCache(1361, 15074, 8);
		}

		public static string GetText1362()
		{
			// The second 12-byte range, 15082 through 15093; 15082 = 15074 + 8.
			return CachedStrings[1362] ?? DecodeAndCache(1362, 15082, 12);
		}

		public static string GetText1363()
		{
			// 15094 = 15082 + 12. From here the start is 15094 + 8 × (index − 1363) to the end of
			// this run at index 1499.
			return CachedStrings[1363] ?? DecodeAndCache(1363, 15094, 8);
		}

		public static string GetText1364()
		{
			return CachedStrings[1364] ?? DecodeAndCache(1364, 15102, 8);
		}

		public static string GetText1365()
		{
			return CachedStrings[1365] ?? DecodeAndCache(1365, 15110, 8);
		}

		public static string GetText1366()
		{
			return CachedStrings[1366] ?? DecodeAndCache(1366, 15118, 8);
		}

		public static string GetText1367()
		{
			return CachedStrings[1367] ?? DecodeAndCache(1367, 15126, 8);
		}

		public static string GetText1368()
		{
			return CachedStrings[1368] ?? DecodeAndCache(1368, 15134, 8);
		}

		public static string GetText1369()
		{
			return CachedStrings[1369] ?? DecodeAndCache(1369, 15142, 8);
		}

		public static string GetText1370()
		{
			// 15150 = 15094 + 8 × 7.
			return CachedStrings[1370] ?? DecodeAndCache(1370, 15150, 8);
		}

		public static string GetText1371()
		{
			return CachedStrings[1371] ?? DecodeAndCache(1371, 15158, 8);
		}

		public static string GetText1372()
		{
			return CachedStrings[1372] ?? DecodeAndCache(1372, 15166, 8);
		}

		public static string GetText1373()
		{
			return CachedStrings[1373] ?? DecodeAndCache(1373, 15174, 8);
		}

		public static string GetText1374()
		{
			return CachedStrings[1374] ?? DecodeAndCache(1374, 15182, 8);
		}

		public static string GetText1375()
		{
			return CachedStrings[1375] ?? DecodeAndCache(1375, 15190, 8);
		}

		public static string GetText1376()
		{
			return CachedStrings[1376] ?? DecodeAndCache(1376, 15198, 8);
		}

		public static string GetText1377()
		{
			return CachedStrings[1377] ?? DecodeAndCache(1377, 15206, 8);
		}

		public static string GetText1378()
		{
			return CachedStrings[1378] ?? DecodeAndCache(1378, 15214, 8);
		}

		public static string GetText1379()
		{
			return CachedStrings[1379] ?? DecodeAndCache(1379, 15222, 8);
		}

		public static string GetText1380()
		{
			// 15230 = 15094 + 8 × 17.
			return CachedStrings[1380] ?? DecodeAndCache(1380, 15230, 8);
		}

		public static string GetText1381()
		{
			return CachedStrings[1381] ?? DecodeAndCache(1381, 15238, 8);
		}

		public static string GetText1382()
		{
			return CachedStrings[1382] ?? DecodeAndCache(1382, 15246, 8);
		}

		public static string GetText1383()
		{
			return CachedStrings[1383] ?? DecodeAndCache(1383, 15254, 8);
		}

		public static string GetText1384()
		{
			return CachedStrings[1384] ?? DecodeAndCache(1384, 15262, 8);
		}

		public static string GetText1385()
		{
			return CachedStrings[1385] ?? DecodeAndCache(1385, 15270, 8);
		}

		public static string GetText1386()
		{
			return CachedStrings[1386] ?? DecodeAndCache(1386, 15278, 8);
		}

		public static string GetText1387()
		{
			return CachedStrings[1387] ?? DecodeAndCache(1387, 15286, 8);
		}

		public static string GetText1388()
		{
			return CachedStrings[1388] ?? DecodeAndCache(1388, 15294, 8);
		}

		public static string GetText1389()
		{
			return CachedStrings[1389] ?? DecodeAndCache(1389, 15302, 8);
		}

		public static string GetText1390()
		{
			// 15310 = 15094 + 8 × 27.
			return CachedStrings[1390] ?? DecodeAndCache(1390, 15310, 8);
		}

		public static string GetText1391()
		{
			return CachedStrings[1391] ?? DecodeAndCache(1391, 15318, 8);
		}

		public static string GetText1392()
		{
			return CachedStrings[1392] ?? DecodeAndCache(1392, 15326, 8);
		}

		public static string GetText1393()
		{
			return CachedStrings[1393] ?? DecodeAndCache(1393, 15334, 8);
		}

		public static string GetText1394()
		{
			return CachedStrings[1394] ?? DecodeAndCache(1394, 15342, 8);
		}

		public static string GetText1395()
		{
			return CachedStrings[1395] ?? DecodeAndCache(1395, 15350, 8);
		}

		public static string GetText1396()
		{
			return CachedStrings[1396] ?? DecodeAndCache(1396, 15358, 8);
		}

		public static string GetText1397()
		{
			return CachedStrings[1397] ?? DecodeAndCache(1397, 15366, 8);
		}

		public static string GetText1398()
		{
			return CachedStrings[1398] ?? DecodeAndCache(1398, 15374, 8);
		}

		public static string GetText1399()
		{
			return CachedStrings[1399] ?? DecodeAndCache(1399, 15382, 8);
		}

		public static string GetText1400()
		{
			// 15390 = 15094 + 8 × 37.
			return CachedStrings[1400] ?? DecodeAndCache(1400, 15390, 8);
		}

		public static string GetText1401()
		{
			return CachedStrings[1401] ?? DecodeAndCache(1401, 15398, 8);
		}

		public static string GetText1402()
		{
			return CachedStrings[1402] ?? DecodeAndCache(1402, 15406, 8);
		}

		public static string GetText1403()
		{
			return CachedStrings[1403] ?? DecodeAndCache(1403, 15414, 8);
		}

		public static string GetText1404()
		{
			return CachedStrings[1404] ?? DecodeAndCache(1404, 15422, 8);
		}

		public static string GetText1405()
		{
			return CachedStrings[1405] ?? DecodeAndCache(1405, 15430, 8);
		}

		public static string GetText1406()
		{
			return CachedStrings[1406] ?? DecodeAndCache(1406, 15438, 8);
		}

		public static string GetText1407()
		{
			return CachedStrings[1407] ?? DecodeAndCache(1407, 15446, 8);
		}

		public static string GetText1408()
		{
			return CachedStrings[1408] ?? DecodeAndCache(1408, 15454, 8);
		}

		public static string GetText1409()
		{
			return CachedStrings[1409] ?? DecodeAndCache(1409, 15462, 8);
		}

		public static string GetText1410()
		{
			// 15470 = 15094 + 8 × 47.
			return CachedStrings[1410] ?? DecodeAndCache(1410, 15470, 8);
		}

		public static string GetText1411()
		{
			return CachedStrings[1411] ?? DecodeAndCache(1411, 15478, 8);
		}

		public static string GetText1412()
		{
			return CachedStrings[1412] ?? DecodeAndCache(1412, 15486, 8);
		}

		public static string GetText1413()
		{
			return CachedStrings[1413] ?? DecodeAndCache(1413, 15494, 8);
		}

		public static string GetText1414()
		{
			return CachedStrings[1414] ?? DecodeAndCache(1414, 15502, 8);
		}

		public static string GetText1415()
		{
			return CachedStrings[1415] ?? DecodeAndCache(1415, 15510, 8);
		}

		public static string GetText1416()
		{
			return CachedStrings[1416] ?? DecodeAndCache(1416, 15518, 8);
		}

		public static string GetText1417()
		{
			return CachedStrings[1417] ?? DecodeAndCache(1417, 15526, 8);
		}

		public static string GetText1418()
		{
			return CachedStrings[1418] ?? DecodeAndCache(1418, 15534, 8);
		}

		public static string GetText1419()
		{
			return CachedStrings[1419] ?? DecodeAndCache(1419, 15542, 8);
		}

		public static string GetText1420()
		{
			// 15550 = 15094 + 8 × 57.
			return CachedStrings[1420] ?? DecodeAndCache(1420, 15550, 8);
		}

		public static string GetText1421()
		{
			return CachedStrings[1421] ?? DecodeAndCache(1421, 15558, 8);
		}

		public static string GetText1422()
		{
			return CachedStrings[1422] ?? DecodeAndCache(1422, 15566, 8);
		}

		public static string GetText1423()
		{
			return CachedStrings[1423] ?? DecodeAndCache(1423, 15574, 8);
		}

		public static string GetText1424()
		{
			return CachedStrings[1424] ?? DecodeAndCache(1424, 15582, 8);
		}

		public static string GetText1425()
		{
			return CachedStrings[1425] ?? DecodeAndCache(1425, 15590, 8);
		}

		public static string GetText1426()
		{
			return CachedStrings[1426] ?? DecodeAndCache(1426, 15598, 8);
		}

		public static string GetText1427()
		{
			return CachedStrings[1427] ?? DecodeAndCache(1427, 15606, 8);
		}

		public static string GetText1428()
		{
			return CachedStrings[1428] ?? DecodeAndCache(1428, 15614, 8);
		}

		public static string GetText1429()
		{
			return CachedStrings[1429] ?? DecodeAndCache(1429, 15622, 8);
		}

		public static string GetText1430()
		{
			// 15630 = 15094 + 8 × 67.
			return CachedStrings[1430] ?? DecodeAndCache(1430, 15630, 8);
		}

		public static string GetText1431()
		{
			return CachedStrings[1431] ?? DecodeAndCache(1431, 15638, 8);
		}

		public static string GetText1432()
		{
			return CachedStrings[1432] ?? DecodeAndCache(1432, 15646, 8);
		}

		public static string GetText1433()
		{
			return CachedStrings[1433] ?? DecodeAndCache(1433, 15654, 8);
		}

		public static string GetText1434()
		{
			return CachedStrings[1434] ?? DecodeAndCache(1434, 15662, 8);
		}

		public static string GetText1435()
		{
			return CachedStrings[1435] ?? DecodeAndCache(1435, 15670, 8);
		}

		public static string GetText1436()
		{
			return CachedStrings[1436] ?? DecodeAndCache(1436, 15678, 8);
		}

		public static string GetText1437()
		{
			return CachedStrings[1437] ?? DecodeAndCache(1437, 15686, 8);
		}

		public static string GetText1438()
		{
			return CachedStrings[1438] ?? DecodeAndCache(1438, 15694, 8);
		}

		public static string GetText1439()
		{
			return CachedStrings[1439] ?? DecodeAndCache(1439, 15702, 8);
		}

		public static string GetText1440()
		{
			// 15710 = 15094 + 8 × 77.
			return CachedStrings[1440] ?? DecodeAndCache(1440, 15710, 8);
		}

		public static string GetText1441()
		{
			return CachedStrings[1441] ?? DecodeAndCache(1441, 15718, 8);
		}

		public static string GetText1442()
		{
			return CachedStrings[1442] ?? DecodeAndCache(1442, 15726, 8);
		}

		public static string GetText1443()
		{
			return CachedStrings[1443] ?? DecodeAndCache(1443, 15734, 8);
		}

		public static string GetText1444()
		{
			return CachedStrings[1444] ?? DecodeAndCache(1444, 15742, 8);
		}

		public static string GetText1445()
		{
			return CachedStrings[1445] ?? DecodeAndCache(1445, 15750, 8);
		}

		public static string GetText1446()
		{
			return CachedStrings[1446] ?? DecodeAndCache(1446, 15758, 8);
		}

		public static string GetText1447()
		{
			return CachedStrings[1447] ?? DecodeAndCache(1447, 15766, 8);
		}

		public static string GetText1448()
		{
			return CachedStrings[1448] ?? DecodeAndCache(1448, 15774, 8);
		}

		public static string GetText1449()
		{
			return CachedStrings[1449] ?? DecodeAndCache(1449, 15782, 8);
		}

		public static string GetText1450()
		{
			// 15790 = 15094 + 8 × 87.
			return CachedStrings[1450] ?? DecodeAndCache(1450, 15790, 8);
		}

		public static string GetText1451()
		{
			return CachedStrings[1451] ?? DecodeAndCache(1451, 15798, 8);
		}

		public static string GetText1452()
		{
			return CachedStrings[1452] ?? DecodeAndCache(1452, 15806, 8);
		}

		public static string GetText1453()
		{
			return CachedStrings[1453] ?? DecodeAndCache(1453, 15814, 8);
		}

		public static string GetText1454()
		{
			return CachedStrings[1454] ?? DecodeAndCache(1454, 15822, 8);
		}

		public static string GetText1455()
		{
			return CachedStrings[1455] ?? DecodeAndCache(1455, 15830, 8);
		}

		public static string GetText1456()
		{
			return CachedStrings[1456] ?? DecodeAndCache(1456, 15838, 8);
		}

		public static string GetText1457()
		{
			return CachedStrings[1457] ?? DecodeAndCache(1457, 15846, 8);
		}

		public static string GetText1458()
		{
			return CachedStrings[1458] ?? DecodeAndCache(1458, 15854, 8);
		}

		public static string GetText1459()
		{
			return CachedStrings[1459] ?? DecodeAndCache(1459, 15862, 8);
		}

		public static string GetText1460()
		{
			// 15870 = 15094 + 8 × 97.
			return CachedStrings[1460] ?? DecodeAndCache(1460, 15870, 8);
		}

		public static string GetText1461()
		{
			return CachedStrings[1461] ?? DecodeAndCache(1461, 15878, 8);
		}

		public static string GetText1462()
		{
			return CachedStrings[1462] ?? DecodeAndCache(1462, 15886, 8);
		}

		public static string GetText1463()
		{
			return CachedStrings[1463] ?? DecodeAndCache(1463, 15894, 8);
		}

		public static string GetText1464()
		{
			return CachedStrings[1464] ?? DecodeAndCache(1464, 15902, 8);
		}

		public static string GetText1465()
		{
			return CachedStrings[1465] ?? DecodeAndCache(1465, 15910, 8);
		}

		public static string GetText1466()
		{
			return CachedStrings[1466] ?? DecodeAndCache(1466, 15918, 8);
		}

		public static string GetText1467()
		{
			return CachedStrings[1467] ?? DecodeAndCache(1467, 15926, 8);
		}

		public static string GetText1468()
		{
			return CachedStrings[1468] ?? DecodeAndCache(1468, 15934, 8);
		}

		public static string GetText1469()
		{
			return CachedStrings[1469] ?? DecodeAndCache(1469, 15942, 8);
		}

		public static string GetText1470()
		{
			// 15950 = 15094 + 8 × 107.
			return CachedStrings[1470] ?? DecodeAndCache(1470, 15950, 8);
		}

		public static string GetText1471()
		{
			return CachedStrings[1471] ?? DecodeAndCache(1471, 15958, 8);
		}

		public static string GetText1472()
		{
			return CachedStrings[1472] ?? DecodeAndCache(1472, 15966, 8);
		}

		public static string GetText1473()
		{
			return CachedStrings[1473] ?? DecodeAndCache(1473, 15974, 8);
		}

		public static string GetText1474()
		{
			return CachedStrings[1474] ?? DecodeAndCache(1474, 15982, 8);
		}

		public static string GetText1475()
		{
			return CachedStrings[1475] ?? DecodeAndCache(1475, 15990, 8);
		}

		public static string GetText1476()
		{
			return CachedStrings[1476] ?? DecodeAndCache(1476, 15998, 8);
		}

		public static string GetText1477()
		{
			return CachedStrings[1477] ?? DecodeAndCache(1477, 16006, 8);
		}

		public static string GetText1478()
		{
			return CachedStrings[1478] ?? DecodeAndCache(1478, 16014, 8);
		}

		public static string GetText1479()
		{
			return CachedStrings[1479] ?? DecodeAndCache(1479, 16022, 8);
		}

		public static string GetText1480()
		{
			// 16030 = 15094 + 8 × 117.
			return CachedStrings[1480] ?? DecodeAndCache(1480, 16030, 8);
		}

		public static string GetText1481()
		{
			return CachedStrings[1481] ?? DecodeAndCache(1481, 16038, 8);
		}

		public static string GetText1482()
		{
			return CachedStrings[1482] ?? DecodeAndCache(1482, 16046, 8);
		}

		public static string GetText1483()
		{
			return CachedStrings[1483] ?? DecodeAndCache(1483, 16054, 8);
		}

		public static string GetText1484()
		{
			return CachedStrings[1484] ?? DecodeAndCache(1484, 16062, 8);
		}

		public static string GetText1485()
		{
			return CachedStrings[1485] ?? DecodeAndCache(1485, 16070, 8);
		}

		public static string GetText1486()
		{
			return CachedStrings[1486] ?? DecodeAndCache(1486, 16078, 8);
		}

		public static string GetText1487()
		{
			return CachedStrings[1487] ?? DecodeAndCache(1487, 16086, 8);
		}

		public static string GetText1488()
		{
			return CachedStrings[1488] ?? DecodeAndCache(1488, 16094, 8);
		}

		public static string GetText1489()
		{
			return CachedStrings[1489] ?? DecodeAndCache(1489, 16102, 8);
		}

		public static string GetText1490()
		{
			// 16110 = 15094 + 8 × 127.
			return CachedStrings[1490] ?? DecodeAndCache(1490, 16110, 8);
		}

		public static string GetText1491()
		{
			return CachedStrings[1491] ?? DecodeAndCache(1491, 16118, 8);
		}

		public static string GetText1492()
		{
			return CachedStrings[1492] ?? DecodeAndCache(1492, 16126, 8);
		}

		public static string GetText1493()
		{
			return CachedStrings[1493] ?? DecodeAndCache(1493, 16134, 8);
		}

		public static string GetText1494()
		{
			return CachedStrings[1494] ?? DecodeAndCache(1494, 16142, 8);
		}

		public static string GetText1495()
		{
			return CachedStrings[1495] ?? DecodeAndCache(1495, 16150, 8);
		}

		public static string GetText1496()
		{
			return CachedStrings[1496] ?? DecodeAndCache(1496, 16158, 8);
		}

		public static string GetText1497()
		{
			return CachedStrings[1497] ?? DecodeAndCache(1497, 16166, 8);
		}

		public static string GetText1498()
		{
			return CachedStrings[1498] ?? DecodeAndCache(1498, 16174, 8);
		}

		public static string GetText1499()
		{
			// Ends this run at 16182 + 8 = 16190, the start that GetText1727 passes. The bytes
			// stay contiguous even though the indexes jump from 1499 to 1727.
			return CachedStrings[1499] ?? DecodeAndCache(1499, 16182, 8);
		}

		/// <summary>
		/// Opens the final run, indexes 1727 to 1775, each range 8 bytes long from 16190, so the
		/// start is 16190 + 8 × (index − 1727).
		/// </summary>
		public static string GetText1727()
		{
			// Slot 1727, bytes 16190 through 16197.
			return CachedStrings[1727] ?? DecodeAndCache(1727, 16190, 8);
		}

		public static string GetText1728()
		{
			return CachedStrings[1728] ?? DecodeAndCache(1728, 16198, 8);
		}

		public static string GetText1729()
		{
			return CachedStrings[1729] ?? DecodeAndCache(1729, 16206, 8);
		}

		public static string GetText1730()
		{
			return CachedStrings[1730] ?? DecodeAndCache(1730, 16214, 8);
		}

		public static string GetText1731()
		{
			return CachedStrings[1731] ?? DecodeAndCache(1731, 16222, 8);
		}

		public static string GetText1732()
		{
			return CachedStrings[1732] ?? DecodeAndCache(1732, 16230, 8);
		}

		public static string GetText1733()
		{
			// 16238 = 16190 + 8 × 6. The numbered getters stop here, and the named ones carry on
			// at slot 1734.
			return CachedStrings[1733] ?? DecodeAndCache(1733, 16238, 8);
		}

		/// <summary>
		/// The named getters keep the same slot-and-offset scheme as the numbered ones, continuing
		/// from slot 1734 and byte 16246.
		/// </summary>
		public static string GetAllTablesText()
		{
			// Slot 1734 at 16246 = 16238 + 8.
			return CachedStrings[1734] ?? DecodeAndCache(1734, 16246, 8);
		}

		public static string GetBoolFallback()
		{
			// Slot 1735, bytes 16254 through 16261.
			return CachedStrings[1735] ?? DecodeAndCache(1735, 16254, 8);
		}

		public static string GetColumnPrefix()
		{
			// Slot 1736 at 16262 = 16190 + 8 × 9.
			return CachedStrings[1736] ?? DecodeAndCache(1736, 16262, 8);
		}

		public static string GetColumnSeparator()
		{
			return CachedStrings[1737] ?? DecodeAndCache(1737, 16270, 8);
		}

		public static string GetCsvExtension()
		{
			// Slot 1738 at 16278 = 16190 + 88.
			return CachedStrings[1738] ?? DecodeAndCache(1738, 16278, 8);
		}

		public static string GetDash()
		{
			return CachedStrings[1739] ?? DecodeAndCache(1739, 16286, 8);
		}

		public static string GetExcludedSuffix()
		{
			// Slot 1740 at 16294.
			return CachedStrings[1740] ?? DecodeAndCache(1740, 16294, 8);
		}

		public static string GetExportFolder()
		{
			// Slot 1741 at 16302.
			return CachedStrings[1741] ?? DecodeAndCache(1741, 16302, 8);
		}

		public static string GetFileNotFoundMessage()
		{
			// Slot 1742 at 16310, bytes 16310 through 16317.
			return CachedStrings[1742] ?? DecodeAndCache(1742, 16310, 8);
		}

		public static string GetImageKey01()
		{
			// Slot 1743 at 16318, the first of the GetImageKey getters.
			return CachedStrings[1743] ?? DecodeAndCache(1743, 16318, 8);
		}

		public static string GetImageKey02()
		{
			return CachedStrings[1744] ?? DecodeAndCache(1744, 16326, 8);
		}

		public static string GetImageKey03()
		{
			// Slot 1745 at 16334.
			return CachedStrings[1745] ?? DecodeAndCache(1745, 16334, 8);
		}

		public static string GetImageKey07()
		{
			// The number in this getter's name does not follow the slot: it reads slot 1746, the
			// one right after GetImageKey03's slot 1745, at byte 16342.
			return CachedStrings[1746] ?? DecodeAndCache(1746, 16342, 8);
		}

		public static string GetImageKey08()
		{
			return CachedStrings[1747] ?? DecodeAndCache(1747, 16350, 8);
		}

		public static string GetImageKey09()
		{
			return CachedStrings[1748] ?? DecodeAndCache(1748, 16358, 8);
		}

		public static string GetImageKey10()
		{
			return CachedStrings[1749] ?? DecodeAndCache(1749, 16366, 8);
		}

		public static string GetImageKey11()
		{
			return CachedStrings[1750] ?? DecodeAndCache(1750, 16374, 8);
		}

		public static string GetImageKey12()
		{
			// Slot 1751 at 16382.
			return CachedStrings[1751] ?? DecodeAndCache(1751, 16382, 8);
		}

		public static string GetImageKey14()
		{
			// Slot 1752 at 16390. No getter named GetImageKey13 sits between this one and
			// GetImageKey12, yet the slots are consecutive.
			return CachedStrings[1752] ?? DecodeAndCache(1752, 16390, 8);
		}

		public static string GetImageKey15()
		{
			return CachedStrings[1753] ?? DecodeAndCache(1753, 16398, 8);
		}

		public static string GetImageKey16()
		{
			// Slot 1754 at 16406.
			return CachedStrings[1754] ?? DecodeAndCache(1754, 16406, 8);
		}

		public static string GetImageKey18()
		{
			// Slot 1755 at 16414, directly after GetImageKey16.
			return CachedStrings[1755] ?? DecodeAndCache(1755, 16414, 8);
		}

		public static string GetImageKey19()
		{
			return CachedStrings[1756] ?? DecodeAndCache(1756, 16422, 8);
		}

		public static string GetImageKey20()
		{
			return CachedStrings[1757] ?? DecodeAndCache(1757, 16430, 8);
		}

		public static string GetImageKey21()
		{
			// Slot 1758 at 16438, the last of the GetImageKey getters.
			return CachedStrings[1758] ?? DecodeAndCache(1758, 16438, 8);
		}

		public static string GetListTablesLog()
		{
			// Slot 1759 at 16446.
			return CachedStrings[1759] ?? DecodeAndCache(1759, 16446, 8);
		}

		public static string GetMailboxTableName()
		{
			return CachedStrings[1760] ?? DecodeAndCache(1760, 16454, 8);
		}

		public static string GetMatchPattern()
		{
			return CachedStrings[1761] ?? DecodeAndCache(1761, 16462, 8);
		}

		public static string GetNameValueFormat()
		{
			// Slot 1762 at 16470.
			return CachedStrings[1762] ?? DecodeAndCache(1762, 16470, 8);
		}

		public static string GetPaddingChar()
		{
			return CachedStrings[1763] ?? DecodeAndCache(1763, 16478, 8);
		}

		public static string GetQuotedFormat()
		{
			// Slot 1764 at 16486.
			return CachedStrings[1764] ?? DecodeAndCache(1764, 16486, 8);
		}

		public static string GetSplashNotFormText()
		{
			// Slot 1765 at 16494.
			return CachedStrings[1765] ?? DecodeAndCache(1765, 16494, 8);
		}

		public static string GetSplashNotLogSinkText()
		{
			return CachedStrings[1766] ?? DecodeAndCache(1766, 16502, 8);
		}

		public static string GetSplashTypeMissingText()
		{
			return CachedStrings[1767] ?? DecodeAndCache(1767, 16510, 8);
		}

		public static string GetTableKeyword1()
		{
			// Slot 1768 at 16518.
			return CachedStrings[1768] ?? DecodeAndCache(1768, 16518, 8);
		}

		public static string GetTableKeyword2()
		{
			return CachedStrings[1769] ?? DecodeAndCache(1769, 16526, 8);
		}

		public static string GetTableKeyword3()
		{
			// Slot 1770 at 16534.
			return CachedStrings[1770] ?? DecodeAndCache(1770, 16534, 8);
		}

		public static string GetTableListedLog()
		{
			return CachedStrings[1771] ?? DecodeAndCache(1771, 16542, 8);
		}

		public static string GetTableNameKeyword()
		{
			// Slot 1772 at 16550.
			return CachedStrings[1772] ?? DecodeAndCache(1772, 16550, 8);
		}

		public static string GetTempFolderName()
		{
			return CachedStrings[1773] ?? DecodeAndCache(1773, 16558, 8);
		}

		public static string GetTextExtension()
		{
			// Slot 1774 at 16566.
			return CachedStrings[1774] ?? DecodeAndCache(1774, 16566, 8);
		}

		public static string GetValidationPattern()
		{
			// Highest slot and last range. Slot 1775 is the final index of the 1776-slot cache,
			// and 16574 + 8 = 16582 is the length of EncodedBytes, so this range ends at the
			// array's last byte.
			return CachedStrings[1775] ?? DecodeAndCache(1775, 16574, 8);
		}
	}
}

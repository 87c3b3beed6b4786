/*
 * Builds a table that maps numeric result codes to Chinese message texts for a header-error type.
 * Each message sits in a private string field named after its code. The overridden Loading method
 * creates the errors dictionary it shares with AbstractHeaderError if that dictionary is still
 * null, then registers code and message pairs through the inherited ErrorsAdd. This type only
 * fills the table and has no lookup logic of its own. Several texts contain composite-format
 * placeholders such as {0}, which a caller fills with numbers or names before showing the message.
 */
namespace RENNOTIA.API.Melrorix {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// Sealed subclass that only supplies data: per-code message fields, plus the Loading override
    /// that copies them into the errors dictionary held by AbstractHeaderError. It adds no method
    /// for reading a message back, so any lookup by code goes through members of the base type that
    /// work on errors.
    /// </summary>
    public sealed class ResHeaderError : AbstractHeaderError {
		/// <summary>
		/// Fills the inherited errors table from the instance string fields below. Those fields
		/// already hold their texts at any point in the object's life, because C# runs field
		/// initializers before any base constructor body. Even a call made during base construction
		/// therefore reads the final texts and not null.
		/// </summary>
		protected  override void Loading()
        {
            // Creates the dictionary only when none exists yet, so a second call keeps the entries
            // already present instead of starting from an empty table. Whether re-adding a code
            // that is already present is accepted is then decided by ErrorsAdd. Keys are Int64,
            // although every code here fits in an int; for example, 9000045 is far below
            // 2147483647.
            if (errors == null)
                errors = new System.Collections.Generic.Dictionary<System.Int64, System.String>();
            // Codes 0 through 10 cover success and basic request checks: unknown user id, no
            // permission, system error, empty parameter, missing or invalid user name, missing or
            // wrong password, and a missing or invalid token in the request header. Code 0 is
            // registered like any other code, with the success text.
            ErrorsAdd(0, iError_0);
			ErrorsAdd(1, iError_1);
			ErrorsAdd(2, iError_2);
			ErrorsAdd(3, iError_3);
			ErrorsAdd(4, iError_4);
			ErrorsAdd(5, iError_5);
			ErrorsAdd(6, iError_6);
			ErrorsAdd(7, iError_7);
			ErrorsAdd(8, iError_8);
			ErrorsAdd(9, iError_9);
			ErrorsAdd(10, iError_10);
			// Codes 18 to 31 continue the request-level checks: insufficient quota, a malformed
			// request header, agent name and password checks, a non-API user, a banned IP, a batch
			// over 100 items, an invalid account status and a network exception. Codes 11 to 17,
			// 19 and 21 get no entry, and codes 27 and 28 are registered near the end of this
			// method instead of here.
			ErrorsAdd(18, iError_18);
			ErrorsAdd(20, iError_20);
			ErrorsAdd(22, iError_22);
			ErrorsAdd(23, iError_23);
			ErrorsAdd(24, iError_24);
			ErrorsAdd(25, iError_25);
			ErrorsAdd(26, iError_26);
			ErrorsAdd(29, iError_29);
			ErrorsAdd(30, iError_30);
			ErrorsAdd(31, iError_31);
			// Codes 53 to 56 concern whole-account downloads: an invalid file id, an exception
			// during the download, a file not yet generated, and a download request for the
			// account that is still being processed.
			ErrorsAdd(53, iError_53);
			ErrorsAdd(54, iError_54);
			ErrorsAdd(55, iError_55);
			ErrorsAdd(56, iError_56);
			// The 1000xxx block covers account-level input: budget and its change count, delivery
			// region and IP exclusions. It also covers the startTime window and plan, group,
			// keyword and creative ids, including whether the caller may edit each of them.
			ErrorsAdd(1000002, iError_1000002);
			ErrorsAdd(1000003, iError_1000003);
			ErrorsAdd(1000004, iError_1000004);
			ErrorsAdd(1000005, iError_1000005);
			ErrorsAdd(1000006, iError_1000006);
			ErrorsAdd(1000007, iError_1000007);
			ErrorsAdd(1000008, iError_1000008);
			ErrorsAdd(1000009, iError_1000009);
			ErrorsAdd(1000010, iError_1000010);
			ErrorsAdd(1000011, iError_1000011);
			ErrorsAdd(1000012, iError_1000012);
			ErrorsAdd(1000013, iError_1000013);
			ErrorsAdd(1000014, iError_1000014);
			ErrorsAdd(1000015, iError_1000015);
			ErrorsAdd(1000016, iError_1000016);
			ErrorsAdd(1000017, iError_1000017);
			ErrorsAdd(1000018, iError_1000018);
			ErrorsAdd(1000019, iError_1000019);
			ErrorsAdd(1000020, iError_1000020);
			ErrorsAdd(1000021, iError_1000021);
			ErrorsAdd(1000022, iError_1000022);
			ErrorsAdd(1000023, iError_1000023);
			// Code 1000025 states the account-wide keyword ceiling, written in the text as 500w.
			// Code 1000037 repeats the out-of-range budget wording of 1000003 under a different
			// number, so callers must key on the code and not on the text.
			ErrorsAdd(1000024, iError_1000024);
			ErrorsAdd(1000025, iError_1000025);
			ErrorsAdd(1000037, iError_1000037);
			ErrorsAdd(1000038, iError_1000038);
			// Code 1003001 reports an illegal Type input parameter and is the only entry in the
			// 1003xxx range.
			ErrorsAdd(1003001, iError_1003001);
			// The 1005xxx block validates plans. It checks name presence, length and special
			// characters, integer budget and its range, regions and schedule format. It also
			// checks the per-account plan count, duplicate names against the account and within
			// one batch, and the plan's negative and exact-negative keyword lists.
			ErrorsAdd(1005002, iError_1005002);
			ErrorsAdd(1005003, iError_1005003);
			ErrorsAdd(1005004, iError_1005004);
			ErrorsAdd(1005005, iError_1005005);
			ErrorsAdd(1005006, iError_1005006);
			ErrorsAdd(1005007, iError_1005007);
			ErrorsAdd(1005008, iError_1005008);
			ErrorsAdd(1005009, iError_1005009);
			ErrorsAdd(1005010, iError_1005010);
			ErrorsAdd(1005011, iError_1005011);
			ErrorsAdd(1005012, iError_1005012);
			ErrorsAdd(1005013, iError_1005013);
			// Negative keyword checks 1005014 to 1005020 and exact-negative checks 1005021 to
			// 1005027 form two parallel runs, one for one: empty, special characters, too long,
			// bad format, clash with existing keywords, literal duplicate, and too many.
			ErrorsAdd(1005014, iError_1005014);
			ErrorsAdd(1005015, iError_1005015);
			ErrorsAdd(1005016, iError_1005016);
			ErrorsAdd(1005017, iError_1005017);
			ErrorsAdd(1005018, iError_1005018);
			ErrorsAdd(1005019, iError_1005019);
			ErrorsAdd(1005020, iError_1005020);
			ErrorsAdd(1005021, iError_1005021);
			ErrorsAdd(1005022, iError_1005022);
			ErrorsAdd(1005023, iError_1005023);
			ErrorsAdd(1005024, iError_1005024);
			ErrorsAdd(1005025, iError_1005025);
			ErrorsAdd(1005026, iError_1005026);
			ErrorsAdd(1005027, iError_1005027);
			ErrorsAdd(1005028, iError_1005028);
			ErrorsAdd(1005029, iError_1005029);
			ErrorsAdd(1005030, iError_1005030);
			ErrorsAdd(1005031, iError_1005031);
			ErrorsAdd(1005032, iError_1005032);
			ErrorsAdd(1005033, iError_1005033);
			ErrorsAdd(1005034, iError_1005034);
			ErrorsAdd(1005035, iError_1005035);
			ErrorsAdd(1005036, iError_1005036);
			ErrorsAdd(1005037, iError_1005037);
			ErrorsAdd(1005038, iError_1005038);
			ErrorsAdd(1005039, iError_1005039);
			ErrorsAdd(1005040, iError_1005040);
			// Codes 1005042 to 1005044 follow 1005040, and 1005041 has no entry. Code 1005044
			// limits the plan's mobile bid ratio to 0.00 through 10.00.
			ErrorsAdd(1005042, iError_1005042);
			ErrorsAdd(1005043, iError_1005043);
			ErrorsAdd(1005044, iError_1005044);
			// The 1010xxx block validates promotion groups. It checks name presence, length and
			// characters, numeric bid, group count per plan, duplicate names, and pending reviews
			// inside the group. It also checks group-level negative and exact-negative keywords.
			// Codes 1010018 to 1010029 and 1010047 have no entry.
			ErrorsAdd(1010002, iError_1010002);
			ErrorsAdd(1010003, iError_1010003);
			ErrorsAdd(1010004, iError_1010004);
			ErrorsAdd(1010005, iError_1010005);
			ErrorsAdd(1010006, iError_1010006);
			ErrorsAdd(1010007, iError_1010007);
			ErrorsAdd(1010008, iError_1010008);
			ErrorsAdd(1010009, iError_1010009);
			ErrorsAdd(1010010, iError_1010010);
			ErrorsAdd(1010011, iError_1010011);
			ErrorsAdd(1010012, iError_1010012);
			ErrorsAdd(1010013, iError_1010013);
			ErrorsAdd(1010014, iError_1010014);
			ErrorsAdd(1010015, iError_1010015);
			ErrorsAdd(1010016, iError_1010016);
			ErrorsAdd(1010017, iError_1010017);
			// Group-level negative codes 1010030 to 1010036 and exact-negative codes 1010037 to
			// 1010045 repeat the plan-level checks at group scope. Codes 1010034, 1010036 and
			// 1010040 carry a {0} placeholder for the caller to fill.
			ErrorsAdd(1010030, iError_1010030);
			ErrorsAdd(1010031, iError_1010031);
			ErrorsAdd(1010032, iError_1010032);
			ErrorsAdd(1010033, iError_1010033);
			ErrorsAdd(1010034, iError_1010034);
			ErrorsAdd(1010035, iError_1010035);
			ErrorsAdd(1010036, iError_1010036);
			ErrorsAdd(1010037, iError_1010037);
			ErrorsAdd(1010038, iError_1010038);
			ErrorsAdd(1010039, iError_1010039);
			ErrorsAdd(1010040, iError_1010040);
			ErrorsAdd(1010041, iError_1010041);
			ErrorsAdd(1010042, iError_1010042);
			ErrorsAdd(1010043, iError_1010043);
			ErrorsAdd(1010044, iError_1010044);
			ErrorsAdd(1010045, iError_1010045);
			ErrorsAdd(1010046, iError_1010046);
			ErrorsAdd(1010048, iError_1010048);
			// Code 1011001 is the single 1011xxx entry; its text says the group's owning plan must
			// not be empty.
			ErrorsAdd(1011001, iError_1011001);
			// The 1015xxx block is the largest run. It covers creative titles, descriptions 1 and
			// 2, default keywords, desktop and mobile display and visit URLs, duplicates, wildcard
			// counts, and holiday, countdown and region symbols. Codes 1015020, 1015091 to 1015094
			// and 1015100 are skipped.
			ErrorsAdd(1015001, iError_1015001);
			ErrorsAdd(1015002, iError_1015002);
			ErrorsAdd(1015003, iError_1015003);
			ErrorsAdd(1015004, iError_1015004);
			ErrorsAdd(1015005, iError_1015005);
			ErrorsAdd(1015006, iError_1015006);
			ErrorsAdd(1015007, iError_1015007);
			ErrorsAdd(1015008, iError_1015008);
			ErrorsAdd(1015009, iError_1015009);
			ErrorsAdd(1015010, iError_1015010);
			ErrorsAdd(1015011, iError_1015011);
			ErrorsAdd(1015012, iError_1015012);
			ErrorsAdd(1015013, iError_1015013);
			ErrorsAdd(1015014, iError_1015014);
			ErrorsAdd(1015015, iError_1015015);
			ErrorsAdd(1015016, iError_1015016);
			ErrorsAdd(1015017, iError_1015017);
			ErrorsAdd(1015018, iError_1015018);
			ErrorsAdd(1015019, iError_1015019);
			ErrorsAdd(1015021, iError_1015021);
			ErrorsAdd(1015022, iError_1015022);
			ErrorsAdd(1015023, iError_1015023);
			ErrorsAdd(1015024, iError_1015024);
			ErrorsAdd(1015025, iError_1015025);
			ErrorsAdd(1015026, iError_1015026);
			ErrorsAdd(1015027, iError_1015027);
			ErrorsAdd(1015028, iError_1015028);
			ErrorsAdd(1015029, iError_1015029);
			ErrorsAdd(1015030, iError_1015030);
			ErrorsAdd(1015031, iError_1015031);
			ErrorsAdd(1015032, iError_1015032);
			ErrorsAdd(1015033, iError_1015033);
			ErrorsAdd(1015034, iError_1015034);
			ErrorsAdd(1015035, iError_1015035);
			ErrorsAdd(1015036, iError_1015036);
			ErrorsAdd(1015037, iError_1015037);
			ErrorsAdd(1015038, iError_1015038);
			ErrorsAdd(1015039, iError_1015039);
			ErrorsAdd(1015040, iError_1015040);
			ErrorsAdd(1015041, iError_1015041);
			ErrorsAdd(1015042, iError_1015042);
			ErrorsAdd(1015043, iError_1015043);
			ErrorsAdd(1015044, iError_1015044);
			ErrorsAdd(1015045, iError_1015045);
			ErrorsAdd(1015046, iError_1015046);
			ErrorsAdd(1015047, iError_1015047);
			ErrorsAdd(1015048, iError_1015048);
			ErrorsAdd(1015049, iError_1015049);
			ErrorsAdd(1015050, iError_1015050);
			ErrorsAdd(1015051, iError_1015051);
			ErrorsAdd(1015052, iError_1015052);
			ErrorsAdd(1015053, iError_1015053);
			ErrorsAdd(1015054, iError_1015054);
			ErrorsAdd(1015055, iError_1015055);
			ErrorsAdd(1015056, iError_1015056);
			ErrorsAdd(1015057, iError_1015057);
			ErrorsAdd(1015058, iError_1015058);
			ErrorsAdd(1015059, iError_1015059);
			ErrorsAdd(1015060, iError_1015060);
			ErrorsAdd(1015061, iError_1015061);
			ErrorsAdd(1015062, iError_1015062);
			ErrorsAdd(1015063, iError_1015063);
			ErrorsAdd(1015064, iError_1015064);
			ErrorsAdd(1015065, iError_1015065);
			ErrorsAdd(1015066, iError_1015066);
			ErrorsAdd(1015067, iError_1015067);
			ErrorsAdd(1015068, iError_1015068);
			ErrorsAdd(1015069, iError_1015069);
			ErrorsAdd(1015070, iError_1015070);
			ErrorsAdd(1015071, iError_1015071);
			ErrorsAdd(1015072, iError_1015072);
			ErrorsAdd(1015073, iError_1015073);
			ErrorsAdd(1015074, iError_1015074);
			ErrorsAdd(1015075, iError_1015075);
			ErrorsAdd(1015076, iError_1015076);
			ErrorsAdd(1015077, iError_1015077);
			ErrorsAdd(1015078, iError_1015078);
			ErrorsAdd(1015079, iError_1015079);
			ErrorsAdd(1015080, iError_1015080);
			ErrorsAdd(1015081, iError_1015081);
			ErrorsAdd(1015082, iError_1015082);
			ErrorsAdd(1015083, iError_1015083);
			ErrorsAdd(1015084, iError_1015084);
			ErrorsAdd(1015085, iError_1015085);
			ErrorsAdd(1015086, iError_1015086);
			ErrorsAdd(1015087, iError_1015087);
			ErrorsAdd(1015088, iError_1015088);
			ErrorsAdd(1015089, iError_1015089);
			ErrorsAdd(1015090, iError_1015090);
			// Codes 1015095 to 1015127 deal with the special symbols inside titles and
			// descriptions: malformed region, holiday and countdown symbols, expired countdown
			// dates, and per-field limits on how many symbols and wildcards may appear.
			ErrorsAdd(1015095, iError_1015095);
			ErrorsAdd(1015096, iError_1015096);
			ErrorsAdd(1015097, iError_1015097);
			ErrorsAdd(1015098, iError_1015098);
			ErrorsAdd(1015099, iError_1015099);
			ErrorsAdd(1015101, iError_1015101);
			ErrorsAdd(1015102, iError_1015102);
			ErrorsAdd(1015103, iError_1015103);
			ErrorsAdd(1015104, iError_1015104);
			ErrorsAdd(1015105, iError_1015105);
			ErrorsAdd(1015106, iError_1015106);
			ErrorsAdd(1015107, iError_1015107);
			ErrorsAdd(1015108, iError_1015108);
			ErrorsAdd(1015109, iError_1015109);
			ErrorsAdd(1015110, iError_1015110);
			ErrorsAdd(1015111, iError_1015111);
			ErrorsAdd(1015112, iError_1015112);
			ErrorsAdd(1015113, iError_1015113);
			ErrorsAdd(1015114, iError_1015114);
			ErrorsAdd(1015115, iError_1015115);
			ErrorsAdd(1015116, iError_1015116);
			ErrorsAdd(1015117, iError_1015117);
			ErrorsAdd(1015118, iError_1015118);
			ErrorsAdd(1015119, iError_1015119);
			ErrorsAdd(1015120, iError_1015120);
			ErrorsAdd(1015121, iError_1015121);
			ErrorsAdd(1015122, iError_1015122);
			ErrorsAdd(1015123, iError_1015123);
			ErrorsAdd(1015124, iError_1015124);
			ErrorsAdd(1015125, iError_1015125);
			ErrorsAdd(1015126, iError_1015126);
			ErrorsAdd(1015127, iError_1015127);
			// Codes 1018001 and 1019001 to 1019004 cover a creative with no changed attribute, a
			// missing plan or group, and the mobile URL byte limits: 1024 for the visit URL and 36
			// for the display URL.
			ErrorsAdd(1018001, iError_1018001);
			ErrorsAdd(1019001, iError_1019001);
			ErrorsAdd(1019002, iError_1019002);
			ErrorsAdd(1019003, iError_1019003);
			ErrorsAdd(1019004, iError_1019004);
			// The 1020xxx block validates keywords. It checks text, special characters, length and
			// format, duplicates within a group or a batch, match type, bid, and keyword visit
			// URLs and their domain. It also covers blacklist, trademark and brand hits, frozen
			// keywords, moving keywords between groups, and mobile visit URLs.
			ErrorsAdd(1020002, iError_1020002);
			ErrorsAdd(1020003, iError_1020003);
			ErrorsAdd(1020004, iError_1020004);
			ErrorsAdd(1020005, iError_1020005);
			ErrorsAdd(1020006, iError_1020006);
			ErrorsAdd(1020007, iError_1020007);
			ErrorsAdd(1020008, iError_1020008);
			ErrorsAdd(1020009, iError_1020009);
			ErrorsAdd(1020010, iError_1020010);
			ErrorsAdd(1020011, iError_1020011);
			ErrorsAdd(1020012, iError_1020012);
			ErrorsAdd(1020013, iError_1020013);
			ErrorsAdd(1020014, iError_1020014);
			ErrorsAdd(1020015, iError_1020015);
			ErrorsAdd(1020018, iError_1020018);
			ErrorsAdd(1020019, iError_1020019);
			ErrorsAdd(1020020, iError_1020020);
			ErrorsAdd(1020021, iError_1020021);
			ErrorsAdd(1020022, iError_1020022);
			ErrorsAdd(1020023, iError_1020023);
			ErrorsAdd(1020024, iError_1020024);
			ErrorsAdd(1020025, iError_1020025);
			ErrorsAdd(1020026, iError_1020026);
			ErrorsAdd(1020027, iError_1020027);
			ErrorsAdd(1020028, iError_1020028);
			ErrorsAdd(1020029, iError_1020029);
			ErrorsAdd(1020030, iError_1020030);
			ErrorsAdd(1020031, iError_1020031);
			ErrorsAdd(1020033, iError_1020033);
			ErrorsAdd(1020034, iError_1020034);
			ErrorsAdd(1020035, iError_1020035);
			ErrorsAdd(1020036, iError_1020036);
			ErrorsAdd(1020037, iError_1020037);
			ErrorsAdd(1020038, iError_1020038);
			ErrorsAdd(1020043, iError_1020043);
			ErrorsAdd(1020044, iError_1020044);
			ErrorsAdd(1020057, iError_1020057);
			ErrorsAdd(1020058, iError_1020058);
			ErrorsAdd(1020059, iError_1020059);
			ErrorsAdd(1020060, iError_1020060);
			ErrorsAdd(1020061, iError_1020061);
			// Codes 1023001 to 1023003 are registered between 1020061 and 1020063. The dictionary
			// is keyed by value, so this ordering has no effect on which text a code maps to.
			ErrorsAdd(1023001, iError_1023001);
			ErrorsAdd(1023002, iError_1023002);
			ErrorsAdd(1023003, iError_1023003);
			ErrorsAdd(1020063, iError_1020063);
			ErrorsAdd(1020064, iError_1020064);
			// The 1025xxx block and 1028001 report problems with reports: type, scope, time unit,
			// missing or bad performance data, invalid or not-yet-ready report ids, the date
			// window, device type, and a busy reporting system.
			ErrorsAdd(1025000, iError_1025000);
			ErrorsAdd(1025001, iError_1025001);
			ErrorsAdd(1025002, iError_1025002);
			ErrorsAdd(1025003, iError_1025003);
			ErrorsAdd(1025004, iError_1025004);
			ErrorsAdd(1025005, iError_1025005);
			ErrorsAdd(1025006, iError_1025006);
			ErrorsAdd(1025007, iError_1025007);
			ErrorsAdd(1025008, iError_1025008);
			ErrorsAdd(1025009, iError_1025009);
			ErrorsAdd(1025010, iError_1025010);
			ErrorsAdd(1025011, iError_1025011);
			ErrorsAdd(1025012, iError_1025012);
			ErrorsAdd(1025013, iError_1025013);
			ErrorsAdd(1025014, iError_1025014);
			ErrorsAdd(1025015, iError_1025015);
			ErrorsAdd(1025016, iError_1025016);
			ErrorsAdd(1025017, iError_1025017);
			ErrorsAdd(1025018, iError_1025018);
			ErrorsAdd(1025019, iError_1025019);
			ErrorsAdd(1025020, iError_1025020);
			ErrorsAdd(1028001, iError_1028001);
			// Codes 2025001 and 2025002 cover a failed report download and a failed decompression
			// of report data. Codes 2080001 to 2080008 cover IP exclusion input, including
			// duplicates, bad format, the object no longer existing, and several count caps.
			ErrorsAdd(2025001, iError_2025001);
			ErrorsAdd(2025002, iError_2025002);
			ErrorsAdd(2080001, iError_2080001);
			ErrorsAdd(2080002, iError_2080002);
			ErrorsAdd(2080003, iError_2080003);
			ErrorsAdd(2080004, iError_2080004);
			ErrorsAdd(2080005, iError_2080005);
			ErrorsAdd(2080006, iError_2080006);
			ErrorsAdd(2080007, iError_2080007);
			ErrorsAdd(2080008, iError_2080008);
			// The 1030xxx block validates extra creatives built from sublinks and images. It
			// covers sublink counts, complete name and URL pairs, an image together with its visit
			// URL, one desktop and one mobile entry per group, locks while an item is in review,
			// rank order, URL checks and byte limits on names.
			ErrorsAdd(1030002, iError_1030002);
			ErrorsAdd(1030003, iError_1030003);
			ErrorsAdd(1030004, iError_1030004);
			ErrorsAdd(1030005, iError_1030005);
			ErrorsAdd(1030006, iError_1030006);
			ErrorsAdd(1030007, iError_1030007);
			ErrorsAdd(1030008, iError_1030008);
			ErrorsAdd(1030009, iError_1030009);
			ErrorsAdd(1030010, iError_1030010);
			ErrorsAdd(1030011, iError_1030011);
			ErrorsAdd(1030012, iError_1030012);
			ErrorsAdd(1030013, iError_1030013);
			ErrorsAdd(1030014, iError_1030014);
			ErrorsAdd(1030015, iError_1030015);
			ErrorsAdd(1030016, iError_1030016);
			ErrorsAdd(1030018, iError_1030018);
			ErrorsAdd(1030019, iError_1030019);
			ErrorsAdd(1030020, iError_1030020);
			ErrorsAdd(1030021, iError_1030021);
			ErrorsAdd(1030024, iError_1030024);
			ErrorsAdd(1030026, iError_1030026);
			ErrorsAdd(1030027, iError_1030027);
			ErrorsAdd(1030028, iError_1030028);
			ErrorsAdd(1030029, iError_1030029);
			ErrorsAdd(1030030, iError_1030030);
			ErrorsAdd(1030031, iError_1030031);
			ErrorsAdd(1030032, iError_1030032);
			ErrorsAdd(1030033, iError_1030033);
			ErrorsAdd(1030035, iError_1030035);
			ErrorsAdd(1030036, iError_1030036);
			ErrorsAdd(1030037, iError_1030037);
			ErrorsAdd(1030038, iError_1030038);
			ErrorsAdd(1030039, iError_1030039);
			ErrorsAdd(1030045, iError_1030045);
			// The 1044xxx codes are registered in two runs: 1044003 and 1044056 to 1044112 first,
			// then 1044004 to 1044055. Dictionary lookups do not depend on insertion order, so
			// either run can be moved without changing what a code maps to.
			ErrorsAdd(1044003, iError_1044003);
			ErrorsAdd(1044056, iError_1044056);
			ErrorsAdd(1044057, iError_1044057);
			ErrorsAdd(1044058, iError_1044058);
			ErrorsAdd(1044061, iError_1044061);
			ErrorsAdd(1044062, iError_1044062);
			ErrorsAdd(1044063, iError_1044063);
			ErrorsAdd(1044064, iError_1044064);
			ErrorsAdd(1044065, iError_1044065);
			ErrorsAdd(1044066, iError_1044066);
			ErrorsAdd(1044067, iError_1044067);
			ErrorsAdd(1044068, iError_1044068);
			ErrorsAdd(1044069, iError_1044069);
			ErrorsAdd(1044070, iError_1044070);
			ErrorsAdd(1044071, iError_1044071);
			ErrorsAdd(1044072, iError_1044072);
			ErrorsAdd(1044073, iError_1044073);
			ErrorsAdd(1044074, iError_1044074);
			ErrorsAdd(1044075, iError_1044075);
			ErrorsAdd(1044076, iError_1044076);
			ErrorsAdd(1044077, iError_1044077);
			ErrorsAdd(1044078, iError_1044078);
			ErrorsAdd(1044079, iError_1044079);
			ErrorsAdd(1044080, iError_1044080);
			ErrorsAdd(1044081, iError_1044081);
			ErrorsAdd(1044082, iError_1044082);
			ErrorsAdd(1044083, iError_1044083);
			ErrorsAdd(1044084, iError_1044084);
			ErrorsAdd(1044085, iError_1044085);
			ErrorsAdd(1044086, iError_1044086);
			ErrorsAdd(1044087, iError_1044087);
			ErrorsAdd(1044088, iError_1044088);
			ErrorsAdd(1044089, iError_1044089);
			ErrorsAdd(1044090, iError_1044090);
			ErrorsAdd(1044091, iError_1044091);
			ErrorsAdd(1044092, iError_1044092);
			ErrorsAdd(1044093, iError_1044093);
			ErrorsAdd(1044094, iError_1044094);
			ErrorsAdd(1044095, iError_1044095);
			ErrorsAdd(1044096, iError_1044096);
			ErrorsAdd(1044097, iError_1044097);
			ErrorsAdd(1044098, iError_1044098);
			ErrorsAdd(1044099, iError_1044099);
			ErrorsAdd(1044100, iError_1044100);
			ErrorsAdd(1044101, iError_1044101);
			ErrorsAdd(1044102, iError_1044102);
			ErrorsAdd(1044103, iError_1044103);
			ErrorsAdd(1044104, iError_1044104);
			ErrorsAdd(1044105, iError_1044105);
			ErrorsAdd(1044106, iError_1044106);
			ErrorsAdd(1044107, iError_1044107);
			ErrorsAdd(1044108, iError_1044108);
			ErrorsAdd(1044109, iError_1044109);
			ErrorsAdd(1044110, iError_1044110);
			ErrorsAdd(1044111, iError_1044111);
			ErrorsAdd(1044112, iError_1044112);
			// This second 1044xxx run mostly carries position placeholders. In most of these texts
			// {0} is an activity or sublink number. In 1044018 to 1044027, {1} is the sublink
			// number inside activity {0}.
			ErrorsAdd(1044004, iError_1044004);
			ErrorsAdd(1044005, iError_1044005);
			ErrorsAdd(1044006, iError_1044006);
			ErrorsAdd(1044007, iError_1044007);
			ErrorsAdd(1044008, iError_1044008);
			ErrorsAdd(1044009, iError_1044009);
			ErrorsAdd(1044010, iError_1044010);
			ErrorsAdd(1044011, iError_1044011);
			ErrorsAdd(1044012, iError_1044012);
			ErrorsAdd(1044013, iError_1044013);
			ErrorsAdd(1044014, iError_1044014);
			ErrorsAdd(1044015, iError_1044015);
			ErrorsAdd(1044016, iError_1044016);
			ErrorsAdd(1044017, iError_1044017);
			ErrorsAdd(1044018, iError_1044018);
			ErrorsAdd(1044019, iError_1044019);
			ErrorsAdd(1044020, iError_1044020);
			ErrorsAdd(1044021, iError_1044021);
			ErrorsAdd(1044022, iError_1044022);
			ErrorsAdd(1044024, iError_1044024);
			ErrorsAdd(1044025, iError_1044025);
			ErrorsAdd(1044026, iError_1044026);
			ErrorsAdd(1044027, iError_1044027);
			ErrorsAdd(1044028, iError_1044028);
			ErrorsAdd(1044029, iError_1044029);
			ErrorsAdd(1044030, iError_1044030);
			ErrorsAdd(1044031, iError_1044031);
			ErrorsAdd(1044032, iError_1044032);
			ErrorsAdd(1044033, iError_1044033);
			ErrorsAdd(1044034, iError_1044034);
			ErrorsAdd(1044035, iError_1044035);
			ErrorsAdd(1044036, iError_1044036);
			ErrorsAdd(1044037, iError_1044037);
			ErrorsAdd(1044038, iError_1044038);
			ErrorsAdd(1044039, iError_1044039);
			ErrorsAdd(1044040, iError_1044040);
			ErrorsAdd(1044041, iError_1044041);
			ErrorsAdd(1044042, iError_1044042);
			ErrorsAdd(1044043, iError_1044043);
			ErrorsAdd(1044044, iError_1044044);
			ErrorsAdd(1044046, iError_1044046);
			ErrorsAdd(1044047, iError_1044047);
			ErrorsAdd(1044048, iError_1044048);
			ErrorsAdd(1044049, iError_1044049);
			ErrorsAdd(1044050, iError_1044050);
			ErrorsAdd(1044052, iError_1044052);
			ErrorsAdd(1044053, iError_1044053);
			ErrorsAdd(1044054, iError_1044054);
			ErrorsAdd(1044055, iError_1044055);
			// Code 1045011 reports keywords duplicated within one addition batch and is the only
			// 1045xxx entry.
			ErrorsAdd(1045011, iError_1045011);
			// The 1039xxx block validates the crown generic-word style. It covers id and review
			// state, device and pause type, one desktop and one mobile entry per group, a required
			// image, text-link and title lengths, URL checks, and tab names. It also covers the
			// desktop row byte total and the rule against skipping cells in a row.
			ErrorsAdd(1039001, iError_1039001);
			ErrorsAdd(1039005, iError_1039005);
			ErrorsAdd(1039006, iError_1039006);
			ErrorsAdd(1039007, iError_1039007);
			ErrorsAdd(1039008, iError_1039008);
			ErrorsAdd(1039009, iError_1039009);
			ErrorsAdd(1039010, iError_1039010);
			ErrorsAdd(1039011, iError_1039011);
			ErrorsAdd(1039013, iError_1039013);
			ErrorsAdd(1039015, iError_1039015);
			ErrorsAdd(1039016, iError_1039016);
			ErrorsAdd(1039017, iError_1039017);
			ErrorsAdd(1039018, iError_1039018);
			ErrorsAdd(1039019, iError_1039019);
			ErrorsAdd(1039020, iError_1039020);
			ErrorsAdd(1039021, iError_1039021);
			ErrorsAdd(1039022, iError_1039022);
			ErrorsAdd(1039023, iError_1039023);
			ErrorsAdd(1039024, iError_1039024);
			ErrorsAdd(1039025, iError_1039025);
			ErrorsAdd(1039026, iError_1039026);
			ErrorsAdd(1039027, iError_1039027);
			ErrorsAdd(1039028, iError_1039028);
			ErrorsAdd(1039029, iError_1039029);
			ErrorsAdd(1039030, iError_1039030);
			ErrorsAdd(1039031, iError_1039031);
			ErrorsAdd(1039033, iError_1039033);
			ErrorsAdd(1039034, iError_1039034);
			ErrorsAdd(1039035, iError_1039035);
			ErrorsAdd(1039036, iError_1039036);
			ErrorsAdd(1039037, iError_1039037);
			ErrorsAdd(1039038, iError_1039038);
			ErrorsAdd(1039039, iError_1039039);
			ErrorsAdd(1039040, iError_1039040);
			ErrorsAdd(1039041, iError_1039041);
			ErrorsAdd(1039042, iError_1039042);
			ErrorsAdd(1039043, iError_1039043);
			ErrorsAdd(1039044, iError_1039044);
			ErrorsAdd(1039045, iError_1039045);
			ErrorsAdd(1039046, iError_1039046);
			ErrorsAdd(1039047, iError_1039047);
			ErrorsAdd(1039048, iError_1039048);
			ErrorsAdd(1039049, iError_1039049);
			ErrorsAdd(1039050, iError_1039050);
			ErrorsAdd(1039051, iError_1039051);
			ErrorsAdd(1039052, iError_1039052);
			ErrorsAdd(1039053, iError_1039053);
			ErrorsAdd(1039054, iError_1039054);
			ErrorsAdd(1039055, iError_1039055);
			ErrorsAdd(1039056, iError_1039056);
			ErrorsAdd(1039057, iError_1039057);
			ErrorsAdd(1039058, iError_1039058);
			// The 1038xxx block validates crown lists. Many of its texts take a row and a column
			// number as {0} and {1}. Codes 1038018 and 1038019 take a lower bound, an upper bound
			// and a row as {0}, {1} and {2}.
			ErrorsAdd(1038001, iError_1038001);
			ErrorsAdd(1038002, iError_1038002);
			ErrorsAdd(1038003, iError_1038003);
			ErrorsAdd(1038007, iError_1038007);
			ErrorsAdd(1038008, iError_1038008);
			ErrorsAdd(1038009, iError_1038009);
			ErrorsAdd(1038010, iError_1038010);
			ErrorsAdd(1038011, iError_1038011);
			ErrorsAdd(1038012, iError_1038012);
			ErrorsAdd(1038013, iError_1038013);
			ErrorsAdd(1038014, iError_1038014);
			ErrorsAdd(1038015, iError_1038015);
			ErrorsAdd(1038016, iError_1038016);
			ErrorsAdd(1038017, iError_1038017);
			ErrorsAdd(1038018, iError_1038018);
			ErrorsAdd(1038019, iError_1038019);
			ErrorsAdd(1038020, iError_1038020);
			ErrorsAdd(1038021, iError_1038021);
			ErrorsAdd(1038022, iError_1038022);
			ErrorsAdd(1038023, iError_1038023);
			ErrorsAdd(1038024, iError_1038024);
			ErrorsAdd(1038025, iError_1038025);
			ErrorsAdd(1038026, iError_1038026);
			ErrorsAdd(1038027, iError_1038027);
			ErrorsAdd(1038028, iError_1038028);
			// Codes 9000032, 9000041 and 9000045 check uploaded images: format limited to jpg,
			// jpeg or png, size at most 55k, and exactly 128 by 128 pixels.
			ErrorsAdd(9000032, iError_9000032);
			ErrorsAdd(9000041, iError_9000041);
			ErrorsAdd(9000045, iError_9000045);
			// Codes 27 and 28 are registered at the end of the method although they fall
			// numerically among the request-level codes near the top, and their fields are
			// likewise declared last.
			ErrorsAdd(27, iError_27);
			ErrorsAdd(28, iError_28);
			ErrorsAdd(29, iError_29);
			ErrorsAdd(30, iError_30);
		}			
		/// <summary>
		/// Each field holds the message for the code in its name and is read only by Loading.
		/// Verbatim @ literals keep a backslash as typed, so \n inside one would stay two
		/// characters. Only 1010034 and 1010036 below use regular literals.
		/// </summary>
		private string iError_0 = @"成功";
		private string iError_1 = @"用户Id不存在";
		private string iError_2 = @"用户操作没权限";
		private string iError_3 = @"系统错误";
		private string iError_4 = @"参数为空";
		private string iError_5 = @"请输入用户名";
		private string iError_6 = @"无效的用户名";
		private string iError_7 = @"请输入密码";
		private string iError_8 = @"密码错误";
		private string iError_9 = @"请求头里缺少token";
		private string iError_10 = @"无效的token";
		private string iError_18 = @"配额不足";
		/// <summary>
		/// Text for code 20 says the request header is invalid, usually because the auth header
		/// inside the SOAP header has the wrong format.
		/// </summary>
		private string iError_20 = @"请求头无效，一般为soapheader设置authheader格式不正确";
		private string iError_22 = @"请求头里缺少代理商密码";
		private string iError_23 = @"无效的代理商用户名";
		private string iError_24 = @"代理商密码错误";
		private string iError_25 = @"您不是API用户";
		private string iError_26 = @"该IP已经被封禁";
		private string iError_53 = @"整账户下载fileId无效";
		private string iError_54 = @"整账户下载过程出现异常";
		private string iError_55 = @"整账户下载文件未生成";
		private string iError_56 = @"该账户有正在处理的下载请求";
		/// <summary>
		/// Texts 1000002 to 1000004 cover the account budget: it must be numeric, within range, and
		/// changed no more often than the allowed count.
		/// </summary>
		private string iError_1000002 = @"账户预算不是数字";
		private string iError_1000003 = @"账户预算超出范围";
		private string iError_1000004 = @"账户预算次数超过限制";
		private string iError_1000005 = @"账户投放地区无效";
		private string iError_1000006 = @"IP排除数超过最大限制";
		private string iError_1000007 = @"IP排除输入值有误";
		/// <summary>
		/// Texts 1000008 to 1000010 bound startTime: it must be present, not later than the current
		/// time, and not more than three months in the past.
		/// </summary>
		private string iError_1000008 = @"startTime为空";
		private string iError_1000009 = @"startTime不能晚于当前时间";
		private string iError_1000010 = @"startTime时间不能早于3个月";
		/// <summary>
		/// Texts 1000011 to 1000014 report an unknown id for plan, group, keyword and creative, in
		/// that order. Texts 1000015 to 1000018 report the object itself missing, and 1000019 to
		/// 1000022 report a missing edit right, both in the same order.
		/// </summary>
		private string iError_1000011 = @"计划ID不存在";
		private string iError_1000012 = @"推广组Id不存在";
		private string iError_1000013 = @"关键词ID不存在";
		private string iError_1000014 = @"创意Id不存在";
		private string iError_1000015 = @"计划不存在";
		private string iError_1000016 = @"推广组不存在";
		private string iError_1000017 = @"关键词不存在";
		private string iError_1000018 = @"创意不存在";
		private string iError_1000019 = @"没有权限操作计划";
		private string iError_1000020 = @"没有权限操作推广组";
		private string iError_1000021 = @"没有权限操作关键词";
		private string iError_1000022 = @"没有权限操作创意";
		private string iError_1000023 = @"推广组ID与计划ID不匹配";
		private string iError_1000024 = @"创意为空";
		private string iError_1000025 = @"账户内的关键词已超过500w上限";
		private string iError_1000037 = @"帐户预算超出范围";
		private string iError_1000038 = @"账户ID不存在";
		private string iError_1003001 = @"Type输入参数非法";
		private string iError_1005001 = @"审核中状态的创意不能修改";
		private string iError_1005002 = @"计划名称为空";
		private string iError_1005003 = @"计划名称超出长度范围";
		private string iError_1005004 = @"计划预算不是整数";
		/// <summary>
		/// Same wording as 1005013; both codes report a plan budget out of range.
		/// </summary>
		private string iError_1005005 = @"计划预算超出范围";
		private string iError_1005006 = @"计划投放地区值非法";
		private string iError_1005007 = @"计划是否关联值非法";
		private string iError_1005008 = @"同一个账号下计划数超过限制";
		private string iError_1005009 = @"与账户内计划名称重复";
		private string iError_1005010 = @"与本次新增的计划名称重复";
		private string iError_1005011 = @"计划投放时段格式出错";
		private string iError_1005012 = @"计划预算调整次数超出范围";
		private string iError_1005013 = @"计划预算超出范围";
		private string iError_1005014 = @"否定关键词为空";
		private string iError_1005015 = @"否定关键词含有特殊字符";
		private string iError_1005016 = @"否定关键词超长";
		private string iError_1005017 = @"否定关键词格式错误";
		private string iError_1005018 = @"否定关键词与当前系统中的关键词重复";
		private string iError_1005019 = @"否定关键词直接字面重复";
		private string iError_1005020 = @"否定关键词数目超过最大值";
		private string iError_1005021 = @"精确否定关键词为空";
		private string iError_1005022 = @"精确否定关键词含有特殊字符";
		private string iError_1005023 = @"精确否定关键词超长";
		private string iError_1005024 = @"精确否定关键词格式错误";
		private string iError_1005025 = @"精确否定关键词与当前系统中的关键词重复";
		private string iError_1005026 = @"精确否定关键词直接字面重复";
		private string iError_1005027 = @"精确否定关键词数目超过最大值";
		private string iError_1005028 = @"精确否定关键词与否定关键词重复";
		private string iError_1005029 = @"精确否定关键词与否定关键词加起来数目超过最大值";
		private string iError_1005030 = @"计划推广时段不合法";
		private string iError_1005031 = @"计划保存失败";
		/// <summary>
		/// Texts 1005032 to 1005035 reject a plan change while anything inside the plan awaits
		/// review: keywords, creatives, unapplied creative edits, or keyword visit URLs. Texts
		/// 1010011 to 1010014 repeat this at group level.
		/// </summary>
		private string iError_1005032 = @"计划内存在待审核的关键词";
		private string iError_1005033 = @"计划内存在待审核的创意";
		private string iError_1005034 = @"计划内存在修改未生效创意";
		private string iError_1005035 = @"计划内存在待审核的关键词访问URL";
		private string iError_1005036 = @"创建计划发生未知错误";
		private string iError_1005037 = @"计划否定/精确否定关键词与关键词重复";
		private string iError_1005038 = @"计划的投放地区无效";
		private string iError_1005039 = @"创建计划时候账户推广地区未设置";
		private string iError_1005040 = @"计划名称存在特殊字符";
		private string iError_1005042 = @"否定关键词与系统中已存在的精确否定关键词重复";
		private string iError_1005043 = @"精确否定关键词与系统中已经存在的否定关键词重复";
		/// <summary>
		/// A plan's mobile bid ratio must fall within 0.00 to 10.00. This text ends with a trailing
		/// space, which stays in the output.
		/// </summary>
		private string iError_1005044 = @"计划的移动出价比例不在0.00-10.00范围内 ";
		private string iError_1010002 = @"未填写推广组名";
		private string iError_1010003 = @"推广组名超长";
		private string iError_1010004 = @"推广组价格不是数字";
		private string iError_1010005 = @"出价有误";
		private string iError_1010006 = @"同一个计划下推广组数超过上限";
		private string iError_1010007 = @"与计划内的组名称重复";
		private string iError_1010008 = @"与本次新增的组名称重复";
		private string iError_1010009 = @"推广组不存在";
		private string iError_1010010 = @"推广组存储失败";
		private string iError_1010011 = @"推广组内存在待审核的关键词";
		private string iError_1010012 = @"推广组内存在待审核的创意";
		private string iError_1010013 = @"推广组内存在修改未生效创意";
		private string iError_1010014 = @"推广组内存在待审核的关键词访问URL";
		private string iError_1010015 = @"推广组属性非法";
		private string iError_1010016 = @"推广组出价未设置";
		private string iError_1010017 = @"推广组名存在非法字符";
		private string iError_1010030 = @"否定关键词为空";
		private string iError_1010031 = @"否定关键词含有特殊字符";
		private string iError_1010032 = @"否定关键词超长";
		private string iError_1010033 = @"否定关键词格式错误";
		/// <summary>
		/// Regular literal, not verbatim, so \n becomes a real line break. After formatting, the
		/// group list passed as {0} starts on its own line; formatting with G1 gives the sentence,
		/// a newline, then G1.
		/// </summary>
		private string iError_1010034 = "以下推广组本次添加的否定关键词与该组已有的否定/精确否定关键词重复\n{0}";
		private string iError_1010035 = @"否定关键词直接字面重复";
		/// <summary>
		/// Also a regular literal with a real line break before {0}. The text states 200 as the cap
		/// on negative plus exact-negative keywords per group and ends with a full-width
		/// exclamation mark after the placeholder.
		/// </summary>
		private string iError_1010036 = "以下推广组添加的否定/精确否定关键词已超过200个的上限\n{0}！";
		private string iError_1010037 = @"精确否定关键词为空";
		private string iError_1010038 = @"精确否定关键词含有特殊字符";
		private string iError_1010039 = @"精确否定关键词超长";
		/// <summary>
		/// Takes the position of the faulty exact-negative keyword as {0}; formatting with 3 makes
		/// the text refer to the third keyword.
		/// </summary>
		private string iError_1010040 = @"第{0}个精确否定关键词格式错误";
		private string iError_1010041 = @"精确否定关键词与当前系统中的关键词重复";
		private string iError_1010042 = @"精确否定关键词直接字面重复";
		private string iError_1010043 = @"精确否定关键词数目超过最大值";
		private string iError_1010044 = @"精确否定关键词与否定关键词重复";
		private string iError_1010045 = @"精确否定关键词与否定关键词加起来数目超过最大值";
		/// <summary>
		/// Introduces a list of keywords already bought but has no placeholder, so String.Format
		/// leaves it unchanged.
		/// </summary>
		private string iError_1010046 = @"以下关键词已购买，不可同时设置为否定关键词！";
		private string iError_1010048 = @"您填写的推广组否定关键词和该计划否定关键词重复，无需重复添加，请删除！";
		private string iError_1011001 = @"推广组所属计划不能为空";
		private string iError_1015001 = @"审核中状态的创意不能修改";
		private string iError_1015002 = @"创意存在修改未生效创意";
		/// <summary>
		/// Takes the per-group creative limit as {0}; formatting with 50 gives a message saying at
		/// most 50 sets of creatives may be added to one group.
		/// </summary>
		private string iError_1015003 = @"一个推广组下最多添加{0}套创意，不能再继续";
		private string iError_1015004 = @"创建创意时参数错误";
		private string iError_1015005 = @"创意标题为空";
		private string iError_1015006 = @"创意描述为空";
		private string iError_1015007 = @"创意显示URL为空";
		private string iError_1015008 = @"创意访问URL为空";
		private string iError_1015009 = @"创意显示URL超长";
		private string iError_1015010 = @"创意显示URL不合规范";
		private string iError_1015011 = @"创意显示URL与主域名不一致";
		private string iError_1015012 = @"创意访问URL超长";
		private string iError_1015013 = @"创意访问URL不合规范";
		private string iError_1015014 = @"创意访问URL与主域名不一致";
		private string iError_1015015 = @"创意同组内已有创意重复";
		private string iError_1015016 = @"创意没有进行任何修改";
		private string iError_1015017 = @"创意修改参数错误";
		private string iError_1015018 = @"创意与组内修改待审核的创意重复";
		/// <summary>
		/// States a query limit of 50,000 creatives and asks for the query to be split into
		/// batches.
		/// </summary>
		private string iError_1015019 = @"查询的创意超过5万条，请分批查询";
		private string iError_1015021 = @"标题含有非法字符";
		private string iError_1015022 = @"标题长度非法";
		/// <summary>
		/// Texts 1015023 and 1015024 contain literal braces that are not format items, and so do
		/// 1015031, 1015032, 1015038 and 1015039. String.Format on any of them throws
		/// FormatException, unlike the {0} texts that expect it.
		/// </summary>
		private string iError_1015023 = @"存在嵌套的{}";
		private string iError_1015024 = @"存在非法的{或}";
		private string iError_1015025 = @"标题触犯黑名单";
		private string iError_1015026 = @"标题触犯注册商标";
		private string iError_1015027 = @"标题触犯品牌词";
		private string iError_1015028 = @"没有填写描述1";
		private string iError_1015029 = @"描述1包含非法字符";
		private string iError_1015030 = @"描述1长度非法";
		private string iError_1015031 = @"描述1存在嵌套的{}";
		private string iError_1015032 = @"描述1存在非法的{或}";
		private string iError_1015033 = @"描述1触犯黑名单";
		private string iError_1015034 = @"描述1触犯注册商标";
		private string iError_1015035 = @"描述1触犯品牌词";
		private string iError_1015036 = @"描述2包含非法字符";
		private string iError_1015037 = @"描述2超过字数限制";
		private string iError_1015038 = @"描述2存在嵌套的{}";
		private string iError_1015039 = @"描述2存在非法的{或}";
		private string iError_1015040 = @"描述2触犯黑名单";
		private string iError_1015041 = @"描述2触犯注册商标";
		private string iError_1015042 = @"描述2触犯品牌词";
		private string iError_1015043 = @"未填写默认关键词";
		private string iError_1015044 = @"默认关键词有特殊字符";
		private string iError_1015045 = @"默认关键词超";
		private string iError_1015046 = @"默认关键词格式错";
		private string iError_1015047 = @"默认关键词触犯黑名单";
		private string iError_1015048 = @"默认关键词触犯注册商标";
		private string iError_1015049 = @"默认关键词触犯品牌词";
		private string iError_1015050 = @"显示URL为空";
		private string iError_1015051 = @"显示URL存在非法字符";
		private string iError_1015052 = @"显示URL不在限制范围之内";
		private string iError_1015053 = @"显示URL不是有效的URL";
		private string iError_1015054 = @"显示URL主域名与注册推广主域名不一致";
		private string iError_1015055 = @"访问URL为空";
		private string iError_1015056 = @"访问URL包含非法字符";
		private string iError_1015057 = @"访问URL超长";
		private string iError_1015058 = @"访问URL无效";
		private string iError_1015059 = @"访问URL主域名与注册推广主域名不一致";
		/// <summary>
		/// Per-group creative cap of the same kind as 1015003, again with the limit passed in {0}.
		/// </summary>
		private string iError_1015060 = @"同组下创意数超过{0}个";
		private string iError_1015061 = @"与已经存在的创意重复";
		private string iError_1015062 = @"本次新增创意重复";
		private string iError_1015063 = @"标题和默认关键词触犯黑名单";
		private string iError_1015064 = @"标题和默认关键词触犯商标";
		private string iError_1015065 = @"标题和默认关键词触犯品牌词";
		private string iError_1015066 = @"描述1和默认关键词触犯黑名单";
		private string iError_1015067 = @"描述1和默认关键词触犯商标";
		private string iError_1015068 = @"描述1和默认关键词触犯品牌词";
		private string iError_1015069 = @"描述2和默认关键词触犯黑名单";
		private string iError_1015070 = @"描述2和默认关键词触犯商标";
		private string iError_1015071 = @"描述2和默认关键词触犯品牌词";
		private string iError_1015072 = @"是否获取未生效值出错";
		private string iError_1015073 = @"未填写标题";
		private string iError_1015074 = @"标题未填写默认关键词";
		private string iError_1015075 = @"标题默认关键词中有特殊字符";
		private string iError_1015076 = @"标题默认关键词超长";
		private string iError_1015077 = @"描述1未填写默认关键词";
		private string iError_1015078 = @"描述1默认关键词中有特殊字符";
		private string iError_1015079 = @"描述1默认关键词超长";
		private string iError_1015080 = @"描述2未填写默认关键词";
		private string iError_1015081 = @"描述2默认关键词中有特殊字符";
		private string iError_1015082 = @"描述2默认关键词超长";
		/// <summary>
		/// Texts 1015083 to 1015090 check mobile display and visit URLs: at most 36 bytes for
		/// display and 1024 bytes for visit, a matching main domain, and no special characters.
		/// </summary>
		private string iError_1015083 = @"创意移动显示URL超出36字节";
		private string iError_1015084 = @"创意移动显示URL不符合要求";
		private string iError_1015085 = @"创意移动显示URL与注册推广的URL的主域名不一致";
		private string iError_1015086 = @"创意移动显示URL出现特殊字符";
		private string iError_1015087 = @"创意移动访问URL超过1024字节";
		private string iError_1015088 = @"创意移动访问URL不符合要求";
		private string iError_1015089 = @"创意移动访问URL与注册推广的URL的主域名不一致";
		private string iError_1015090 = @"创意移动访问URL出现特殊字符";
		private string iError_1015095 = @"创意标题地域替换符有错";
		private string iError_1015096 = @"创意描述一地域替换符有错";
		private string iError_1015097 = @"创意描述二地域替换符有错";
		private string iError_1015098 = @"创意显示URL不支持汉字输入";
		private string iError_1015099 = @"创意移动显示URL出现汉字";
		private string iError_1015101 = @"创意标题节日符格式不符合要求";
		private string iError_1015102 = @"创意标题倒数符格式不符合要求";
		private string iError_1015103 = @"创意描述一节日符格式不符合要求";
		private string iError_1015104 = @"创意描述一倒数符格式不符合要求";
		private string iError_1015105 = @"创意描述二节日符格式不符合要求";
		private string iError_1015106 = @"创意描述二倒数符格式不符合要求";
		private string iError_1015107 = @"创意标题倒数符日期已过期";
		private string iError_1015108 = @"创意描述一倒数符日期已过期";
		private string iError_1015109 = @"创意描述二倒数符日期已过期";
		/// <summary>
		/// Title wildcard rules: at most one countdown, one holiday and one region symbol, at most
		/// 3 keyword wildcards, none of them adjacent, and no more than 4 in total. For example, 3
		/// keyword wildcards plus 1 region symbol reach 4, and adding a holiday symbol would exceed
		/// the total in 1015115.
		/// </summary>
		private string iError_1015110 = @"标题中最多可插入1个倒数符";
		private string iError_1015111 = @"标题中最多可插入1个节日符";
		private string iError_1015112 = @"标题中最多可插入1个地域符";
		private string iError_1015113 = @"标题中最多可插入3个关键词通配符";
		private string iError_1015114 = @"标题中关键词通配符不可连续出现";
		private string iError_1015115 = @"标题中通配符总数不可超过4个";
		private string iError_1015116 = @"描述中不可使用倒数符";
		/// <summary>
		/// Descriptions 1 and 2 each allow 1 holiday symbol, 1 region symbol, 2 keyword wildcards
		/// and 3 wildcards in total. Neither may use a countdown symbol, a rule stated with the
		/// same wording by 1015116 and 1015122.
		/// </summary>
		private string iError_1015117 = @"描述1中最多可插入1个节日符";
		private string iError_1015118 = @"描述1中最多可插入1个地域符";
		private string iError_1015119 = @"描述1中最多可插入2个关键词通配符";
		private string iError_1015120 = @"描述1中关键词通配符不可连续出现";
		private string iError_1015121 = @"描述1中通配符总数不可超过3个";
		private string iError_1015122 = @"描述中不可使用倒数符";
		private string iError_1015123 = @"描述2中最多可插入1个节日符";
		private string iError_1015124 = @"描述2中最多可插入1个地域符";
		private string iError_1015125 = @"描述2中最多可插入2个关键词通配符";
		private string iError_1015126 = @"描述2中关键词通配符不可连续出现";
		private string iError_1015127 = @"描述2中通配符总数不可超过3个";
		private string iError_1018001 = @"创意没有更新的属性";
		private string iError_1019001 = @"请选择创意所属计划";
		private string iError_1019002 = @"请选择创意所属分组";
		private string iError_1019003 = @"创意移动访问url超过1024字节";
		private string iError_1019004 = @"创意移动显示url超过36字节";
		private string iError_1019005 = @"创意移动显示url为空";
		private string iError_1019006 = @"创意移动访问url为空";
		private string iError_1020002 = @"未填写关键词";
		private string iError_1020003 = @"关键词有特殊字符";
		private string iError_1020004 = @"关键词超长";
		private string iError_1020005 = @"关键词格式错误";
		private string iError_1020006 = @"关键词与该组已有的关键词重复";
		private string iError_1020007 = @"同组同一次添加的关键词重复";
		private string iError_1020008 = @"关键词匹配方式为空";
		private string iError_1020009 = @"关键词匹配方式无效";
		private string iError_1020010 = @"出价不是数字";
		private string iError_1020011 = @"出价有误";
		private string iError_1020012 = @"存在非法字符";
		private string iError_1020013 = @"关键词访问URL超长";
		private string iError_1020014 = @"关键词访问URL无效";
		private string iError_1020015 = @"关键词访问URL主域名与注册推广主域不一致";
		/// <summary>
		/// Caps a single group at 5000 keywords.
		/// </summary>
		private string iError_1020018 = @"同组关键词超过5000";
		private string iError_1020019 = @"关键词触犯黑名单";
		private string iError_1020020 = @"关键词触犯注册商标";
		private string iError_1020021 = @"关键词触犯品牌词";
		private string iError_1020022 = @"请求获得是否未生效关键词参数取值非法";
		private string iError_1020023 = @"审核中状态的关键词不能修改";
		private string iError_1020024 = @"关键词访问URL待审核";
		private string iError_1020025 = @"创建关键词时参数错误";
		private string iError_1020026 = @"创建关键词时未设置组出价";
		private string iError_1020027 = @"按ID未找到关键词";
		private string iError_1020028 = @"未设置关键词出价";
		private string iError_1020029 = @"无效的关键词访问URL";
		private string iError_1020030 = @"关键词访问URL和推广主域名不一致";
		private string iError_1020031 = @"关键词访问URL超长";
		private string iError_1020033 = @"关键词转以后目标组词数将超过上限";
		private string iError_1020034 = @"审核中的关键词不能转移";
		/// <summary>
		/// Texts 1020035 to 1020037 end with a colon and have no placeholder. They introduce a list
		/// of keywords that is not part of the string.
		/// </summary>
		private string iError_1020035 = @"以下关键词相同，不可转移到同一个推广组下：";
		private string iError_1020036 = @"以下关键词与目标组的关键词重复:";
		private string iError_1020037 = @"以下关键词在目标计划已设置为否定/精确否定关键词：";
		private string iError_1020038 = @"关键词与计划中否定关键词重复";
		/// <summary>
		/// For a frozen keyword, the bid must first be raised above the normal starting price
		/// before the visit URL (1020043) or the match type (1020044) can change.
		/// </summary>
		private string iError_1020043 = @"关键词已被冻结 ，需要先调整出价到正常起价以上以上，才能修改访问url";
		private string iError_1020044 = @"关键词已被冻结 ，需要先调整出价到正常起价以上以上，才能修改匹配方式";
		private string iError_1020057 = @"关键词URL更新失败";
		private string iError_1020058 = @"关键词移动访问URL存在非法字符";
		private string iError_1020059 = @"关键词移动访问URL超过1024字节";
		private string iError_1020060 = @"关键词移动访问URL不符合要求";
		private string iError_1020061 = @"关关键词移动访问URL与注册推广的URL的主域名不一致";
		private string iError_1023001 = @"关键词状态没有生成";
		private string iError_1023002 = @"关键词隶属计划不能为空";
		private string iError_1023003 = @"关键词隶属分组不能为空";
		private string iError_1020063 = @"对不起，该关键词目前只开放精确匹配";
		private string iError_1020064 = @"知立方状态为审核中，不能修改";
		private string iError_1025000 = @"报告错误";
		private string iError_1025001 = @"报告类型错误";
		private string iError_1025002 = @"报告统计范围有错";
		private string iError_1025003 = @"报告统计时间单位有错";
		private string iError_1025004 = @"报告绩效数据为空";
		private string iError_1025005 = @"报告绩效数据有错";
		private string iError_1025006 = @"报告运行时异常";
		private string iError_1025007 = @"报告类型跟报告统计范围不匹配";
		private string iError_1025008 = @"查询报告的ReportID无效";
		private string iError_1025009 = @"查询报告没有数据";
		private string iError_1025010 = @"报告还未生成";
		private string iError_1025011 = @"报告的统计范围Id有错";
		/// <summary>
		/// Report date window: the start may not be more than a year back or after the end, the end
		/// may not be later than yesterday, and neither may be empty. Search-term reports cover at
		/// most the last 30 days.
		/// </summary>
		private string iError_1025012 = @"报告统计开始时间超过一年前";
		private string iError_1025013 = @"报告统计开始时间晚于结束时间";
		private string iError_1025014 = @"报告统计结束时间晚于昨天";
		private string iError_1025015 = @"报告统计开始时间为空";
		private string iError_1025016 = @"报告统计结束时间为空";
		private string iError_1025017 = @"报告设备类型错误";
		private string iError_1025018 = @"报告老数据只提供全部查询";
		private string iError_1025019 = @"搜索词报告最多只提供最近30天的数据";
		private string iError_1025020 = @"查询报告数据准备中";
		private string iError_1028001 = @"报表系统忙，请稍后再试";
		private string iError_2025001 = @"下载统计报告错误";
		private string iError_2025002 = @"对不起,报告数据解压失败";
		/// <summary>
		/// The asterisks in 2080001 and 2080002 are plain characters and not format items, so
		/// String.Format leaves them unchanged.
		/// </summary>
		private string iError_2080001 = @"输入的IP与历史成功提交的IP重复**IP";
		private string iError_2080002 = @"您输入**的IP地址格式不符合要求，请修改";
		private string iError_2080003 = @"您输入的IP地址重复";
		private string iError_2080004 = @"您最多可输入20个";
		private string iError_2080005 = @"对不起，您操作的对象已经不存在。";
		/// <summary>
		/// IP caps: at most 3 addresses with * in the last two segments, 200 IPs and ranges in
		/// total, and 50 with * in the last segment.
		/// </summary>
		private string iError_2080006 = @"后两段为*的IP地址不得超过3个";
		private string iError_2080007 = @"最多允许添加200个IP和IP段，已超出上限，请修改。";
		private string iError_2080008 = @"最多允许设置50个最后一段为*的IP，已超出上限，请修改。";
		private string iError_2103001 = @"同步查询词超过5个";
		private string iError_2103002 = @"排除词超过5个";
		private string iError_2103003 = @"包含词超过5个";
		private string iError_2103004 = @"关键词推荐FILEIDMD5无效";
		private string iError_2103005 = @"关键词推荐还没有生成";
		private string iError_2103006 = @"关键词推荐产生异常";
		private string iError_2103007 = @"异步查询词超过100个";
		private string iError_2103008 = @"PV无效";
		private string iError_2103009 = @"竞争激烈程度无效";
		private string iError_2103010 = @"量身推荐指定计划Id或者组Id无效";
		private string iError_2103011 = @"量身推荐指定TYPE为无效值";
		private string iError_2103012 = @"种子词长度超过最大限制";
		private string iError_2103013 = @"Flag无效";
		private string iError_2103014 = @"当前使用关键词以词推词接口用户过多，请稍后再试";
		private string iError_1030002 = @"附加创意子链为空";
		/// <summary>
		/// Desktop extra creatives take 3 to 5 sublinks and mobile ones 1 to 4. For example, 2
		/// desktop sublinks fall under 1030004 and 6 fall under 1030003.
		/// </summary>
		private string iError_1030003 = @"计算机附加创意子链最多不能超过5个";
		private string iError_1030004 = @"计算机附加创意请至少输入3条子链";
		private string iError_1030005 = @"移动附加创意子链最多不能超过4个";
		private string iError_1030006 = @"移动附加创意至少输入1条子链";
		private string iError_1030007 = @"子链不完整（缺少子链名称或者url）";
		private string iError_1030008 = @"有图片，但没有图片放问url";
		private string iError_1030009 = @"只填写了图片访问url，需填写图片";
		private string iError_1030010 = @"附加创意id不存在";
		private string iError_1030011 = @"附加创意没有更新";
		private string iError_1030012 = @"附加创意图片在审核中，不能删除或修改";
		private string iError_1030013 = @"附加创意子链在审核中，不能删除或修改";
		private string iError_1030014 = @"附加创意处于未知状态";
		private string iError_1030015 = @"每一个推广组下最多添加一个计算机附加创意和一个移动附加创意";
		private string iError_1030016 = @"附加创意设备类型错误";
		private string iError_1030018 = @"子链名称相同";
		private string iError_1030019 = @"有附加创意处于审核中，不能删除，修改，复制，更新";
		private string iError_1030020 = @"附加创意暂停信息错误";
		private string iError_1030021 = @"附加创意子链rank字段为空";
		private string iError_1030024 = @"附加创意子链Rank顺序错误";
		private string iError_1030026 = @"子链的URL中含有特殊字符";
		private string iError_1030027 = @"附加创意子链访问URL超长";
		private string iError_1030028 = @"子链访问URL无效";
		private string iError_1030029 = @"子链访问url的主域名与推广主域名不一致";
		private string iError_1030030 = @"图片访问url和推广主域名不一致";
		private string iError_1030031 = @"附加创意图片访问URL有特殊字符";
		private string iError_1030032 = @"附加创意图片访问URL超长";
		private string iError_1030033 = @"附加创意图片访问URL无效";
		/// <summary>
		/// Byte limits for sublink names: 16 per name, 50 in total on desktop, and 8 to 32 in total
		/// on mobile.
		/// </summary>
		private string iError_1030035 = @"附加创意一个子链名称长度不能大于16个字节";
		private string iError_1030036 = @"附加创意子链名称存在非法字符";
		private string iError_1030037 = @"文字子链名称的总字节数超过最大限制50个字节";
		private string iError_1030038 = @"移动附加创意文字子链名称的总字节数不能超过32个字节";
		private string iError_1030039 = @"移动附加创意文字子链名称的总字节数不能小于8个字节";
		private string iError_1030045 = @"图片和子链请至少添加一个";
		/// <summary>
		/// One desktop and one mobile style per group is the limit stated here; 1030015, 1039010
		/// and 1038009 state the same rule for their own styles.
		/// </summary>
		private string iError_1044003 = @"每一个推广组下最多添加一个计算机超级皇冠和一个无线超级皇冠样式";
		private string iError_1044056 = @"超级皇冠id不存在";
		private string iError_1044057 = @"超级皇冠待审核";
		private string iError_1044058 = @"超级皇冠影子待审核";
		private string iError_1044061 = @"描述不能为空,请填写";
		/// <summary>
		/// The description must be 72 to 120 bytes. Texts 1044065 and 1044066 contain literal
		/// braces and throw FormatException under String.Format.
		/// </summary>
		private string iError_1044062 = @"描述不能少于72个字节,请修改";
		private string iError_1044063 = @"描述不能多于120个字节,请修改";
		private string iError_1044064 = @"描述存在无效字符,请修改";
		private string iError_1044065 = @"存在嵌套的{}";
		private string iError_1044066 = @"存在非法的{或}";
		private string iError_1044067 = @"创意描述一地域替换符有错";
		private string iError_1044068 = @"创意描述一节日符格式不符合要求，请修改";
		private string iError_1044069 = @"创意描述二倒数符格式不符合要求，请修改";
		private string iError_1044070 = @"创意描述一倒数符日期已过期，请修改";
		private string iError_1044071 = @"活动信息不能为空,请填写";
		/// <summary>
		/// Takes the required activity count as {0}; 1044005 carries the same text under another
		/// code.
		/// </summary>
		private string iError_1044072 = @"活动信息必须是{0}条";
		private string iError_1044073 = @"活动描述不能为空,请填写。出错处:活动{0}描述";
		private string iError_1044074 = @"页签名不能少于16个字节,请修改";
		private string iError_1044075 = @"页签名不能多于60个字节,请修改";
		private string iError_1044076 = @"活动描述存在无效字符,请修改";
		private string iError_1044077 = @"活动描述不能重复,请修改";
		private string iError_1044078 = @"活动url不能为空,请填写";
		private string iError_1044079 = @"活动url超过最大长度限制,请修改";
		private string iError_1044080 = @"活动url包含无效字符,请修改";
		private string iError_1044081 = @"活动url不符合规范,请修改";
		private string iError_1044082 = @"活动URL主域名与推广主域名不一致,请修改";
		private string iError_1044083 = @"请添加图片";
		private string iError_1044084 = @"请补充图片的访问URL";
		private string iError_1044085 = @"图片访问URL超过最大长度限制,请修改";
		private string iError_1044086 = @"图片访问URL包含无效字符,请修改";
		private string iError_1044087 = @"图片访问URL不符合规范,请修改";
		private string iError_1044088 = @"图片访问URL主域名与推广主域名不一致,请修改";
		private string iError_1044089 = @"以下文字链填写不完整,请填写";
		/// <summary>
		/// Text-link content here must be 4 to 14 bytes, while the per-activity sublink texts
		/// 1044019 and 1044020 allow 4 to 8.
		/// </summary>
		private string iError_1044090 = @"文字链内容长度不能少于4个字节, 请修改";
		private string iError_1044091 = @"文字链内容长度不能多于14个字节, 请修改";
		private string iError_1044092 = @"文字链内容存在无效字符, 请修改";
		private string iError_1044093 = @"文字链内容不能重复,请修改";
		private string iError_1044094 = @"以下文字链填写不完整,请填写";
		private string iError_1044095 = @"文字链的访问URL超过最大长度限制,请修改";
		private string iError_1044096 = @"文字链的访问URL包含无效字符,请修改";
		private string iError_1044097 = @"文字链的访问URL不符合规范,请修改";
		private string iError_1044098 = @"文字链的访问URL主域名与推广主域名不一致,请修改";
		private string iError_1044099 = @"列表信息不能为空,请填写";
		/// <summary>
		/// Takes the required number of list rows as {0}.
		/// </summary>
		private string iError_1044100 = @"列表行数必须是{0}行";
		private string iError_1044101 = @"文字不能为空,请填写";
		private string iError_1044102 = @"文字不能少于4个字节，请修改";
		private string iError_1044103 = @"文字不能多于14个字节，请修改";
		private string iError_1044104 = @"文字内容存在无效字符, 请修改";
		private string iError_1044105 = @"请将URL补充完整";
		private string iError_1044106 = @"访问URL超过最大长度限制,请修改";
		private string iError_1044107 = @"访问URL包含无效字符,请修改";
		private string iError_1044108 = @"访问URL不符合规范,请修改";
		private string iError_1044109 = @"访问URL主域名与推广主域名不一致,请修改";
		private string iError_1044110 = @"描述默认关键词未填写";
		private string iError_1044111 = @"描述默认关键词中有特殊字符";
		private string iError_1044112 = @"描述默认关键词超长";
		private string iError_1044004 = @"活动信息不能为空,请填写";
		private string iError_1044005 = @"活动信息必须是{0}条";
		private string iError_1044006 = @"活动描述不能为空,请填写。出错处:活动{0}描述";
		/// <summary>
		/// Tab name limits, with the activity number in {0}: 12 to 32 bytes in 1044007 and 1044008,
		/// and 12 to 30 bytes in 1044009 and 1044010.
		/// </summary>
		private string iError_1044007 = @"页签名不能少于12个字节,请修改。出错处:活动{0}描述";
		private string iError_1044008 = @"页签名不能多于32个字节,请修改。出错处:活动{0}描述";
		private string iError_1044009 = @"页签名不能少于12个字节,请修改。出错处:活动{0}描述";
		private string iError_1044010 = @"页签名不能多于30个字节,请修改。出错处:活动{0}描述";
		private string iError_1044011 = @"活动描述存在无效字符,请修改。出错处:活动{0}描述";
		private string iError_1044012 = @"活动描述不能重复,请修改";
		private string iError_1044013 = @"活动url不能为空,请填写。出错处:活动{0}url";
		private string iError_1044014 = @"活动url超过最大长度限制,请修改。出错处:活动{0}url";
		private string iError_1044015 = @"活动url包含无效字符,请修改。出错处:活动{0}url";
		private string iError_1044016 = @"活动url不符合规范,请修改。出错处:活动{0}url";
		private string iError_1044017 = @"活动URL主域名与推广主域名不一致,请修改。出错处:活动{0}url";
		/// <summary>
		/// Two placeholders: {0} is the activity number and {1} the sublink number within it.
		/// Formatting with 2 and 3 points at sublink 3 of activity 2.
		/// </summary>
		private string iError_1044018 = @"以下活动子链填写不完整,请填写。出错处:活动{0}子链{1}";
		private string iError_1044019 = @"活动子链内容不能少于4个字节,请修改。出错处:活动{0}子链{1}";
		private string iError_1044020 = @"活动子链内容不能多于8个字节,请修改。出错处:活动{0}子链{1}";
		private string iError_1044021 = @"活动子链内容存在无效字符,请修改。出错处:活动{0}子链{1}";
		private string iError_1044022 = @"同一活动内的活动子链内容不能有重复,请修改。出错处:活动{0}子链{1}";
		private string iError_1044024 = @"活动子链URL超过最大长度限制,请修改。出错处:活动{0}子链{1}";
		private string iError_1044025 = @"活动子链URL包含无效字符,请修改。出错处:活动{0}子链{1}";
		private string iError_1044026 = @"活动子链URL不符合规范,请修改。出错处:活动{0}子链{1}";
		private string iError_1044027 = @"活动子链URL主域名与推广主域名不一致,请修改。出错处:活动{0}子链{1}";
		private string iError_1044028 = @"图片不能为空。出错处:活动{0}图片";
		private string iError_1044029 = @"图片访问URL不能为空。出错处:活动{0}图片访问url";
		private string iError_1044030 = @"图片访问URL超过最大长度限制,请修改。出错处:活动{0}图片访问url";
		private string iError_1044031 = @"图片访问URL包含无效字符,请修改。出错处:活动{0}图片访问url";
		private string iError_1044032 = @"图片访问URL不符合规范,请修改。出错处:活动{0}图片访问url";
		private string iError_1044033 = @"图片访问URL主域名与推广主域名不一致,请修改。出错处:活动{0}图片访问url";
		private string iError_1044034 = @"图片不能为空。出错处:图片";
		private string iError_1044035 = @"图片访问URL不能为空。出错处:图片访问url";
		private string iError_1044036 = @"图片访问URL超过最大长度限制,请修改。出错处:图片访问url";
		private string iError_1044037 = @"图片访问URL包含无效字符,请修改。出错处:图片访问url";
		private string iError_1044038 = @"图片访问URL不符合规范,请修改。出错处:图片访问url";
		private string iError_1044039 = @"图片访问URL主域名与推广主域名不一致,请修改。出错处:图片访问url";
		private string iError_1044040 = @"以下文字链填写不完整,请填写。出错处:子链{0}";
		private string iError_1044041 = @"文字链内容长度不能少于4个字节, 请修改。出错处:子链{0}";
		private string iError_1044042 = @"文字链内容长度不能多于8个字节, 请修改。出错处:子链{0}";
		private string iError_1044043 = @"文字链内容存在无效字符, 请修改。出错处:子链{0}";
		private string iError_1044044 = @"文字链内容不能重复,请修改。出错处:子链{0}";
		private string iError_1044046 = @"文字链不能少于4个字节,请修改。出错处:子链{0}";
		/// <summary>
		/// The length cap depends on the link count: with 3 text links each may be up to 12 bytes,
		/// and with 4 up to 8 bytes (1044049). Both cases keep a 4-byte minimum.
		/// </summary>
		private string iError_1044047 = @"当填写3条文字链时,长度不能超过12个字节,请修改。出错处:子链{0}";
		private string iError_1044048 = @"文字链不能少于4个字节,请修改。出错处:子链{0}";
		private string iError_1044049 = @"当填写4条文字链时,长度不能超过8个字节, 请修改。出错处:子链{0}";
		private string iError_1044050 = @"文字链内容存在无效字符,请修改。出错处:子链{0}";
		private string iError_1044052 = @"文字链的访问URL超过最大长度限制,请修改。出错处:子链{0}";
		private string iError_1044053 = @"文字链的访问URL包含无效字符,请修改。出错处:子链{0}";
		private string iError_1044054 = @"文字链的访问URL不符合规范,请修改。出错处:子链{0}";
		private string iError_1044055 = @"文字链的访问URL主域名与推广主域名不一致,请修改。出错处:子链{0}";
		private string iError_1045011 = @"同一次添加的超级皇冠关键词重复";
		/// <summary>
		/// Crown generic-word queries are limited to 50,000 results and must be split by plan or
		/// group; 1038027 states the same for crown lists.
		/// </summary>
		private string iError_1039001 = @"皇冠通用词id不存在";
		private string iError_1039005 = @"皇冠通用词待审核";
		private string iError_1039006 = @"皇冠通用词影子待审核";
		private string iError_1039007 = @"查询的皇冠通用词超过5万条，请按计划或组分批查询";
		private string iError_1039008 = @"皇冠通用词设备类型错误";
		private string iError_1039009 = @"皇冠通用词暂停类型错误";
		private string iError_1039010 = @"每一个推广组下最多添加一个计算机皇冠通用词和一个移动皇冠通用词";
		private string iError_1039011 = @"皇冠通用词行列信息为空";
		private string iError_1039013 = @"皇冠通用词必须上传图片";
		private string iError_1039015 = @"文字链不能为空，请填写。";
		private string iError_1039016 = @"皇冠通用词文字链存在非法字符。";
		/// <summary>
		/// Two placeholders, {0} for the row and {1} for the column, locate a text link outside the
		/// 1 to 44 byte range.
		/// </summary>
		private string iError_1039017 = @"皇冠通用词文字链长度必须在1~44个字节之间，请修改。出错处:第{0}行第{1}列";
		private string iError_1039018 = @"皇冠通用词标题不能为空，请填写。";
		private string iError_1039019 = @"皇冠通用词标题存在非法字符。";
		/// <summary>
		/// The title of a crown generic word must be 4 to 8 bytes.
		/// </summary>
		private string iError_1039020 = @"皇冠通用词标题的字节数必须在4~8字节之间。";
		private string iError_1039021 = @"请将文字链的访问URL补充完整。";
		private string iError_1039022 = @"皇冠通用词文字链的访问URL超过最大长度限制。";
		private string iError_1039023 = @"皇冠通用词文字链的访问URL存在非法字符。";
		private string iError_1039024 = @"皇冠通用词文字链的访问URL不符合规范。";
		private string iError_1039025 = @"请将皇冠通用词图片访问URL补充完整";
		private string iError_1039026 = @"皇冠通用词图片访问URL超过最大长度限制";
		private string iError_1039027 = @"皇冠通用词图片访问URL存在非法字符";
		private string iError_1039028 = @"皇冠通用词图片访问URL不符合规范";
		/// <summary>
		/// The desktop row total, title included, must be 30 to 48 bytes.
		/// </summary>
		private string iError_1039029 = @"计算机皇冠通用词每行的文字字节数之和不在30~48个之间(包括标题)，请修改。";
		private string iError_1039030 = @"URL的主域名与推广主域名不一致，请修改。";
		private string iError_1039031 = @"请将皇冠通用词文字链的访问URL补充完整。";
		private string iError_1039033 = @"每行不能跳跃填充，请将如下位置补充完整。";
		private string iError_1039034 = @"填写了文字链但没有填写访问url。";
		private string iError_1039035 = @"图片的访问URL主域名与推广主域名不一致，请修改";
		private string iError_1039036 = @"皇冠通用词文字链存在重复。";
		private string iError_1039037 = @"行名称出现重复，请修改。";
		private string iError_1039038 = @"页签名不能为空，请填写。";
		private string iError_1039039 = @"页签名不能有重复，请修改。";
		private string iError_1039040 = @"页签名不能少于4个字节，请修改。";
		private string iError_1039041 = @"页签名存在非法字符。";
		private string iError_1039042 = @"皇冠通用词行列信息为空";
		private string iError_1039043 = @"图片与图片的访问URL必须同时填写。";
		private string iError_1039044 = @"图片的访问URL主域名与推广主域名不一致，请修改。";
		private string iError_1039045 = @"以下文字链填写不完整，请填写。";
		private string iError_1039046 = @"文字链长度必须在4~8个字节之间，请修改。";
		private string iError_1039047 = @"文字链中不能包含“更多”字样，请修改。";
		private string iError_1039048 = @"同页签内的文字内容不能有重复，请修改。";
		private string iError_1039049 = @"文字链的访问URL主域名与推广主域名不一致，请修改。";
		private string iError_1039050 = @"文字链的访问URL超过最大长度限制。";
		private string iError_1039051 = @"文字链的访问URL存在非法字符。";
		private string iError_1039052 = @"文字链的访问URL不符合规范。";
		/// <summary>
		/// When an image is present, the 6th and 7th text links must stay empty.
		/// </summary>
		private string iError_1039053 = @"有图片时不可填写第6、7个文字链，请修改。";
		private string iError_1039054 = @"文字链的访问URL主域名与推广主域名不一致，请修改。";
		private string iError_1039055 = @"文字链的访问URL超过最大长度限制。";
		private string iError_1039056 = @"文字链的访问URL存在非法字符。";
		private string iError_1039057 = @"文字链的访问URL不符合规范。";
		private string iError_1039058 = @"图片与图片的访问URL必须同时填写。";
		private string iError_1038001 = @"皇冠列表设备类型错误";
		private string iError_1038002 = @"皇冠列表暂停类型错误";
		private string iError_1038003 = @"皇冠列表id不存在";
		private string iError_1038007 = @"皇冠列表待审核";
		private string iError_1038008 = @"皇冠列表影子待审核";
		private string iError_1038009 = @"每一个推广组下最多添加一个计算机皇冠列表和一个移动皇冠列表";
		private string iError_1038010 = @"皇冠列表行列信息为空";
		/// <summary>
		/// Row {0} and column {1} locate the faulty cell; formatting with 2 and 1 names row 2,
		/// column 1.
		/// </summary>
		private string iError_1038011 = @"文字不能为空，请填写。出错处:第{0}行第{1}列";
		private string iError_1038012 = @"皇冠列表文字存在非法字符，出错处:第{0}行第{1}列";
		private string iError_1038013 = @"请将URL补充完整。出错处:第{0}行第{1}列";
		private string iError_1038014 = @"皇冠列表访问url超过最大长度限制，出错处:第{0}行第{1}列";
		private string iError_1038015 = @"皇冠列表访问url存在非法字符，出错处:第{0}行第{1}列";
		private string iError_1038016 = @"皇冠列表列访问url不符合规范，出错处:第{0}行第{1}列";
		/// <summary>
		/// Each cell's text must be 3 to 30 bytes.
		/// </summary>
		private string iError_1038017 = @"文字长度必须在3~30个字节之间，请修改。出错处:第{0}行第{1}列";
		/// <summary>
		/// Three placeholders: lower bound {0}, upper bound {1} and row {2}. Formatting with 20, 40
		/// and 3 says row 3 falls outside 20 to 40 bytes. The bounds are not fixed in the text.
		/// </summary>
		private string iError_1038018 = @"计算机皇冠列表每行的文字字节数之和不在{0}~{1}个之间，请修改,出错处:第{2}行";
		private string iError_1038019 = @"移动皇冠列表每行的文字字节数之和不在{0}~{1}个之间，请修改,出错处:第{2}行";
		/// <summary>
		/// Within one column the shortest row must be at least half the longest. For example, a
		/// longest row of 20 bytes requires every row in that column to have at least 10.
		/// </summary>
		private string iError_1038020 = @"在同一列中，最短行字节数不能小于最长行字节数的一半，请修改。出错处:第{0}列";
		/// <summary>
		/// Desktop and mobile row and column count bounds are passed as {0} for the minimum and {1}
		/// for the maximum.
		/// </summary>
		private string iError_1038021 = @"计算机皇冠列表行不能小于{0}行，不能大于{1}行";
		private string iError_1038022 = @"计算机皇冠列表列不能小于{0}列，不能大于{1}列";
		private string iError_1038023 = @"移动皇冠列表行不能小于{0}行，不能大于{1}行";
		private string iError_1038024 = @"移动皇冠列表列不能小于{0}列，不能大于{1}列";
		/// <summary>
		/// {0} is the current total column count and {1} the largest number of columns that may
		/// carry links.
		/// </summary>
		private string iError_1038025 = @"当前总列数是{0}，可带链接的最大列数是{1}";
		private string iError_1038026 = @"URL的主域名与推广主域名不一致，请修改。出错处:第{0}行第{1}列";
		private string iError_1038027 = @"查询的皇冠列表超过5万条，请按计划或组分批查询";
		private string iError_1038028 = @"样式id不存在";
		/// <summary>
		/// Image rules: jpg, jpeg or png only, no larger than 55k, and exactly 128 by 128 pixels.
		/// </summary>
		private string iError_9000032 = @"图片格式错误，目前只允许jpg，jpeg，png三种格式图片";
		private string iError_9000041 = @"图片大小不能超过55k";
		private string iError_9000045 = @"图片尺寸不正确，只支持像素大小为128*128的图片";
		/// <summary>
		/// Texts for codes 27 to 31: expired key, an outdated client version that must be upgraded,
		/// batch operation over 100 items, invalid account status, and network exception.
		/// </summary>
		private string iError_27 = @"密钥过期";
		private string iError_28 = @"当前旭日管家版本已失效，需要升级到最新版";
		/// <summary>
		/// Batch operations are capped at 100 items, according to this text.
		/// </summary>
		private string iError_29 = @"批量操作失败，数据量超过100";
		private string iError_30 = @"用户账户状态无效，请联系搜狗客服";
		private string iError_31 = @"网络异常";
    }
}

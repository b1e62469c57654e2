/*
 * Simulates a horse race through static helpers that all read and write shared state in RunV, with
 * PubF supplying string and time utilities. getHorseJockeyInfo parses the built-in roster into
 * RunV's gTH* and gJK* tables, and getTempHorseInfo and getTempJockeyInfo draw entrants from those
 * tables. getComputerHorse, CalHorseRunningValue (which reads the marks PrepareDistance lays out)
 * and CalHorseRacingSpeedTopPower then set each slot's stats. During the race, ComputerControl
 * picks an action string for each horse, while the speed, power and movement helpers change
 * gRacRunHor (distance run, where the whole race is gRacDistance * 100 units) and gRacRunVer
 * (lane, which a right move lowers). CheckFrontHorse, CheckLeftHorse and CheckRightHorse return a
 * free distance and also leave the blocking horse in RunV globals, so callers read those straight
 * after the call; CalRacTime and StoreReplayStr record split times and replay snapshots.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RunF : MonoBehaviour {

	/// <summary>
	/// Loads the built-in roster: 107 horse records in slots 1 to 107 and 69 jockey records in
	/// slots 1 to 69 of two local arrays. Each record is then split into RunV's gTH* and gJK*
	/// tables at the same slot number, and slot 0 of every table is left untouched. It must run
	/// before getTempHorseInfo and getTempJockeyInfo, which only read these tables.
	/// </summary>
	public static void getHorseJockeyInfo () {
		string[] lHorseInfoList = new string[108];
		string[] lJockeyInfoList = new string[71];
		int Idx;
		Idx = 1;
		// The loop below takes sixteen fields from each horse record, in this order: three names,
		// a field it skips, speed, power, minimum distance, maximum distance, a second skipped
		// field, green, dirt, rain, a running-method digit string, HR, hair and location.
		lHorseInfoList[1] = "美雅~Missqueue~ミスク~F~987~357~1200~2000~14~0~3~3~12~8~3~FRA~";
		lHorseInfoList[2] = "直布羅山~Lock of Gibratar~ロックオブジブラタ~M~986~363~1200~1800~14~0~3~2~123~9~3~IRE~";
		lHorseInfoList[3] = "勇舞~Dancing Brief~ダンシングブリーヴ~M~988~353~1600~2400~14~0~2~3~34~6~3~GB~";
		lHorseInfoList[4] = "好利時~Horlacks~ホーレックス~F~987~349~1600~2400~14~0~1~1~12~11~6~NZD~";
		lHorseInfoList[5] = "皇帝象徵~Symbolic Rodolf~シンボリロドルフ~M~987~342~2000~2400~13~0~1~2~12~6~3~JPN~";
		lHorseInfoList[6] = "大震撼~Keep Impact~キープインパクト~M~987~346~2000~2400~14~0~2~2~34~6~3~JPN~";
		lHorseInfoList[7] = "特別週~Special Weak~スペシャルウィク~M~986~360~1600~2400~14~0~2~1~34~9~3~JPN~";
		lHorseInfoList[8] = "成田拜仁~Narita Brain~ナリタブレイン~M~987~349~1600~2400~14~0~3~2~23~5~3~JPN~";
		lHorseInfoList[9] = "小栗帽~Oguli Gap~オグリギャップ~M~985~363~1400~2400~14~0~1~1~12~11~3~JPN~";
		lHorseInfoList[10] = "大樹快車~Taxi Shuttle~タクシーシャトル~M~987~353~1200~1600~14~0~3~2~12~2~1~JPN~";
		lHorseInfoList[11] = "好歌劇~T.M. Opener O~テイエムオープンナオー~M~986~357~2000~2400~15~0~2~2~34~2~5~JPN~";
		lHorseInfoList[12] = "東海帝皇~Tokyo Teio~トウカイテイオー~M~987~338~1800~2400~12~0~1~2~34~6~3~JPN~";
		lHorseInfoList[13] = "無聲鈴鹿~Science Suzuka~サイエンススズカ~M~986~353~1800~2400~14~0~2~2~12~9~4~JPN~";
		lHorseInfoList[14] = "神鷹~El Condor Plaza~エルコンドルプラザ~M~986~353~1600~2400~14~0~3~3~12~4~3~JPN~";
		lHorseInfoList[15] = "氣糟~Air Glove~エアグローブ~F~986~363~1600~2400~14~0~1~2~23~7~3~JPN~";
		lHorseInfoList[16] = "愛麗世界~Anges War~アンガスウォー~M~986~357~1000~1400~14~0~4~2~234~7~3~JPN~";
		lHorseInfoList[17] = "多旺達~Durundal~デュラーンダル~M~986~353~1200~1600~14~0~2~2~34~2~5~JPN~";
		lHorseInfoList[18] = "週日寧靜~Sunday Science~サンデーサイエンス~M~987~349~1800~2400~15~0~4~1~234~5~3~USA~";
		lHorseInfoList[19] = "秘書處~Secretaries~セクレタリアス~M~987~357~1600~2400~15~0~4~2~123~8~5~USA~";
		lHorseInfoList[20] = "西雅圖旋風~Seattle Sleep~シアトルスリープ~M~987~353~1600~2400~15~0~4~2~123~10~3~USA~";
		lHorseInfoList[21] = "北地舞人~Southern Dancer~サザンダンサー~M~988~353~1600~2400~15~0~3~3~1234~9~3~CAN~";
		lHorseInfoList[22] = "雪茄~Zigar~ジガー~M~987~353~1400~2000~15~-1~4~2~12~3~4~USA~";
		lHorseInfoList[23] = "精彩競投~Spectacular Bird~スペクタキュラーバード~M~987~349~1200~2000~15~0~4~2~12~12~6~USA~";
		lHorseInfoList[24] = "淑女秘密~Baby's Secret~ベイビズシークレット~F~987~357~1400~2000~15~0~4~2~12~12~3~USA~";
		lHorseInfoList[25] = "先走~Foreign~フォーレン~M~986~363~1200~2400~15~0~4~2~1234~7~3~USA~";
		lHorseInfoList[26] = "麥昆~Mejiro McQuean~メジロマックイアン~M~986~371~2000~2400~15~0~1~1~34~11~3~JPN~";
		lHorseInfoList[27] = "賞月~Admire Soon~アドマイヤスーン~M~987~349~1800~2400~14~0~2~1~34~7~3~JPN~";
		lHorseInfoList[28] = "吹波糖~Bubble Guy Follow~バブルガイフォロー~M~987~342~1600~2000~14~0~2~2~23~6~3~JPN~";
		lHorseInfoList[29] = "迷人景致~Buena Vistor~ブエナビジター~F~987~349~1600~2400~14~0~2~2~34~7~3~JPN~";
		lHorseInfoList[30] = "伏特加~Vordka~ウオッドカ~F~987~346~1600~2400~14~0~1~2~23~7~3~JPN~";
		lHorseInfoList[31] = "白口罩~White Puzzle~ホワイトパズル~M~985~371~1800~2400~14~0~2~3~23~6~2~JPN~";
		lHorseInfoList[32] = "第一紅寶~Daiichi Rugby~ダイイチラグビー~F~987~339~1200~2000~14~0~2~2~34~5~3~JPN~";
		lHorseInfoList[33] = "真心呼喚~Hard Cry~ハードクライ~M~986~349~1800~2400~14~0~2~2~34~7~3~JPN~";
		lHorseInfoList[34] = "信雅達~Zennyatta~ゼンニヤッタ~F~987~360~1600~2400~15~-1~4~2~1234~5~2~USA~";
		lHorseInfoList[35] = "機靈駿馬~Curling~カーリング~M~987~357~1800~2400~14~-1~4~1~23~10~5~USA~";
		lHorseInfoList[36] = "戲劇性~Threadical~スレッディカル~M~987~353~1600~2400~15~0~3~3~23~6~2~USA~";
		lHorseInfoList[37] = "攻擊手~Invisor~インヴァイサー~M~987~349~1600~2000~14~-1~4~2~12~9~2~USA~";
		lHorseInfoList[38] = "印安象徵~A.P. Indie~エーピーインディー~M~987~357~1800~2400~14~0~4~2~23~3~3~USA~";
		lHorseInfoList[39] = "風暴鳥~Strong Bird~ストロングバード~M~987~353~1200~1800~15~0~4~2~123~7~3~USA~";
		lHorseInfoList[40] = "海都之星~See The Stars~シーザスターズ~M~988~349~1600~2400~14~0~3~2~23~7~3~IRE~";
		lHorseInfoList[41] = "談唱劇~Singspied~シングスパィード~M~986~371~1800~2400~15~0~3~3~34~6~2~IRE~";
		lHorseInfoList[42] = "臨泰來~Lamttarra~ラムタッラ~M~986~371~1800~2400~13~0~2~3~34~8~1~GB~";
		lHorseInfoList[43] = "傲家聲~Alkassed~アルカセッド~M~986~360~2000~2400~14~0~3~2~12~9~3~GB~";
		lHorseInfoList[44] = "沙坊力~Zafonlic~ザフォリック~M~987~353~1000~1600~14~0~3~2~12~6~2~FRA~";
		lHorseInfoList[45] = "金剛威~Goldivoka~ゴルディヴォカ~F~987~349~1400~2000~14~0~3~2~34~9~2~IRE~";
		lHorseInfoList[46] = "灌木叢~High Chapel~ハイチャペル~M~986~371~1600~2400~14~0~2~3~23~7~3~IRE~";
		lHorseInfoList[47] = "颱風翠絲~Tycoon Tracy~タイクーントレイシー~F~987~342~1200~2000~15~0~2~1~234~7~3~AUS~";
		lHorseInfoList[48] = "熱爆丹駒~Pop Danish~ポップデイニッシュ~F~986~353~1000~1600~14~0~2~1~12~7~3~AUS~";
		lHorseInfoList[49] = "兼併目標~Takeoff Target~テイクオブターゲット~M~987~339~1000~1400~15~0~2~2~12~6~3~AUS~";
		lHorseInfoList[50] = "白金礦~Lonhor~ロンホ~M~987~342~1200~2000~14~0~2~1~34~5~3~AUS~";
		lHorseInfoList[51] = "祿怡~Silver Lining~シルバーライニング~M~986~357~1800~2000~13~0~2~2~234~11~6~HK~";
		lHorseInfoList[52] = "奪錦~Top Gain~トップゲイン~M~982~364~1600~2400~13~0~2~2~12~8~4~HK~";
		lHorseInfoList[53] = "足球~Football~フットボール~M~984~361~1800~2000~14~0~1~1~12~4~3~HK~";
		lHorseInfoList[54] = "同德~Co-Tack~コータック~M~986~360~1600~2000~14~0~3~3~1234~8~3~HK~";
		lHorseInfoList[55] = "通靈~Mystic~Mystic~M~983~356~1000~1400~13~0~3~3~23~10~4~HK~";
		lHorseInfoList[56] = "你知幾時~Yuno When~ユーノーホウェン~M~983~369~1400~1800~12~0~2~3~12~5~3~HK~";
		lHorseInfoList[57] = "飛躍舞士~Flying Dancer~フライングダンサー~M~984~364~1600~1800~13~0~2~3~12~9~2~HK~";
		lHorseInfoList[58] = "鑽中寶~Top Grade~Top Grade~M~983~367~1600~1800~14~0~2~3~12~8~4~HK~";
		lHorseInfoList[59] = "及時而出~Quicken Away~クイックンアウェイ~M~985~371~1200~1800~14~0~3~3~12~12~6~HK~";
		lHorseInfoList[60] = "翠河~River Verdon~リヴァーヴァードン~M~987~342~1600~2400~14~0~2~2~34~6~3~HK~";
		lHorseInfoList[61] = "喜蓮之星~Helene Star~ヘレンスター~M~984~364~1000~1800~13~0~2~2~12~4~3~HK~";
		lHorseInfoList[62] = "有性格~Makarpura Star~マカープラスター~M~985~363~1800~2400~14~0~1~2~23~9~4~HK~";
		lHorseInfoList[63] = "活力先生~Mr Vitality~ミスターヴァイタリティー~M~987~357~1000~1600~14~0~1~2~12~9~2~HK~";
		lHorseInfoList[64] = "百勝威~Privilege~プリヴィリッジ~M~984~371~1800~2400~15~0~2~2~12~4~2~HK~";
		lHorseInfoList[65] = "奔騰~Oriental Express~オリエンタルエクスプレス~M~985~367~1000~2400~14~0~2~2~1234~4~3~HK~";
		lHorseInfoList[66] = "原居民~Indigenous~インディジェナス~M~986~360~1600~2400~15~0~2~2~34~4~3~HK~";
		lHorseInfoList[67] = "靚蝦王~Fairy King Prawn~フェアリーキングプローン~M~987~349~1000~1600~14~0~2~1~34~9~3~HK~";
		lHorseInfoList[68] = "電子麒麟~Electronic Unicorn~エレクトロニックユニコーン~M~987~349~1200~1600~14~0~2~2~34~5~3~HK~";
		lHorseInfoList[69] = "喜勁寶~Grand Delight~グランドディライト~M~985~349~1000~1600~14~0~1~2~23~6~3~HK~";
		lHorseInfoList[70] = "精英大師~Silent Witness~サイレントウィットネス~M~988~346~1000~1600~15~0~2~2~12~6~3~HK~";
		lHorseInfoList[71] = "牛精福星~Bullish Luck~ブリッシュラック~M~987~349~1600~2000~15~0~1~1~34~2~3~HK~";
		lHorseInfoList[72] = "爪皇凌雨~Vengeance of Rain~ヴェンジャンスオブレイン~M~986~355~1600~2400~14~0~1~1~23~4~3~HK~";
		lHorseInfoList[73] = "好爸爸~Good Ba Ba~グッドババ~M~987~353~1400~2000~15~0~2~1~34~6~3~HK~";
		lHorseInfoList[74] = "爆冷~Viva Pataca~ビバパタカ~M~986~360~1600~2400~14~0~2~3~34~3~3~HK~";
		lHorseInfoList[75] = "蓮華生輝~Scared Kingdom~セイクリッドキングダム~M~988~338~1000~1600~14~0~2~1~34~6~3~HK~";
		lHorseInfoList[76] = "好望角~Cape of Good Hope~ケープオブグッドホープ~M~983~361~1000~1200~14~0~2~3~23~8~1~HK~";
		lHorseInfoList[77] = "閒話一句~Collection~コレクション~M~986~353~1800~2400~14~0~1~1~34~8~3~HK~";
		lHorseInfoList[78] = "好利威~Armada~アルマダ~M~983~358~1400~1600~14~0~1~2~2~7~3~HK~";
		lHorseInfoList[79] = "締造美麗~Beauty Flash~ビューティフラッシュ~M~984~353~1400~1800~14~0~1~1~12~2~5~HK~";
		lHorseInfoList[80] = "極奇妙~Ultra Fantasy~ウルトラファンタジー~M~984~330~1000~1400~14~0~1~0~12~6~2~HK~";
		lHorseInfoList[81] = "更歡笑~All Thrills Too~オールスリルズトゥー~M~985~330~1000~1600~14~0~1~1~12~8~4~HK~";
		lHorseInfoList[82] = "奧運精神~Olympic Express~オリンピックエクスプレス~M~983~363~1600~2000~14~0~2~3~2~5~3~HK~";
		lHorseInfoList[83] = "計得精彩~Precision~プレシジョン~M~985~346~1600~2400~14~0~2~1~34~11~6~HK~";
		lHorseInfoList[84] = "幸運馬主~Lucky Owners~ラッキーオーナーズ~M~985~353~1600~2400~14~0~1~1~12~9~3~HK~";
		lHorseInfoList[85] = "電光火力~Natural Blitz~ナチュラルブリッツ~M~986~310~1000~1200~12~0~2~1~1~10~3~HK~";
		lHorseInfoList[86] = "騏綵~Absolute Champion~アブソリュートチャンピオン~M~985~338~1000~1200~13~0~2~1~23~7~3~HK~";
		lHorseInfoList[87] = "綠色駿威~Green Birdie~グリーンバーディー~M~984~353~1200~1800~13~0~1~2~34~8~3~HK~";
		lHorseInfoList[88] = "時尚風采~Joy and Fun~ジョイアンドファン~M~984~344~1400~1600~13~0~1~0~3~8~3~HK~";
		lHorseInfoList[89] = "步步穩~Able One~エイブルワン~M~984~357~1400~1600~12~0~2~2~12~3~3~HK~";
		lHorseInfoList[90] = "金德寶~Sweet Sanette~スウィートサネット~F~985~325~1000~1400~13~0~1~0~1~4~3~HK~";
		lHorseInfoList[91] = "天久~Lucky Nine~ラッキーナイン~M~985~346~1000~1800~14~0~3~2~23~6~3~HK~";
		lHorseInfoList[92] = "勝威旺~Elegant Fashion~エレガントファッション~F~986~343~1600~2400~14~0~1~1~23~8~1~HK~";
		lHorseInfoList[93] = "俊歡騰~Floral Pegasus~フローラルペガサス~M~985~353~1200~2000~14~0~3~1~12~8~4~HK~";
		lHorseInfoList[94] = "告魯夫~Johan Cruyff~ヨハンクライフ~M~986~353~1600~2000~13~0~2~2~23~4~3~HK~";
		lHorseInfoList[95] = "飛快龍~Faveloon~フェイヴルーン~M~986~342~1000~1400~14~0~1~2~23~9~3~AUS~";
		lHorseInfoList[96] = "日平線~Sunnine~サンナイン~F~986~369~1200~2000~15~0~1~2~1~9~5~NZD~";
		lHorseInfoList[97] = "廸諾醫生~Doctor Dinner~ドクターディナー~M~987~342~2000~2400~14~0~2~3~34~2~2~FRA~";
		lHorseInfoList[98] = "雞尾酒~Jin and Tomic~ジンアンドトミック~M~987~353~1600~2000~15~0~2~2~34~2~2~FRA~";
		lHorseInfoList[99] = "萬千景象~Wilson d'Etat~ウィションデタ~M~987~353~2000~2400~14~0~2~3~34~6~3~FRA~";
		lHorseInfoList[100] = "嘉比奧~Angel Gabriel~エンジェルガブリエル~M~986~357~2000~2400~13~0~2~3~23~11~6~FRA~";
		lHorseInfoList[101] = "愛麗數碼~Anges Digital~アンガスデジタル~M~986~349~1400~2000~13~0~3~3~23~2~4~JPN~";
		lHorseInfoList[102] = "榮進寶蹄~Eishin Presson~エイシンプレション~M~987~349~1600~2000~13~0~1~1~34~4~3~JPN~";
		lHorseInfoList[103] = "三連冠~Hat Tick~ハットチック~M~987~333~1600~2400~13~0~2~2~34~5~3~JPN~";
		lHorseInfoList[104] = "黃金旅程~Stay Goal~ステイゴール~M~986~360~2000~2400~13~0~3~2~23~7~3~JPN~";
		lHorseInfoList[105] = "卡通飛機~J J The Jet Plan~ジェイジェイザジェットプレン~M~986~349~1000~1400~13~0~3~2~23~6~2~SAF~";
		lHorseInfoList[106] = "技藝精湛~Majesty~マジェスティ ~M~987~357~1800~2400~13~0~1~2~23~9~2~GB~";
		lHorseInfoList[107] = "飛雪仙蹤~Slow Fairy~スロウフェアリー~F~988~349~1600~2400~13~0~2~2~34~7~3~IRE~";
		// gTHNo must have no more than 108 slots, because slot Idx of lHorseInfoList is read and
		// only slots 1 to 107 hold records. Each step calls PubF.getData and uses element 0 as the
		// next field and element 1 as the remainder. It writes the remainder back into
		// lHorseInfoList[Idx], so the next call starts one field later.
		for (Idx = 1; Idx < RunV.gTHNo.Length; Idx++) {
			RunV.gTHNo[Idx] = Idx;
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHChiName[Idx] = RunV.gGDArr[0];
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHEngName[Idx] = RunV.gGDArr[0];
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHJPName[Idx] = RunV.gGDArr[0];
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			// The fourth field is read and dropped. getTempHorseInfo later writes "M" into
			// gRacHORSex instead of using anything from this record.
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHSpeed[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHPower[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHMinDistance[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHMaxDistance[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			// The ninth field is skipped in the same way as the fourth: the remainder is kept and
			// the value is dropped.
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHGreen[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHDirt[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHRain[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			// The running method stays a string of digits such as "12" or "1234". getTempHorseInfo
			// picks one digit of it at random, and CalHorseRacingSpeedTopPower searches it for the
			// method chosen for the race.
			RunV.gTHRunningMethod[Idx] = RunV.gGDArr[0];
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHHR[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHHair[Idx] = Convert.ToInt32(Convert.ToDouble(RunV.gGDArr[0]));
			lHorseInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lHorseInfoList[Idx], RunV.gSep);
			RunV.gTHLocation[Idx] = RunV.gGDArr[0];
			lHorseInfoList[Idx] = RunV.gGDArr[1];
		}
		// Jockey records have four fields: three names and a location. getTempJockeyInfo draws
		// only from slots 1 to 69.
		lJockeyInfoList[1] = "柏寶~Brett Prepple~B. プレプル~AUS~";
		lJockeyInfoList[2] = "萬成~Chris Mance~C. マンセ~AUS~";
		lJockeyInfoList[3] = "白布朗~Corey Proun~C. プラウン~AUS~";
		lJockeyInfoList[4] = "岳禮華~Damien Olivia~D. オリピァ~AUS~";
		lJockeyInfoList[5] = "列高力~Danny Nikovic~D. ニコピック~AUS~";
		lJockeyInfoList[6] = "白德民~Darren Breedman~D. ブリードマン~AUS~";
		lJockeyInfoList[7] = "鄧迪~Dwayne Dune~D. ヅーン~AUS~";
		lJockeyInfoList[8] = "薄奇能~Glen Poss~G. ポス~AUS~";
		lJockeyInfoList[9] = "查汝誠~Greg Chill~G. チィール~AUS~";
		lJockeyInfoList[10] = "金仕芬~Steven Ring~S. リング~AUS~";
		lJockeyInfoList[11] = "潘頓~Zac Punton~Z. プントン~AUS~";
		lJockeyInfoList[12] = "冼文諾~Manuel Nunis~M. ヌーニス~BRA~";
		lJockeyInfoList[13] = "李慕華~Christophe Lemoire~C. ルモール~FRA~";
		lJockeyInfoList[14] = "蘇銘倫~Christophe Soumillian~C. スミリアン~FRA~";
		lJockeyInfoList[15] = "李格力~Eric Legrex~E. ルゲリ~FRA~";
		lJockeyInfoList[16] = "冼毅力~Eric Saint-Marten~E. サンマルテン~FRA~";
		lJockeyInfoList[17] = "巫斯義~Gerald Masse~G. マッセ~FRA~";
		lJockeyInfoList[18] = "紀仁安~Maxime Guyron~M. ギュイロン~FRA~";
		lJockeyInfoList[19] = "杜利萊~Olivier Doleuzi~O. ドゥルージ~FRA~";
		lJockeyInfoList[20] = "柏兆雷~Olivier Paslier~O. パリエ~FRA~";
		lJockeyInfoList[21] = "文羅~Alan Munno~A. ムンノ~GB~";
		lJockeyInfoList[22] = "魏德禮~Pat Eddaly~P. エダリー~GB~";
		lJockeyInfoList[23] = "魯賓遜~Philip Robbinson~P. ロッビンソン~GB~";
		lJockeyInfoList[24] = "莫雅~Ryan More~R. モーア~GB~";
		lJockeyInfoList[25] = "薛達祺~Andrasch Starky~A. シュタルキー~GER~";
		lJockeyInfoList[26] = "薛寶力~Andreas Subovics~A. スボビッチ~GER~";
		lJockeyInfoList[27] = "黎海榮~Alex H W Lai~H.W. ライ~HK~";
		lJockeyInfoList[28] = "告東尼~Anthony S. Cruz~A. クルーズ~HK~";
		lJockeyInfoList[29] = "頼維銘~Eddy W M Lai~W. M. ライ~HK~";
		lJockeyInfoList[30] = "鄭雨滇~Howard Y T Cheng~Y. T. チェン~HK~";
		lJockeyInfoList[31] = "蔡明紹~Matthew Chadwick~M. チャドウィック~HK~";
		lJockeyInfoList[32] = "梁明偉~Way M W Leung~M. W. リョン~HK~";
		lJockeyInfoList[33] = "史賓沙~Jamie Spancer~J. スパンサー~HK~";
		lJockeyInfoList[34] = "莫狄~Johnny Murdagh~J. ムルダ~IRE~";
		lJockeyInfoList[35] = "范義龍~Kieren Fairlon~K. フェアロン~IRE~";
		lJockeyInfoList[36] = "靳能~Michael Kinlane~M. キレーン~IRE~";
		lJockeyInfoList[37] = "戴圖理~Frankie Dettroli~F. デットローリ~ITA~";
		lJockeyInfoList[38] = "杜滿萊~Mirco Demunro~M. デムンロ~ITA~";
		lJockeyInfoList[39] = "二位洋文~Hirofumi Nii~二位洋文~JPN~";
		lJockeyInfoList[40] = "加藤浩輝~Hiroki Kato~加藤浩輝~JPN~";
		lJockeyInfoList[41] = "河原洋~Hiroshi Kawara~河原洋~JPN~";
		lJockeyInfoList[42] = "安徳勝己~Katsumi Antoku~安徳勝己~JPN~";
		lJockeyInfoList[43] = "南部克己~Katsumi Nanbu~南部克己~JPN~";
		lJockeyInfoList[44] = "戶田圭太~Keita Toda~戶田圭太~JPN~";
		lJockeyInfoList[45] = "角谷晃一~Koichi Kakutani~角谷晃一~JPN~";
		lJockeyInfoList[46] = "蛯原正義~Masayoshi Ebihara~蛯原正義~JPN~";
		lJockeyInfoList[47] = "横浜典弘~Norihiro Yokohama~横浜典弘~JPN~";
		lJockeyInfoList[48] = "和口龍二~Ryuji Waki~和口龍二~JPN~";
		lJockeyInfoList[49] = "藤原伸二~Shinji Fujiwara~藤原伸二~JPN~";
		lJockeyInfoList[50] = "菊地隆徳~Takanori Kikuchi~菊地隆徳~JPN~";
		lJockeyInfoList[51] = "佐野哲三~Tetsuzo Sano~佐野哲三~JPN~";
		lJockeyInfoList[52] = "岩崎康誠~Yasunari Iwasaki~岩崎康誠~JPN~";
		lJockeyInfoList[53] = "福田祐一~Yuichi Fukuda~福田祐一~JPN~";
		lJockeyInfoList[54] = "岡本幸雄~Yukio Okamoto~岡本幸雄~JPN~";
		lJockeyInfoList[55] = "武田豊~Yutaka Takeda~武田豊~JPN~";
		lJockeyInfoList[56] = "戴勝~Shane Daye~S. デーイ~NZD~";
		lJockeyInfoList[57] = "杜鵬志~Anthony Delpitch~A. デルビッチ~SAF~";
		lJockeyInfoList[58] = "馬安東~Anton Macas~A. マカス~SAF~";
		lJockeyInfoList[59] = "馬佳善~Basil Markis~B. マーキス~SAF~";
		lJockeyInfoList[60] = "韋達~Douglas White~D. ホワイト~SAF~";
		lJockeyInfoList[61] = "高雅志~Felix Coatzee~F. コアツィー~SAF~";
		lJockeyInfoList[62] = "薛凱文~Kevin Zhea~K. ゼーア~SAF~";
		lJockeyInfoList[63] = "史卓棟~Piere Strydrom~P. ストライドロム~SAF~";
		lJockeyInfoList[64] = "霍達~Robert Fredd~R. フレッド~SAF~";
		lJockeyInfoList[65] = "馬偉昌~Weichong Marwain~W. マーウェン~SAF~";
		lJockeyInfoList[66] = "史提芬~Gary Stephens~G. スティーフェンス~USA~";
		lJockeyInfoList[67] = "陶立武~Joe Telamo~J. テラモ~USA~";
		lJockeyInfoList[68] = "戴崇謀~Kent Desermeaux~K. デゼーモ~USA~";
		lJockeyInfoList[69] = "伊偉舵~Victor Espiroza~V. エスピローザ~USA~";
		// The same split-and-carry pattern as the horse loop, four fields per record. The loop
		// bound comes from gJKChiName.Length, not from the 69 records.
		for (Idx = 1; Idx < RunV.gJKChiName.Length; Idx++) {
			RunV.gGDArr = PubF.getData(lJockeyInfoList[Idx], RunV.gSep);
			RunV.gJKChiName[Idx] = RunV.gGDArr[0];
			lJockeyInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lJockeyInfoList[Idx], RunV.gSep);
			RunV.gJKEngName[Idx] = RunV.gGDArr[0];
			lJockeyInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lJockeyInfoList[Idx], RunV.gSep);
			RunV.gJKJPName[Idx] = RunV.gGDArr[0];
			lJockeyInfoList[Idx] = RunV.gGDArr[1];
			RunV.gGDArr = PubF.getData(lJockeyInfoList[Idx], RunV.gSep);
			RunV.gJKLocation[Idx] = RunV.gGDArr[0];
			lJockeyInfoList[Idx] = RunV.gGDArr[1];
		}
	}

	/// <summary>
	/// Draws gNoofRacingHorse distinct horses whose distance range covers gRacDistance and copies
	/// their roster stats into the per-race gRacHOR* and gRacTemp* arrays for slots 1 to
	/// gNoofRacingHorse. lTHNo has seven slots, so gNoofRacingHorse can be at most 6 here.
	/// </summary>
	public static void getTempHorseInfo () {
		int[] lTHNo = new int[7];
		int lIdx = 0;
		int lTHNoofItem;
		lTHNoofItem = 0;
		bool lNotHaveSamePick;
		lNotHaveSamePick = false;
		int lRandomNo;
		lRandomNo = 0;
		int[] lFitTHNo = new int[108];
		int lCheckAll;
		lCheckAll = 0;
		int lLoopIdx;
		lLoopIdx = 0;
		int lTempHorNo;
		lTempHorNo = 0;
		int lHorX;
		lHorX = 0;
		// Builds lFitTHNo[1..lIdx] from the roster ids with gTHMinDistance ≤ gRacDistance ≤
		// gTHMaxDistance, both bounds inclusive. For example, a 1600 race admits a horse listed
		// 1200–2000 and rejects one listed 1800–2400.
		for (lCheckAll = 1; lCheckAll < RunV.gTHNo.Length; lCheckAll++) {
			if (!(RunV.gRacDistance < RunV.gTHMinDistance[lCheckAll])) {
				if (!(RunV.gRacDistance > RunV.gTHMaxDistance[lCheckAll])) {
					lIdx++;
					lFitTHNo[lIdx] = lCheckAll;
				}
			}
		}
		lTHNoofItem = lIdx;

		// Marks the needed slots as unfilled with -1. The duplicate scan in the draw loop also
		// checks slots past gNoofRacingHorse, which stay 0, and neither value can equal a draw of
		// 1 or more.
		for (lCheckAll = 1; lCheckAll <= RunV.gNoofRacingHorse; lCheckAll++) {
			lTHNo[lCheckAll] = -1;
		}
		lLoopIdx = 1;
		while (lLoopIdx <= RunV.gNoofRacingHorse) {
			// This draws a 1-based index into lFitTHNo, the list of horses whose distance range
			// fits the race. It is not a roster id. lTHNoofItem must be at least
			// RunV.gNoofRacingHorse, or this loop can never find enough distinct picks and never
			// ends.
			lRandomNo = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * lTHNoofItem) + 1);
			lNotHaveSamePick = true;
			for (lCheckAll = 1; lCheckAll < lTHNo.Length; lCheckAll++) {
				if (lTHNo[lCheckAll] == lRandomNo) {
					lNotHaveSamePick = false;
				}
			}
			if (lNotHaveSamePick) {
				lTHNo[lLoopIdx] = lRandomNo;
				lLoopIdx = lLoopIdx + 1;
			}
		}
		// lTHNo now holds positions in lFitTHNo, not roster ids. Each position is mapped back
		// through lFitTHNo before any gTH* table is read, so gRacHORID receives the roster id.
		for (lHorX = 1; lHorX <= RunV.gNoofRacingHorse; lHorX++) {
			lTempHorNo = lTHNo[lHorX];
			RunV.gRacHORID[lHorX] = lFitTHNo[lTempHorNo];
			// When Floor(value * 20) equals 1, about one draw in 20, the condition is Floor(value
			// * 2) + 4. Otherwise it is Floor(value * 3) + 1; for example, value 0.5 gives 2.
			if (Mathf.Floor(UnityEngine.Random.value * 20) == 1) {
				RunV.gRacHORCondition[lHorX] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 2) + 4);
			}
			else {
				RunV.gRacHORCondition[lHorX] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 3) + 1);
			}
			RunV.gRacHOREngName[lHorX] = RunV.gTHEngName[lFitTHNo[lTempHorNo]];
			RunV.gRacHORChiName[lHorX] = RunV.gTHChiName[lFitTHNo[lTempHorNo]];
			RunV.gRacHORJPName[lHorX] = RunV.gTHJPName[lFitTHNo[lTempHorNo]];
			// gLang 1, 2 and 3 choose the English, Chinese and Japanese name tables. Any other
			// value leaves gRacHORName at whatever it already held for that slot.
			if (RunV.gLang == 1) {
				RunV.gRacHORName[lHorX] = RunV.gTHEngName[lFitTHNo[lTempHorNo]];
			}
			else {
				if (RunV.gLang == 2) {
					RunV.gRacHORName[lHorX] = RunV.gTHChiName[lFitTHNo[lTempHorNo]];
				}
				else {
					if (RunV.gLang == 3) {
						RunV.gRacHORName[lHorX] = RunV.gTHJPName[lFitTHNo[lTempHorNo]];
					}
				}
			}
			RunV.gRacHORHR[lHorX] = RunV.gTHHR[lFitTHNo[lTempHorNo]];
			RunV.gRacHORHair[lHorX] = RunV.gTHHair[lFitTHNo[lTempHorNo]];
			// Sex is always written as "M" here, whatever the roster record holds.
			RunV.gRacHORSex[lHorX] = "M";
			RunV.gRacTempSpeed[lHorX] = RunV.gTHSpeed[lFitTHNo[lTempHorNo]];
			RunV.gRacTempPower[lHorX] = RunV.gTHPower[lFitTHNo[lTempHorNo]];
			RunV.gRacHORGreen[lHorX] = RunV.gTHGreen[lFitTHNo[lTempHorNo]];
			RunV.gRacHORDirt[lHorX] = RunV.gTHDirt[lFitTHNo[lTempHorNo]];
			RunV.gRacHORRain[lHorX] = RunV.gTHRain[lFitTHNo[lTempHorNo]];
			RunV.gRacHORMaxDistance[lHorX] = RunV.gTHMaxDistance[lFitTHNo[lTempHorNo]];
			RunV.gRacHORMinDistance[lHorX] = RunV.gTHMinDistance[lFitTHNo[lTempHorNo]];
			RunV.gRacHORBRunningMethod[lHorX] = RunV.gTHRunningMethod[lFitTHNo[lTempHorNo]];
			// Picks one digit of the running-method string at random, using a 1-based start of
			// Floor(value * Len) + 1 and a length of 1. For "34", value 0.3 gives start 1 and
			// method 3, and value 0.7 gives start 2 and method 4. gRacHORBRunningMethod keeps the
			// full string for later matching.
			RunV.gRacHORRunningMethod[lHorX] = Convert.ToInt32(Convert.ToDouble(PubF.Mid(RunV.gTHRunningMethod[lFitTHNo[lTempHorNo]], Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * PubF.Len(RunV.gTHRunningMethod[lFitTHNo[lTempHorNo]])) + 1), 1)));
			RunV.gRacHORLocation[lHorX] = RunV.gTHLocation[lFitTHNo[lTempHorNo]];
			// Past results are read from PlayerPrefs under "R" followed by the roster id, for
			// example "R75". A missing key returns the empty string passed as the default.
			RunV.gRacHORResultList[lHorX] = PlayerPrefs.GetString("R" + lFitTHNo[lTempHorNo].ToString(), string.Empty);
			// Only the roster ids listed here get fixed cap, body and sleeve numbers, all three
			// equal; ids 63, 65 and 82 share set 7. Any other id leaves the three gRacUser*
			// entries at whatever value that slot already held.
			switch (lFitTHNo[lTempHorNo]) {
			case 75:
				RunV.gRacUserCap[lHorX] = 1;
				RunV.gRacUserBody[lHorX] = 1;
				RunV.gRacUserSleeve[lHorX] = 1;
				break;
			case 94:
				RunV.gRacUserCap[lHorX] = 2;
				RunV.gRacUserBody[lHorX] = 2;
				RunV.gRacUserSleeve[lHorX] = 2;
				break;
			case 74:
				RunV.gRacUserCap[lHorX] = 3;
				RunV.gRacUserBody[lHorX] = 3;
				RunV.gRacUserSleeve[lHorX] = 3;
				break;
			case 70:
				RunV.gRacUserCap[lHorX] = 4;
				RunV.gRacUserBody[lHorX] = 4;
				RunV.gRacUserSleeve[lHorX] = 4;
				break;
			case 67:
				RunV.gRacUserCap[lHorX] = 5;
				RunV.gRacUserBody[lHorX] = 5;
				RunV.gRacUserSleeve[lHorX] = 5;
				break;
			case 66:
				RunV.gRacUserCap[lHorX] = 6;
				RunV.gRacUserBody[lHorX] = 6;
				RunV.gRacUserSleeve[lHorX] = 6;
				break;
			case 63:
			case 65:
			case 82:
				RunV.gRacUserCap[lHorX] = 7;
				RunV.gRacUserBody[lHorX] = 7;
				RunV.gRacUserSleeve[lHorX] = 7;
				break;
			case 60:
				RunV.gRacUserCap[lHorX] = 8;
				RunV.gRacUserBody[lHorX] = 8;
				RunV.gRacUserSleeve[lHorX] = 8;
				break;
			case 72:
				RunV.gRacUserCap[lHorX] = 9;
				RunV.gRacUserBody[lHorX] = 9;
				RunV.gRacUserSleeve[lHorX] = 9;
				break;
			}
		}
	}
	
	/// <summary>
	/// Gives each racing slot a distinct random jockey from slots 1 to 69 of the gJK* tables. The
	/// draw loop always fills six picks regardless of gNoofRacingHorse, so lTHNo needs seven slots
	/// and only the first gNoofRacingHorse picks are used.
	/// </summary>
	public static void  getTempJockeyInfo () {
		int[] lTHNo = new int[7];
		int lTHNoofItem;
		lTHNoofItem = 69;
		bool lNotHaveSamePick;
		lNotHaveSamePick = false;
		int lRandomNo;
		lRandomNo = 0;
		int lLoopIdx;
		lLoopIdx = 0;
		int lHorX;
		lHorX = 0;
		// -1 is written only to the first gNoofRacingHorse slots, and the rest start at 0. Neither
		// value can match a draw, which is always at least 1.
		for (lHorX = 1; lHorX <= RunV.gNoofRacingHorse; lHorX++) {
			lTHNo[lHorX] = -1;
		}
		lLoopIdx = 1;
		// The loop repeats until six distinct numbers are found; a repeated draw is discarded and
		// tried again without advancing lLoopIdx.
		while (lLoopIdx <= 6) {
			lRandomNo = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * lTHNoofItem) + 1);
			lNotHaveSamePick = true;
			for (lHorX = 1; lHorX < lTHNo.Length; lHorX++) {
				if (lTHNo[lHorX] == lRandomNo) {
					lNotHaveSamePick = false;
				}
			}
			if (lNotHaveSamePick) {
				lTHNo[lLoopIdx] = lRandomNo;
				lLoopIdx = lLoopIdx + 1;
			}
		}
		// gRacUserJockeyName copies whichever name the gLang test put into gRacUserName. For a
		// gLang outside 1 to 3, it therefore copies the slot's previous gRacUserName.
		for (lHorX = 1; lHorX <= RunV.gNoofRacingHorse; lHorX++) {
			RunV.gRacUserEngName[lHorX] = RunV.gJKEngName[lTHNo[lHorX]];
			RunV.gRacUserChiName[lHorX] = RunV.gJKChiName[lTHNo[lHorX]];
			RunV.gRacUserJPName[lHorX] = RunV.gJKJPName[lTHNo[lHorX]];
			if (RunV.gLang == 1) {
				RunV.gRacUserName[lHorX] = RunV.gJKEngName[lTHNo[lHorX]];
			}
			else {
				if (RunV.gLang == 2) {
					RunV.gRacUserName[lHorX] = RunV.gJKChiName[lTHNo[lHorX]];
				}
				else {
					if (RunV.gLang == 3) {
						RunV.gRacUserName[lHorX] = RunV.gJKJPName[lTHNo[lHorX]];
					}
				}
			}
			RunV.gRacUserJockeyName[lHorX] = RunV.gRacUserName[lHorX];
			RunV.gRacUserLOCDesc1[lHorX] = RunV.gJKLocation[lTHNo[lHorX]];
		}
	}

	/// <summary>
	/// Returns a reference finishing time for the distance, converted by PubF.TimeToNumber. Weather
	/// 4, 5 and 6 take their own branch, but that branch holds the same strings as the other one,
	/// so the result does not depend on lWeather. Any distance not listed, 2400 included, gets
	/// "02:33:00.0".
	/// </summary>
	public static long  getRacLastTime (float lDistance, int lWeather) {
		string lTimeSpan = null;
		if (((lWeather == 4) || (lWeather == 5)) || (lWeather == 6)) {
			if (lDistance == 1000) {
				lTimeSpan = "01:00:00.0";
			}
			else if (lDistance == 1200) {
				lTimeSpan = "01:12:30.0";
			}
			else if (lDistance == 1400) {
				lTimeSpan = "01:25:30.0";
			}
			else if (lDistance == 1600) {
				lTimeSpan = "01:38:30.0";
			}
			else if (lDistance == 1650) {
				lTimeSpan = "01:42:00.0";
			}
			else if (lDistance == 1800) {
				lTimeSpan = "01:52:00.0";
			}
			else if (lDistance == 2000) {
				lTimeSpan = "02:05:30.0";
			}
			else {
				lTimeSpan = "02:33:00.0";
			}
		}
		else {
			if (lDistance == 1000) {
				lTimeSpan = "01:00:00.0";
			}
			else if (lDistance == 1200) {
				lTimeSpan = "01:12:30.0";
			}
			else if (lDistance == 1400) {
				lTimeSpan = "01:25:30.0";
			}
			else if (lDistance == 1600) {
				lTimeSpan = "01:38:30.0";
			}
			else if (lDistance == 1650) {
				lTimeSpan = "01:42:00.0";
			}
			else if (lDistance == 1800) {
				lTimeSpan = "01:52:00.0";
			}
			else if (lDistance == 2000) {
				lTimeSpan = "02:05:30.0";
			}
			else {
				lTimeSpan = "02:33:00.0";
			}
		}
		return PubF.TimeToNumber(lTimeSpan);
	}

	/// <summary>
	/// Lowers max speed by a fixed step for longer races: 1400 by 10, 1600 by 20, 1650 and 1800 by
	/// 30, 2000 by 40 and 2400 by 50. 1000, 1200 and any unlisted distance return lMaxSpeed
	/// unchanged. For example, 987 at 2000 gives 947.
	/// </summary>
	public static int CalMaxSpeedDependDistance (int lRacDistance, int lMaxSpeed) {
		int lMaxSpeed2;
		lMaxSpeed2 = 0;
		lMaxSpeed2 = lMaxSpeed;
		switch (lRacDistance) {
		case 1400:
			lMaxSpeed2 = lMaxSpeed - 10;
			break;
		case 1600:
			lMaxSpeed2 = lMaxSpeed - 20;
			break;
		case 1650:
			lMaxSpeed2 = lMaxSpeed - 30;
			break;
		case 1800:
			lMaxSpeed2 = lMaxSpeed - 30;
			break;
		case 2000:
			lMaxSpeed2 = lMaxSpeed - 40;
			break;
		case 2400:
			lMaxSpeed2 = lMaxSpeed - 50;
			break;
		}
		return lMaxSpeed2;
	}

	/// <summary>
	/// Moves lCur toward lNew by lFlag * lTimeElapsed * 0.001 per call and stops exactly at lNew,
	/// so it never overshoots; with lSecond 0 it jumps straight to lNew. With CalFlagBySecond, old
	/// 100, new 90 and lSecond 2 give a flag of 5. A step with elapsed 500 then moves 100 to 97.5,
	/// and four such steps reach 90.
	/// </summary>
	public static float CalNewCur (float lNew, float lCur, float lFlag, float lSecond, float lTimeElapsed) {
		if (lSecond == 0) {
			lCur = lNew;
		}
		else {
			if (lCur > lNew) {
				lCur = lCur - (lFlag * lTimeElapsed * 0.001f);
				if (lCur < lNew) {
					lCur = lNew;
				}
			}
			else {
				if (lCur < lNew) {
					lCur = lCur + (lFlag * lTimeElapsed * 0.001f);
					if (lCur > lNew) {
						lCur = lNew;
					}
				}
			}
		}
		return lCur;
	}

	/// <summary>
	/// Returns the rate |lOld - lNew| / lSecond, so the change spreads evenly over lSecond. lSecond
	/// 0 returns 0 instead of dividing.
	/// </summary>
	public static float CalFlagBySecond (float lOld, float lNew, float lSecond) {
		float lFlagBySecond;
		lFlagBySecond = 0;
		if (lSecond == 0) {
			lFlagBySecond = 0;
		}
		else {
			lFlagBySecond = Mathf.Abs(lOld - lNew) / lSecond;
		}
		return lFlagBySecond;
	}

	/// <summary>
	/// Draws a target race position for a running method. Grades 6 and 7 give a base of 1 when
	/// Floor(value * 3) is 1 and otherwise 2. Grade 5, grade 4 and any other grade give 1 when the
	/// draw hits 1 out of 5, 10 or 15. Otherwise the base stays 0 and is filled in below. Method 2,
	/// 3 and 4 then add 2, 5 and 8. Example: grade 4, base 3 and method 3 give 8.
	/// </summary>
	public static int getRNDRMPos (int lGrade, int lRunningMethod) {
		int rndrmpos;
		rndrmpos = 0;
		switch (lGrade) {
		case 6:
		case 7:
			if (Mathf.Floor(UnityEngine.Random.value * 3) == 1) {
				rndrmpos = 1;
			}
			else {
				rndrmpos = 2;
			}
			break;
		case 5:
			if (Mathf.Floor(UnityEngine.Random.value * 5) == 1) {
				rndrmpos = 1;
			}
			break;
		case 4:
			if (Mathf.Floor(UnityEngine.Random.value * 10) == 1) {
				rndrmpos = 1;
			}
			break;
		default:
			if (Mathf.Floor(UnityEngine.Random.value * 15) == 1) {
				rndrmpos = 1;
			}
			break;
		}
		// Only grade 4, grade 5 and the default grades can reach this with 0. The filler is
		// Floor(value * 2) + 2, normally 2 or 3, so grades 6 and 7 never get a base of 3.
		if (rndrmpos == 0) {
			rndrmpos = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 2) + 2);
		}
		// Method 1 and any unlisted method add nothing, so their target stays at the base.
		switch (lRunningMethod) {
		case 1:
			break;
		case 2:
			rndrmpos = rndrmpos + 2;
			break;
		case 3:
			rndrmpos = rndrmpos + 5;
			break;
		case 4:
			rndrmpos = rndrmpos + 8;
			break;
		}
		return rndrmpos;
	}

	/// <summary>
	/// Maps distance to starting power: 135000 for 1000 and 1200, 150000 for 1400, 178000 for 1600,
	/// 200000 for 1650 and 1800, 220000 for 2000 and 265000 for 2400. Any other distance returns 0.
	/// That value becomes gRacRunCurPower in CalHorseRunningValue, and AddSpeed and HorseClick then
	/// do nothing, because both require power above 0.
	/// </summary>
	public static float getDefaultMaxPower (float lDistance) {
		float power;
		power = 0;
		if (lDistance == 1000 || lDistance == 1200) {
			power = 135000;
		}
		else if (lDistance == 1400) {
			power = 150000;
		}
		else if (lDistance == 1600) {
			power = 178000;
		}
		else if (lDistance == 1650 || lDistance == 1800) {
			power = 200000;
		}
		else if (lDistance == 2000) {
			power = 220000;
		}
		else if (lDistance == 2400) {
			power = 265000;
		}
		return power;
	}

	/// <summary>
	/// Returns "F" when Floor(value * 30) is 0, that is for value below 1/30, and "M" otherwise.
	/// About one call in 30 therefore yields "F".
	/// </summary>
	public static string getRNDSex () {
		string rndsex = null;
		if (Mathf.Floor(UnityEngine.Random.value * 30) == 0) {
			rndsex = "F";
		}
		else {
			rndsex = "M";
		}
		return rndsex;
	}

	/// <summary>
	/// Grades lAvgSpeed into a status from 1 to 8: above 80 gives 1, above 30 gives 2, above 0
	/// gives 3, -30 up to just below -10 gives 6, -90 to -30 gives 7, and anything lower gives 8.
	/// The band from -10 to 0 depends on how far lCurPos is ahead of lRMPos, as worked out below.
	/// </summary>
	public static int getSpeedStatus (float lAvgSpeed, float lFastSpeed, float lCurPos, int lRMPos) {
		int lSpeedStatus;
		lSpeedStatus = 0;
		if (lAvgSpeed > 80) {
			lSpeedStatus = 1;
		}
		else {
			if (lAvgSpeed > 30) {
				lSpeedStatus = 2;
			}
			else {
				if (lAvgSpeed > 0) {
					lSpeedStatus = 3;
				}
				else {
					// In this band a window near 0 gives 4 when lFastSpeed is 0 and 5 otherwise;
					// the next five units down give 5, and anything lower gives 6. The window is
					// -1..0 when lCurPos ≤ lRMPos - 4 and widens by 1 per step closer, up to
					// -5..0. Example: avg -3, lCurPos 2, lRMPos 5. The test 2 ≤ 1 fails and 2 ≤ 2
					// holds, so the window is -2..0; -3 falls in -7..-2, which gives 5.
					if (lAvgSpeed >= -10 && lAvgSpeed <= 0) {
						if (lCurPos <= lRMPos - 4) {
							if (lAvgSpeed >= -1 && lAvgSpeed <= 0) {
								if (lFastSpeed == 0) {
									lSpeedStatus = 4;
								}
								else {
									lSpeedStatus = 5;
								}
							}
							else {
								if (lAvgSpeed >= -6 && lAvgSpeed <= -1) {
									lSpeedStatus = 5;
								}
								else {
									lSpeedStatus = 6;
								}
							}
						}
						else {
							if (lCurPos <= lRMPos - 3) {
								if (lAvgSpeed >= -2 && lAvgSpeed <= 0) {
									if (lFastSpeed == 0) {
										lSpeedStatus = 4;
									}
									else {
										lSpeedStatus = 5;
									}
								}
								else {
									if (lAvgSpeed >= -7 && lAvgSpeed <= -2) {
										lSpeedStatus = 5;
									}
									else {
										lSpeedStatus = 6;
									}
								}
							}
							else {
								if (lCurPos <= lRMPos - 2) {
									if (lAvgSpeed >= -3 && lAvgSpeed <= 0) {
										if (lFastSpeed == 0) {
											lSpeedStatus = 4;
										}
										else {
											lSpeedStatus = 5;
										}
									}
									else {
										if (lAvgSpeed >= -8 && lAvgSpeed <= -3) {
											lSpeedStatus = 5;
										}
										else {
											lSpeedStatus = 6;
										}
									}
								}
								else {
									if (lCurPos <= lRMPos - 1) {
										if (lAvgSpeed >= -4 && lAvgSpeed <= 0) {
											if (lFastSpeed == 0) {
												lSpeedStatus = 4;
											}
											else {
												lSpeedStatus = 5;
											}
										}
										else {
											if (lAvgSpeed >= -9 && lAvgSpeed <= -4) {
												lSpeedStatus = 5;
											}
											else {
												lSpeedStatus = 6;
											}
										}
									}
									else {
										if (lAvgSpeed >= -5 && lAvgSpeed <= 0) {
											if (lFastSpeed == 0) {
												lSpeedStatus = 4;
											}
											else {
												lSpeedStatus = 5;
											}
										}
										else {
											if (lAvgSpeed >= -10 && lAvgSpeed <= -5) {
												lSpeedStatus = 5;
											}
										}
									}
								}
							}
						}
					}
					else {
						if (lAvgSpeed >= -30 && lAvgSpeed <= -10) {
							lSpeedStatus = 6;
						}
						else {
							if (lAvgSpeed >= -90 && lAvgSpeed <= -30) {
								lSpeedStatus = 7;
							}
							else {
								lSpeedStatus = 8;
							}
						}
					}
				}
			}
		}
		return lSpeedStatus;
	}

	/// <summary>
	/// Returns true when current speed is at or below gRacHORMaxSpeed minus 220 (when
	/// lCheckVeryVerySlow is set) or minus 160 (otherwise). For a max of 980 the limits are 760 and
	/// 820, so a horse that passes the first test also passes the second, and callers test the
	/// stricter one first.
	/// </summary>
	public static bool CheckHorseTooSlow (int lHorseNo, bool lCheckVeryVerySlow) {
		bool lTooSlow;
		lTooSlow = false;
		if (lCheckVeryVerySlow) {
			if (!(RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacHORMaxSpeed[lHorseNo] - 220)) {
				lTooSlow = true;
			}
		}
		else {
			if (!(RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacHORMaxSpeed[lHorseNo] - 160)) {
				lTooSlow = true;
			}
		}
		return lTooSlow;
	}
	
	/// <summary>
	/// Scores pacing with the same lCurPos-versus-lRMPos windows as getSpeedStatus but returns
	/// points. Any positive lAvgSpeed gives -4. Inside the window the score is 3 with lFastSpeed 0
	/// and 1 otherwise; the next five units down give 1, and anything lower gives -2. Example:
	/// lCurPos 6 with lRMPos 5 uses the widest window, -5..0, so avg -7 scores 1 and avg -12 scores
	/// -2.
	/// </summary>
	public static int getPacingStatusPoint (float lAvgSpeed, float lFastSpeed, float lCurPos, int lRMPos) {
		int lPacingStatusP;
		lPacingStatusP = 0;
		if (lCurPos <= lRMPos - 4) {
			if (lAvgSpeed > 0) {
				lPacingStatusP = -4;
			}
			else {
				if (lAvgSpeed >= -1 && lAvgSpeed <= 0) {
					if (lFastSpeed == 0) {
						lPacingStatusP = 3;
					}
					else {
						lPacingStatusP = 1;
					}
				}
				else {
					if (lAvgSpeed >= -6 && lAvgSpeed <= -1) {
						lPacingStatusP = 1;
					}
					else {
						lPacingStatusP = -2;
					}
				}
			}
		}
		else {
			if (lCurPos <= lRMPos - 3) {
				if (lAvgSpeed > 0) {
					lPacingStatusP = -4;
				}
				else {
					if (lAvgSpeed >= -2 && lAvgSpeed <= 0) {
						if (lFastSpeed == 0) {
							lPacingStatusP = 3;
						}
						else {
							lPacingStatusP = 1;
						}
					}
					else {
						if (lAvgSpeed >= -7 && lAvgSpeed <= -2) {
							lPacingStatusP = 1;
						}
						else {
							lPacingStatusP = -2;
						}
					}
				}
			}
			else {
				if (lCurPos <= lRMPos - 2) {
					if (lAvgSpeed > 0) {
						lPacingStatusP = -4;
					}
					else {
						if (lAvgSpeed >= -3 && lAvgSpeed <= 0) {
							if (lFastSpeed == 0) {
								lPacingStatusP = 3;
							}
							else {
								lPacingStatusP = 1;
							}
						}
						else {
							if (lAvgSpeed >= -8 && lAvgSpeed <= -3) {
								lPacingStatusP = 1;
							}
							else {
								lPacingStatusP = -2;
							}
						}
					}
				}
				else {
					if (lCurPos <= lRMPos - 1) {
						if (lAvgSpeed > 0) {
							lPacingStatusP = -4;
						}
						else {
							if (lAvgSpeed >= -4 && lAvgSpeed <= 0) {
								if (lFastSpeed == 0) {
									lPacingStatusP = 3;
								}
								else {
									lPacingStatusP = 1;
								}
							}
							else {
								if (lAvgSpeed >= -9 && lAvgSpeed <= -4) {
									lPacingStatusP = 1;
								}
								else {
									lPacingStatusP = -2;
								}
							}
						}
					}
					else {
						if (lAvgSpeed > 0) {
							lPacingStatusP = -4;
						}
						else {
							if (lAvgSpeed >= -5 && lAvgSpeed <= 0) {
								if (lFastSpeed == 0) {
									lPacingStatusP = 3;
								}
								else {
									lPacingStatusP = 1;
								}
							}
							else {
								if (lAvgSpeed >= -10 && lAvgSpeed <= -5) {
									lPacingStatusP = 1;
								}
								else {
									lPacingStatusP = -2;
								}
							}
						}
					}
				}
			}
		}
		return lPacingStatusP;
	}
	
	/// <summary>
	/// Chooses this tick's action string for one horse and stores it in gRacUserAction[lHorseNo].
	/// For a computer horse the action is rebuilt from empty on every call, in phases set by
	/// gRacRunHor against the PrepareDistance marks: start, middle, final bend and home stretch.
	/// For a user horse it can only add a right move, and only when no action is pending. The codes
	/// come from ComputerPushHorse, ComputerStopHorse, ComputerLeftHorse, ComputerRightHorse and
	/// ComputerClickHorse.
	/// </summary>
	public static void ComputerControl (int lHorseNo, bool lisRound, bool lComputerHorse) {
		int lNoofFrontHorse;
		lNoofFrontHorse = 0;
		int lCLHHorseNo;
		lCLHHorseNo = 0;
		float lCRHDistance;
		lCRHDistance = 0;
		int lPos;
		lPos = 0;
		if (lComputerHorse) {
			RunV.gRacUserAction[lHorseNo] = string.Empty;
			// Start phase, from 0 to gRacFirstDistance[1] (10000 units): holds speed near
			// gRacRunCurMaxSpeed minus Adj1 by pushing when under it and easing when over. Both
			// helpers return empty when speed lies between the target minus 5 and the target, so
			// the horse may get no action.
			if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[1]) {
				RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj1[lHorseNo], true);
				if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
					RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj1[lHorseNo], false);
				}
			}
			else {
				// Middle phase, up to gRacRunDistance[3]. At exactly 10000 both this test and the
				// start test hold, and the start branch wins because it is checked first.
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacFirstDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[3]) {
					if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
						// Lane moves are tried only while speed is within 160 of the current max.
						// Up to gRacRunDistance[1] the horse moves right with forced power: 2 when
						// more than 40 of an 80 move is free, and 1 when any of a 40 move is free.
						// After that mark it moves right only when gRacUserActionStopLR is 0 and
						// room is free.
						if (!(RunV.gRacRunCurSpeed[lHorseNo] < RunV.gRacRunCurMaxSpeed[lHorseNo] - 160)) {
							if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[1]) {
								if (CheckRightHorse(lHorseNo, 80) > 40) {
									RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, true, 2);
								}
								else {
									if (CheckRightHorse(lHorseNo, 40) > 0) {
										RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, true, 1);
									}
								}
							}
							else {
								if (RunV.gRacUserActionStopLR[lHorseNo] == 0) {
									if (CheckRightHorse(lHorseNo, 40) > 0) {
										RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, false, 2);
									}
								}
							}
						}
					}
					// If still idle and the horse one place ahead is more than 400 units in front,
					// the horse pushes without the big push to close the gap. The target is max
					// minus 100 from gRacLastDistance[8] onward and max minus 130 before it.
					if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
						// SortHorseHOR gives rank 1 to the leader, so lPos - 1 is the rank just
						// ahead, and FindHorsePos turns that rank back into a slot number.
						lPos = SortHorseHOR(lHorseNo);
						if (lPos > 1) {
							lPos = lPos - 1;
							lNoofFrontHorse = FindHorsePos(lPos);
							if (RunV.gRacRunHor[lNoofFrontHorse] - RunV.gRacRunHor[lHorseNo] > 400) {
								if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[8]) {
									RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - 100, false);
								}
								else {
									RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - 130, false);
								}
							}
						}
						// Otherwise the horse keeps pace: the target is max minus Adj1 until
						// gRacFirstDistance[4] and max minus Adj2 after it. CalHorseRunningValue
						// draws Adj2 as 135 minus Floor(value * 6), a narrower spread than Adj1's
						// 135 minus Floor(value * 11).
						if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
							if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[4]) {
								RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj1[lHorseNo], true);
								if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
									RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj1[lHorseNo], false);
								}
							}
							else {
								RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj2[lHorseNo], true);
								if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
									RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj2[lHorseNo], false);
								}
							}
						}
					}
				}
				else {
					// Final bend, from gRacRunDistance[3] to gRacControlLFEnd. Once the horse
					// passes both gRacControlLFStart and its own gRacHorRunningMethodLeftMove
					// mark, having any horse within 320, 640 or 960 ahead in its lane makes it
					// move left with power 2. That needs either a 30 move left that is fully free
					// or a left-side blocker that is also computer-controlled.
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[3] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart) {
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacHorRunningMethodLeftMove[lHorseNo]) {
								if ((CheckFrontHorse(lHorseNo, 320, 0) < 320) || (CheckFrontHorse(lHorseNo, 640, 0) < 640) || (CheckFrontHorse(lHorseNo, 960, 0) < 960)) {
									if (CheckLeftHorse(lHorseNo, 30) == 30) {
										RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, true, 2);
									}
									else {
										// This relies on gCLHRetHorseNo still holding the result
										// of the CheckLeftHorse call in the condition just before,
										// so no other left check may come between them.
										lCLHHorseNo = RunV.gCLHRetHorseNo;
										if ((lCLHHorseNo > 0) && RunV.gRacComputerControl[lCLHHorseNo]) {
											RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, true, 2);
										}
									}
								}
							}
							// Speed on the bend targets max minus Adj3, which CalHorseRunningValue
							// sets lower for later running methods. For example, with max 980,
							// method 1 with Adj3 130 targets 850, while method 4 with Adj3 100
							// targets 880.
							if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
								RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj3[lHorseNo], true);
								if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
									RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj3[lHorseNo], false);
								}
							}
						}
						else {
							if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
								// Before the bend proper: more than 10000 units before
								// gRacControlLFStart the horse moves right whenever room is free.
								// Within the last 10000 units it moves right only if the lane it
								// would land in is clear for 600 ahead.
								if (RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart - 10000) {
									if (!(RunV.gRacRunCurSpeed[lHorseNo] < RunV.gRacRunCurMaxSpeed[lHorseNo] - 160)) {
										if (RunV.gRacUserActionStopLR[lHorseNo] == 0) {
											if (CheckRightHorse(lHorseNo, 40) > 0) {
												RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, false, 2);
											}
										}
									}
								}
								else {
									if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart - 10000) {
										if (!(RunV.gRacRunCurSpeed[lHorseNo] < RunV.gRacRunCurMaxSpeed[lHorseNo] - 160)) {
											if (RunV.gRacUserActionStopLR[lHorseNo] == 0) {
												lCRHDistance = CheckRightHorse(lHorseNo, 40);
												if (lCRHDistance > 0) {
													// lCRHDistance * -1 shifts the front check toward
													// smaller gRacRunVer, the direction a right move
													// takes, so this tests the lane the horse would end
													// up in.
													if (CheckFrontHorse(lHorseNo, 600, lCRHDistance * (-1)) == 600) {
														RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, false, 2);
													}
												}
											}
										}
									}
								}
							}
							if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
								RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj3[lHorseNo], true);
								if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
									RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - RunV.gRacHorRunningMethodAdj3[lHorseNo], false);
								}
							}
						}
					}
					else {
						// Home stretch, past gRacControlLFEnd. lDefaultLR is 0 before
						// gRacLastDistance[4]. It is 1 from there to gRacLastDistance[3] plus the
						// horse's AdjHit offset (Floor(value * 5000)), and 2 beyond that. Example
						// for grass at 1600: gRacLastDistance[4] is 120000 and gRacLastDistance[3]
						// is 130000, so with AdjHit 2000 the mode changes at 120000 and 132000.
						int lDefaultLR;
						lDefaultLR = 0;
						if (RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[3] + RunV.gRacHorRunningMethodAdjHit[lHorseNo]) {
							lDefaultLR = 2;
						}
						else {
							if (RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[4]) {
								lDefaultLR = 1;
							}
						}
						// Mode 0 only pushes toward max minus 30, with the big push allowed; it
						// never eases off.
						if (lDefaultLR == 0) {
							RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - 30, true);
						}
						else if (lDefaultLR == 1) {
							// Mode 1 clicks on every other call. A click sets
							// gRacHorTempLastClickLR, the next call clears it instead of clicking,
							// and the call after that clicks again.
							if (RunV.gRacHorTempLastClickLR[lHorseNo] == string.Empty) {
								ComputerClickHorse(lHorseNo, RunV.gRacComputerDefaultHitLR[lHorseNo]);
							}
							else {
								RunV.gRacHorTempLastClickLR[lHorseNo] = string.Empty;
							}
						}
						else {
							// ComputerClickHorse writes gRacUserAction itself, so these branches
							// ignore its return value.
							ComputerClickHorse(lHorseNo, RunV.gRacComputerDefaultHitLR[lHorseNo]);
						}
					}
				}
			}
		}
		else {
			// A user horse gets only lane help, and only when no action is pending. The bands
			// mirror the computer horse's right moves from the start to the bend, and nothing is
			// added past gRacControlLFStart.
			if (RunV.gRacUserAction[lHorseNo] == string.Empty) {
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacFirstDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[1]) {
					if (!(RunV.gRacRunCurSpeed[lHorseNo] < RunV.gRacRunCurMaxSpeed[lHorseNo] - 160)) {
						if (CheckRightHorse(lHorseNo, 80) > 40) {
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, true, 2);
						}
						else {
							if (CheckRightHorse(lHorseNo, 40) > 0) {
								RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, true, 1);
							}
						}
					}
				}
				else {
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFStart - 10000) {
						if (!(RunV.gRacRunCurSpeed[lHorseNo] < RunV.gRacRunCurMaxSpeed[lHorseNo] - 160)) {
							if (RunV.gRacUserActionStopLR[lHorseNo] == 0) {
								if (CheckRightHorse(lHorseNo, 40) > 0) {
									RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, false, 2);
								}
							}
						}
					}
					else {
						// Within the last 10000 units before gRacControlLFStart, the right move
						// also needs the shifted lane to be clear for 600 ahead.
						if ((RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart - 10000) && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFStart) {
							if (!(RunV.gRacRunCurSpeed[lHorseNo] < RunV.gRacRunCurMaxSpeed[lHorseNo] - 160)) {
								if (RunV.gRacUserActionStopLR[lHorseNo] == 0) {
									lCRHDistance = CheckRightHorse(lHorseNo, 40);
									if (lCRHDistance > 0) {
										if (CheckFrontHorse(lHorseNo, 600, lCRHDistance * (-1)) == 600) {
											RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, false, 2);
										}
									}
								}
							}
						}
					}
				}
			}
		}

	}
	
	/// <summary>
	/// Returns "11" (or "1" when lAllowBigPower is false) when current speed is more than 20 below
	/// lAllowMaxSpeed. It returns "1" when speed is 5 to 20 below, and empty otherwise. With a
	/// target of 850, speed 820 gives "11", 840 gives "1" and 847 gives empty.
	/// </summary>
	public static string ComputerPushHorse (int lHorseNo, float lAllowMaxSpeed, bool lAllowBigPower) {
		string lAction = null;
		lAction = string.Empty;
		if (RunV.gRacRunCurSpeed[lHorseNo] < lAllowMaxSpeed - 20) {
			if (lAllowBigPower) {
				lAction = "11";
			}
			else {
				lAction = "1";
			}
		}
		else {
			if (RunV.gRacRunCurSpeed[lHorseNo] < lAllowMaxSpeed - 5) {
				lAction = "1";
			}
		}
		return lAction;
	}
	
	/// <summary>
	/// Returns "44" (or "4" without big power) when speed is 10 or more above lAllowMaxSpeed, "4"
	/// when it is above by less, and empty at or below it. ComputerControl always passes false, so
	/// it only ever gets "4" or empty from here.
	/// </summary>
	public static string ComputerStopHorse (int lHorseNo, float lAllowMaxSpeed, bool lAllowBigPower) {
		string lAction = null;
		lAction = string.Empty;
		if (RunV.gRacRunCurSpeed[lHorseNo] >= lAllowMaxSpeed + 10) {
			if (lAllowBigPower) {
				lAction = "44";
			}
			else {
				lAction = "4";
			}
		}
		else {
			if (RunV.gRacRunCurSpeed[lHorseNo] > lAllowMaxSpeed) {
				lAction = "4";
			}
		}
		return lAction;
	}

	/// <summary>
	/// Returns empty in a 1000 race, so computer horses never move left there. With lRestrict true
	/// the code depends only on lPower (1 gives "2", anything else "22") and no room check is made.
	/// With lRestrict false it checks room: "22" when more than 40 of an 80 move is free, and "2"
	/// when any of a 40 move is free. lisRound is not read.
	/// </summary>
	public static string ComputerLeftHorse (int lHorseNo, bool lisRound, bool lRestrict, int lPower) {
		string lAction = null;
		lAction = string.Empty;
		if (RunV.gRacDistance != 1000) {
			if (!lRestrict) {
				if (CheckLeftHorse(lHorseNo, 80) > 40) {
					lAction = "22";
				}
				else {
					if (CheckLeftHorse(lHorseNo, 40) > 0) {
						lAction = "2";
					}
				}
			}
			else {
				if (lPower == 1) {
					lAction = "2";
				}
				else {
					lAction = "22";
				}
			}
		}
		return lAction;
	}
	
	/// <summary>
	/// Right-hand twin of ComputerLeftHorse, using CheckRightHorse and the codes "3" and "33", with
	/// the same 1000-race exclusion.
	/// </summary>
	public static string ComputerRightHorse (int lHorseNo, bool lisRound, bool lRestrict, int lPower) {
		string lAction = null;
		lAction = string.Empty;
		if (RunV.gRacDistance != 1000) {
			if (!lRestrict) {
				if (CheckRightHorse(lHorseNo, 80) > 40) {
					lAction = "33";
				}
				else {
					if (CheckRightHorse(lHorseNo, 40) > 0) {
						lAction = "3";
					}
				}
			}
			else {
				if (lPower == 1) {
					lAction = "3";
				}
				else {
					lAction = "33";
				}
			}
		}
		return lAction;
	}
	
	/// <summary>
	/// Takes the next click from the queue in gRacHorTempClickRec, split with PubF.getData. When
	/// the queue is empty it picks "6" for lDefaultLR 1 and "5" otherwise, then lets free room
	/// override that choice. The choice is returned now and queued five more times, so one decision
	/// covers six calls. CalFrontMove empties this queue to force a new choice.
	/// </summary>
	public static string ComputerClickHorse (int lHorseNo, int lDefaultLR) {
		string lAction;
		string lClickLR;
		lAction = string.Empty;
		if (RunV.gRacHorTempClickRec[lHorseNo] != string.Empty) {
			RunV.gGDArr = PubF.getData(RunV.gRacHorTempClickRec[lHorseNo], RunV.gSep);
			lClickLR = RunV.gGDArr[0];
			RunV.gRacHorTempClickRec[lHorseNo] = RunV.gGDArr[1];
			lAction = lClickLR;
		}
		if (lAction == string.Empty) {
			if (lDefaultLR == 1) {
				lAction = "6";
			}
			else {
				lAction = "5";
			}
			// A result below 20 means less than 20 of a 20 move is free on that side. With both
			// sides tight, the last click is repeated if there was one; with one side tight, the
			// click for the other case is used.
			if ((CheckLeftHorse(lHorseNo, 20) < 20) && (CheckRightHorse(lHorseNo, 20) < 20)) {
				if (RunV.gRacHorTempLastClickLR[lHorseNo] != string.Empty) {
					lAction = RunV.gRacHorTempLastClickLR[lHorseNo];
				}
			}
			else {
				if (CheckLeftHorse(lHorseNo, 20) < 20) {
					lAction = "6";
				}
				else {
					if (CheckRightHorse(lHorseNo, 20) < 20) {
						lAction = "5";
					}
				}
			}
			// The queue is written as the action followed by gSep, five times over, which is the
			// same form getData takes apart on later calls.
			RunV.gRacHorTempClickRec[lHorseNo] = lAction + RunV.gSep + lAction + RunV.gSep + lAction + RunV.gSep + lAction + RunV.gSep + lAction + RunV.gSep;
		}
		RunV.gRacHorTempLastClickLR[lHorseNo] = lAction;
		RunV.gRacUserAction[lHorseNo] = lAction;
		return lAction;
	}

	/// <summary>
	/// Adds gRacTimeFlag to split timers. lHorseNo 0 updates the race clock: gRacTotalTime and the
	/// gRacTime section that holds the leading horse's gRacRunHor. Any other slot updates its own
	/// gRacRunTime1..6 by its own position, and also gRacRunUserTime when it is the user's horse.
	/// </summary>
	public static void CalRacTime (int lHorseNo) {
		long lLeadHor;
		lLeadHor = 0;
		int i;
		i = 0;
		if (lHorseNo == 0) {
			lLeadHor = 0;
			for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
				if (RunV.gRacRunHor[i] > lLeadHor) {
					lLeadHor = (long)RunV.gRacRunHor[i];
				}
			}
			RunV.gRacTotalTime = RunV.gRacTotalTime + RunV.gRacTimeFlag;
		}
		else {
			lLeadHor = (long)RunV.gRacRunHor[lHorseNo];
			if (RunV.gRacUserControlHorse == lHorseNo) {
				RunV.gRacRunUserTime = RunV.gRacRunUserTime + RunV.gRacTimeFlag;
			}
		}
		// For 1000, 1400, 1800 and 2200 the first section ends at 20000 and each later one is
		// 40000 long, ending at 60000, 100000 and so on. Sections 4 to 6 count only when the race
		// is long enough. A leader at 70000 in a 1400 race adds to section 3. Position 0 is
		// excluded, so time before the leader moves goes to no section.
		if (RunV.gRacDistance == 1000 || RunV.gRacDistance == 1400 || RunV.gRacDistance == 1800 || RunV.gRacDistance == 2200) {
			if (lLeadHor > 0 && lLeadHor <= 20000) {
				if (lHorseNo == 0) {
					RunV.gRacTime[1] = RunV.gRacTime[1] + RunV.gRacTimeFlag;
				}
				else {
					RunV.gRacRunTime1[lHorseNo] = RunV.gRacRunTime1[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else {
				if (lLeadHor > 20000 && lLeadHor <= 60000) {
					if (lHorseNo == 0) {
						RunV.gRacTime[2] = RunV.gRacTime[2] + RunV.gRacTimeFlag;
					}
					else {
						RunV.gRacRunTime2[lHorseNo] = RunV.gRacRunTime2[lHorseNo] + RunV.gRacTimeFlag;
					}
				}
				else {
					if (lLeadHor > 60000 && lLeadHor <= 100000) {
						if (lHorseNo == 0) {
							RunV.gRacTime[3] = RunV.gRacTime[3] + RunV.gRacTimeFlag;
						}
						else {
							RunV.gRacRunTime3[lHorseNo] = RunV.gRacRunTime3[lHorseNo] + RunV.gRacTimeFlag;
						}
					}
					else {
						if (lLeadHor > 100000 && lLeadHor <= 140000) {
							if (lHorseNo == 0) {
								if (RunV.gRacDistance >= 1400) {
									RunV.gRacTime[4] = RunV.gRacTime[4] + RunV.gRacTimeFlag;
								}
							}
							else {
								if (RunV.gRacDistance >= 1400) {
									RunV.gRacRunTime4[lHorseNo] = RunV.gRacRunTime4[lHorseNo] + RunV.gRacTimeFlag;
								}
							}
						}
						else {
							if (lLeadHor > 140000 && lLeadHor <= 180000) {
								if (lHorseNo == 0) {
									if (RunV.gRacDistance >= 1800) {
										RunV.gRacTime[5] = RunV.gRacTime[5] + RunV.gRacTimeFlag;
									}
								}
								else {
									if (RunV.gRacDistance >= 1800) {
										RunV.gRacRunTime5[lHorseNo] = RunV.gRacRunTime5[lHorseNo] + RunV.gRacTimeFlag;
									}
								}
							}
							else {
								if (lLeadHor > 180000 && lLeadHor <= 220000) {
									if (lHorseNo == 0) {
										if (RunV.gRacDistance >= 2200) {
											RunV.gRacTime[6] = RunV.gRacTime[6] + RunV.gRacTimeFlag;
										}
									}
									else {
										if (RunV.gRacDistance >= 2200) {
											RunV.gRacRunTime6[lHorseNo] = RunV.gRacRunTime6[lHorseNo] + RunV.gRacTimeFlag;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else if (RunV.gRacDistance == 1200 || RunV.gRacDistance == 1600 || RunV.gRacDistance == 2000 || RunV.gRacDistance == 2400) {
			if (lLeadHor >= 0 && lLeadHor <= 40000) {
				if (lHorseNo == 0) {
					RunV.gRacTime[1] = RunV.gRacTime[1] + RunV.gRacTimeFlag;
				}
				else {
					RunV.gRacRunTime1[lHorseNo] = RunV.gRacRunTime1[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else {
				if (lLeadHor >= 40000 && lLeadHor <= 80000) {
					if (lHorseNo == 0) {
						RunV.gRacTime[2] = RunV.gRacTime[2] + RunV.gRacTimeFlag;
					}
					else {
						RunV.gRacRunTime2[lHorseNo] = RunV.gRacRunTime2[lHorseNo] + RunV.gRacTimeFlag;
					}
				}
				else {
					if (lLeadHor >= 80000 && lLeadHor <= 120000) {
						if (lHorseNo == 0) {
							RunV.gRacTime[3] = RunV.gRacTime[3] + RunV.gRacTimeFlag;
						}
						else {
							RunV.gRacRunTime3[lHorseNo] = RunV.gRacRunTime3[lHorseNo] + RunV.gRacTimeFlag;
						}
					}
					else {
						if (lLeadHor >= 120000 && lLeadHor <= 160000) {
							if (lHorseNo == 0) {
								if (RunV.gRacDistance >= 1600) {
									RunV.gRacTime[4] = RunV.gRacTime[4] + RunV.gRacTimeFlag;
								}
							}
							else {
								if (RunV.gRacDistance >= 1600) {
									RunV.gRacRunTime4[lHorseNo] = RunV.gRacRunTime4[lHorseNo] + RunV.gRacTimeFlag;
								}
							}
						}
						else {
							if (lLeadHor >= 160000 && lLeadHor <= 200000) {
								if (lHorseNo == 0) {
									if (RunV.gRacDistance >= 2000) {
										RunV.gRacTime[5] = RunV.gRacTime[5] + RunV.gRacTimeFlag;
									}
								}
								else {
									if (RunV.gRacDistance >= 2000) {
										RunV.gRacRunTime5[lHorseNo] = RunV.gRacRunTime5[lHorseNo] + RunV.gRacTimeFlag;
									}
								}
							}
							else {
								if (lLeadHor >= 200000 && lLeadHor <= 240000) {
									if (lHorseNo == 0) {
										if (RunV.gRacDistance >= 2400) {
											RunV.gRacTime[6] = RunV.gRacTime[6] + RunV.gRacTimeFlag;
										}
									}
									else {
										if (RunV.gRacDistance >= 2400) {
											RunV.gRacRunTime6[lHorseNo] = RunV.gRacRunTime6[lHorseNo] + RunV.gRacTimeFlag;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else if (RunV.gRacDistance == 1650) {
			if (lLeadHor >= 0 && lLeadHor <= 45000) {
				if (lHorseNo == 0) {
					RunV.gRacTime[1] = RunV.gRacTime[1] + RunV.gRacTimeFlag;
				}
				else {
					RunV.gRacRunTime1[lHorseNo] = RunV.gRacRunTime1[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else {
				if (lLeadHor >= 45000 && lLeadHor <= 85000) {
					if (lHorseNo == 0) {
						RunV.gRacTime[2] = RunV.gRacTime[2] + RunV.gRacTimeFlag;
					}
					else {
						RunV.gRacRunTime2[lHorseNo] = RunV.gRacRunTime2[lHorseNo] + RunV.gRacTimeFlag;
					}
				}
				else {
					if (lLeadHor >= 85000 && lLeadHor <= 125000) {
						if (lHorseNo == 0) {
							RunV.gRacTime[3] = RunV.gRacTime[3] + RunV.gRacTimeFlag;
						}
						else {
							RunV.gRacRunTime3[lHorseNo] = RunV.gRacRunTime3[lHorseNo] + RunV.gRacTimeFlag;
						}
					}
					else {
						if (lLeadHor >= 125000 && lLeadHor <= 165000) {
							if (lHorseNo == 0) {
								RunV.gRacTime[4] = RunV.gRacTime[4] + RunV.gRacTimeFlag;
							}
							else {
								RunV.gRacRunTime4[lHorseNo] = RunV.gRacRunTime4[lHorseNo] + RunV.gRacTimeFlag;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Raises speed by lAddFlag up to lMaxSpeed, but only while both top power and power are above
	/// 0 and the horse has not finished. Speed already above lMaxSpeed is cut down to it, so a low
	/// cap can lower speed. For example, 940 with a flag of 15 and a cap of 950 ends at 950.
	/// </summary>
	public static void AddSpeed (int lHorseNo, float lAddFlag, float lMaxSpeed) {
		if (!(RunV.gRacRunCurTopPower[lHorseNo] <= 0)) {
			if (!(RunV.gRacRunCurPower[lHorseNo] <= 0)) {
				if (!RunV.gRacRunFinish[lHorseNo]) {
					if (RunV.gRacRunCurSpeed[lHorseNo] < lMaxSpeed) {
						RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo] + lAddFlag;
					}
					if (RunV.gRacRunCurSpeed[lHorseNo] > lMaxSpeed) {
						RunV.gRacRunCurSpeed[lHorseNo] = lMaxSpeed;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// With lReduceFinalValue 0, subtracts lReduceFlag unless speed is already at or below
	/// gRacHORMaxSpeed minus 500. With any other value, speed is set to that value. Either way
	/// speed is then raised to at least max minus 500 (480 for a max of 980), so 0 cannot be
	/// requested as a final speed.
	/// </summary>
	public static void ReduceSpeed (int lHorseNo, float lReduceFlag, float lReduceFinalValue) {
		if (lReduceFinalValue == 0) {
			if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 500)) {
				RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo] - lReduceFlag;
			}
		}
		else {
			RunV.gRacRunCurSpeed[lHorseNo] = lReduceFinalValue;
		}
		if (!(RunV.gRacRunCurSpeed[lHorseNo] >= RunV.gRacHORMaxSpeed[lHorseNo] - 500)) {
			RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 500;
		}
	}
	
	/// <summary>
	/// Only on a bend is lAddSpeed scaled down by lane: speed * (L - ver * k * π) / L, where L is
	/// the half-round length for the surface and k is 0.3, 0.4 or 0.5 by bend segment. For example,
	/// L 40000, ver 400 and k 0.5 keep about 98.4% of the speed. The value is then floored at 20
	/// and handed back through lAddSpeed. Land 2 has no bend.
	/// </summary>
	public static void ReduceSpeedRound (int lHorseNo, ref float lAddSpeed) {
		bool lIsRound;
		lIsRound = false;
		// lIsRound decides only whether the horse is on a bend at all. On grass there is no bend
		// in a 1000 race; for 2000 to 2400 only gRacRoundDistance[1] to [2] counts, and for other
		// distances only [3] to [4]. Land 3 counts both bends.
		switch (RunV.gRacLand) {
		case 1:
			if (RunV.gRacDistance != 1000) {
				if (RunV.gRacDistance >= 2000 && RunV.gRacDistance <= 2400) {
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[2]) {
						lIsRound = true;
					}
				}
				else {
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[3] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[4]) {
						lIsRound = true;
					}
				}
			}
			break;
		case 2:
			break;
		case 3:
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[2]) {
				lIsRound = true;
			}
			else {
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[3] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[4]) {
					lIsRound = true;
				}
			}
			break;
		}
		if (lIsRound) {
			switch (RunV.gRacLand) {
			// On grass from 2000 up, the first 10000 units of the first bend use k 0.3.
			// gRacControlLFStart to gRacControlLFEnd - 5000 uses 0.4, the last 5000 before
			// gRacControlLFEnd use 0.3, and the rest of the bend uses 0.5. Shorter races use the
			// same three gRacControlLF bands without the first-bend test.
			case 1:
				if (RunV.gRacDistance >= 2000) {
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[1] + 10000) {
						lAddSpeed = (lAddSpeed * (RunV.gRunGrassHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI)) / RunV.gRunGrassHalfRoundLength;
					}
					else {
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd - 5000) {
							lAddSpeed = (lAddSpeed * (RunV.gRunGrassHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.4f * RunV.gPI)) / RunV.gRunGrassHalfRoundLength;
						}
						else {
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFEnd - 5000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
								lAddSpeed = (lAddSpeed * (RunV.gRunGrassHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI)) / RunV.gRunGrassHalfRoundLength;
							}
							else {
								lAddSpeed = (lAddSpeed * (RunV.gRunGrassHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.5f * RunV.gPI)) / RunV.gRunGrassHalfRoundLength;
							}
						}
					}
				}
				else {
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd - 5000) {
						lAddSpeed = (lAddSpeed * (RunV.gRunGrassHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.4f * RunV.gPI)) / RunV.gRunGrassHalfRoundLength;
					}
					else {
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFEnd - 5000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
							lAddSpeed = (lAddSpeed * (RunV.gRunGrassHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI)) / RunV.gRunGrassHalfRoundLength;
						}
						else {
							lAddSpeed = (lAddSpeed * (RunV.gRunGrassHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.5f * RunV.gPI)) / RunV.gRunGrassHalfRoundLength;
						}
					}
				}
				break;
			case 2:
				break;
			case 3:
				// Dirt follows the same pattern, with the first-bend test applying from 1650 up.
				if (RunV.gRacDistance >= 1650) {
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[1] + 10000) {
						lAddSpeed = (lAddSpeed * (RunV.gRunDirtHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI)) / RunV.gRunDirtHalfRoundLength;
					}
					else {
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd - 5000f) {
							lAddSpeed = (lAddSpeed * (RunV.gRunDirtHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.4f * RunV.gPI)) / RunV.gRunDirtHalfRoundLength;
						}
						else {
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFEnd - 5000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
								lAddSpeed = (lAddSpeed * (RunV.gRunDirtHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI)) / RunV.gRunDirtHalfRoundLength;
							}
							else {
								lAddSpeed = (lAddSpeed * (RunV.gRunDirtHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.5f * RunV.gPI)) / RunV.gRunDirtHalfRoundLength;
							}
						}
					}
				}
				else {
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd - 5000f) {
						lAddSpeed = (lAddSpeed * (RunV.gRunDirtHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.4f * RunV.gPI)) / RunV.gRunDirtHalfRoundLength;
					}
					else {
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFEnd - 5000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
							lAddSpeed = (lAddSpeed * (RunV.gRunDirtHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI)) / RunV.gRunDirtHalfRoundLength;
						}
						else {
							lAddSpeed = (lAddSpeed * (RunV.gRunDirtHalfRoundLength - RunV.gRacRunVer[lHorseNo] * 0.5f * RunV.gPI)) / RunV.gRunDirtHalfRoundLength;
						}
					}
				}
				break;
			}
		}
		// The floor of 20 also applies off the bend, so any lAddSpeed under 20 is raised to 20 on
		// every call.
		if (!(lAddSpeed >= 20)) {
			lAddSpeed = 20;
		}
	}
	
	/// <summary>
	/// On the final bend, this adds outward drift (gRacRunRemainLeft) scaled by the turning stat:
	/// lAdjValue = 1.5 - turnRound/100, so turnRound 100 gives 0.5. The base amount, from 24 down
	/// to 4, depends on speed relative to this horse's current max speed. For example, base 24
	/// with turnRound 100 adds 12.
	/// </summary>
	public static void BallOut (int lHorseNo) {
		float lAdjValue;
		// Nothing is added in a 1000 race or outside the stretch from gRacControlLFStart to
		// gRacControlLFEnd.
		if (RunV.gRacDistance != 1000) {
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
				lAdjValue = 0;
				lAdjValue = lAdjValue + (1.5f - (RunV.gRacHORTurnRound[lHorseNo] / 100));
				// The base steps down as speed drops below gRacRunCurMaxSpeed: within 50 gives 24,
				// within 100 gives 20, within 110 gives 16, within 120 gives 12, within 130 gives
				// 8, and within 140 gives 4. A horse 140 or more below its current max adds
				// nothing.
				if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 50) {
					RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + 24 * lAdjValue;
				}
				else {
					if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 100) {
						RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + 20 * lAdjValue;
					}
					else {
						if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 110) {
							RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + 16 * lAdjValue;
						}
						else {
							if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 120) {
								RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + 12 * lAdjValue;
							}
							else {
								if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 130) {
									RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + 8 * lAdjValue;
								}
								else {
									if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 140) {
										RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + 4 * lAdjValue;
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Subtracts lReduceFlag from current power and floors the result at 0. Power already at or
	/// below 0 is left as it is.
	/// </summary>
	public static void ReduceCurPower (int lHorseNo, float lReduceFlag) {
		if (!(RunV.gRacRunCurPower[lHorseNo] <= 0)) {
			RunV.gRacRunCurPower[lHorseNo] = RunV.gRacRunCurPower[lHorseNo] - lReduceFlag;
			if (!(RunV.gRacRunCurPower[lHorseNo] >= 0)) {
				RunV.gRacRunCurPower[lHorseNo] = 0;
			}
		}
	}
	
	/// <summary>
	/// Adjusts current top power by how far current speed sits below gRacHORMaxSpeed (the gap). For
	/// gaps under 130 it drains (speed - (max - 130)) / 130 times a negative rate, so the drain
	/// shrinks to 0 as the gap nears 130. The rate is -20 for gaps under 90, -15 for gaps from 90
	/// to 100, and -15, -10 or -5 by section for gaps from 100 to 130. Each tier is milder from
	/// gRacControlLFStart on. The result is floored at 0.
	/// </summary>
	public static void ChangeTopPowerDependonSpeed (int lHorseNo) {
		float lAddTopPower;
		lAddTopPower = 0;
		if (!(RunV.gRacRunCurSpeed[lHorseNo] < RunV.gRacHORMaxSpeed[lHorseNo] - 80)) {
			if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
				// Example: max 980 and speed 950 before the bend give (950 - 850) / 130 * -20 ≈
				// -15.4 top power for this call.
				lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-20);
			}
			else {
				lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
			}
		}
		else {
			if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 85)) {
				if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
					lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-20);
				}
				else {
					lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
				}
			}
			else {
				if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 90)) {
					if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
						lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-20);
					}
					else {
						lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
					}
				}
				else {
					if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 95)) {
						if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
							lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
						}
						else {
							lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-10);
						}
					}
					else {
						if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 100)) {
							if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
								lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
							}
							else {
								lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-10);
							}
						}
						else {
							if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 110)) {
								if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[3])) {
									lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
								}
								else {
									if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
										lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-10);
									}
									else {
										lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-5);
									}
								}
							}
							else {
								if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 120)) {
									if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[3])) {
										lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
									}
									else {
										if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
											lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-10);
										}
										else {
											lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-5);
										}
									}
								}
								else {
									if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 130)) {
										if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[3])) {
											lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-15);
										}
										else {
											if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) {
												lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-10);
											}
											else {
												lAddTopPower = (RunV.gRacRunCurSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 130)) / 130 * (-5);
											}
										}
									}
									else {
										// Gaps of 130 or more recover top power. For a gap over
										// 160 past 15000 units (gRacFirstDistance[1] + 5000), the
										// gain is ((max - 160) - speed) / 130 * 3, capped at 3.
										// Earlier it is the same with 10 and a cap of 10, or 5 and
										// a cap of 5 once top power is more than 30 above
										// gRacRunTopPower. A gap from 130 to 160 gains ((max -
										// 130) - speed) / 130 * 3, capped at 3. Example: max 980,
										// speed 800 at 20000 gains about 0.46.
										if (!(RunV.gRacRunCurSpeed[lHorseNo] >= RunV.gRacHORMaxSpeed[lHorseNo] - 160)) {
											if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[1] + 5000)) {
												lAddTopPower = ((RunV.gRacHORMaxSpeed[lHorseNo] - 160) - RunV.gRacRunCurSpeed[lHorseNo]) / 130 * 3;
												if (!(lAddTopPower < 3)) {
													lAddTopPower = 3;
												}
											}
											else {
												if (!(RunV.gRacRunCurTopPower[lHorseNo] <= RunV.gRacRunTopPower[lHorseNo] + 30)) {
													lAddTopPower = ((RunV.gRacHORMaxSpeed[lHorseNo] - 160) - RunV.gRacRunCurSpeed[lHorseNo]) / 130 * 5;
													if (!(lAddTopPower < 5)) {
														lAddTopPower = 5;
													}
												}
												else {
													lAddTopPower = ((RunV.gRacHORMaxSpeed[lHorseNo] - 160) - RunV.gRacRunCurSpeed[lHorseNo]) / 130 * 10;
													if (!(lAddTopPower < 10)) {
														lAddTopPower = 10;
													}
												}
											}
										}
										else {
											if (!(RunV.gRacRunCurSpeed[lHorseNo] >= RunV.gRacHORMaxSpeed[lHorseNo] - 130)) {
												lAddTopPower = ((RunV.gRacHORMaxSpeed[lHorseNo] - 130) - RunV.gRacRunCurSpeed[lHorseNo]) / 130 * 3;
												if (!(lAddTopPower < 3)) {
													lAddTopPower = 3;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lAddTopPower;
		if (!(RunV.gRacRunCurTopPower[lHorseNo] >= 0)) {
			RunV.gRacRunCurTopPower[lHorseNo] = 0;
		}
	}
	
	/// <summary>
	/// Sets gRacRunCurMaxSpeed from the share of top power left, as a percent of gRacRunTopPower.
	/// 95 or more keeps the full gRacHORMaxSpeed. Each 5-point band below that takes 5 more, down
	/// to -60 at 35; then each band takes 10 more, down to -110 at 10, and below 10 it is -120. A
	/// gRacRunTopPower of 0 or less leaves the percent at 0, which gives -120. Example: 300 of 400
	/// is 75, so max minus 20.
	/// </summary>
	public static void ChangeMaxSpeedDependonTopPower (int lHorseNo) {
		float lPowerPercent;
		lPowerPercent = 0;
		if (!(RunV.gRacRunTopPower[lHorseNo] <= 0)) {
			lPowerPercent = (RunV.gRacRunCurTopPower[lHorseNo] / RunV.gRacRunTopPower[lHorseNo]) * 100;
		}
		if (lPowerPercent >= 95) {
			RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
		}
		else {
			if (!(lPowerPercent < 90)) {
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 5;
			}
			else {
				if (!(lPowerPercent < 85)) {
					RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 10;
				}
				else {
					if (!(lPowerPercent < 80)) {
						RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 15;
					}
					else {
						if (!(lPowerPercent < 75)) {
							RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 20;
						}
						else {
							if (!(lPowerPercent < 70)) {
								RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 25;
							}
							else {
								if (!(lPowerPercent < 65)) {
									RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 30;
								}
								else {
									if (!(lPowerPercent < 60)) {
										RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 35;
									}
									else {
										if (!(lPowerPercent < 55)) {
											RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 40;
										}
										else {
											if (!(lPowerPercent < 50)) {
												RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 45;
											}
											else {
												if (!(lPowerPercent < 45)) {
													RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 50;
												}
												else {
													if (!(lPowerPercent < 40)) {
														RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 55;
													}
													else {
														if (!(lPowerPercent < 35)) {
															RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 60;
														}
														else {
															if (!(lPowerPercent < 30)) {
																RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 70;
															}
															else {
																if (!(lPowerPercent < 25)) {
																	RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 80;
																}
																else {
																	if (!(lPowerPercent < 20)) {
																		RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 90;
																	}
																	else {
																		if (!(lPowerPercent < 15)) {
																			RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 100;
																		}
																		else {
																			if (!(lPowerPercent < 10)) {
																				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 110;
																			}
																			else {
																				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 120;
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies the same floor-at-0 rule as ReduceCurPower, to gRacRunCurTopPower.
	/// </summary>
	public static void ReduceTopPower (int lHorseNo, float lPower) {
		if (!(RunV.gRacRunCurTopPower[lHorseNo] <= 0)) {
			RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] - lPower;
			if (!(RunV.gRacRunCurTopPower[lHorseNo] >= 0)) {
				RunV.gRacRunCurTopPower[lHorseNo] = 0;
			}
		}
	}

	/// <summary>
	/// Returns the front-to-front gap along gRacRunHor to the nearest horse strictly ahead whose
	/// band, from gRacRunVer to gRacRunVer plus gRunHorseActualHeight, overlaps this horse's band,
	/// touching edges included. -1 marks that nothing has been found yet, and 2000 is returned when
	/// nothing is found. Unlike CheckFrontHorse, it sets no RunV globals.
	/// </summary>
	public static float CheckFrontHorseDistance (int lHorseNo) {
		float lThisHorseTopVertical;
		lThisHorseTopVertical = 0;
		float lResult;
		lResult = 0;
		float lThisHorseBottomVertical;
		lThisHorseBottomVertical = 0;
		float lOtherHorseTopVertical;
		lOtherHorseTopVertical = 0;
		float lOtherHorseBottomVertical;
		lOtherHorseBottomVertical = 0;
		int lHorX;
		lHorX = 0;
		lThisHorseTopVertical = RunV.gRacRunVer[lHorseNo];
		lThisHorseBottomVertical = lThisHorseTopVertical + RunV.gRunHorseActualHeight;
		lResult = -1;
		for (lHorX = 1; lHorX <= RunV.gNoofRacingHorse; lHorX++) {
			if (lHorseNo != lHorX) {
				lOtherHorseTopVertical = RunV.gRacRunVer[lHorX];
				lOtherHorseBottomVertical = lOtherHorseTopVertical + RunV.gRunHorseActualHeight;
				// Both halves of this test are the same inclusive overlap check written from each
				// horse's side.
				if ((!(lOtherHorseTopVertical > lThisHorseBottomVertical) && lOtherHorseBottomVertical >= lThisHorseTopVertical) || (!(lThisHorseTopVertical > lOtherHorseBottomVertical) && !(lThisHorseBottomVertical < lOtherHorseTopVertical))) {
					if (RunV.gRacRunHor[lHorX] > RunV.gRacRunHor[lHorseNo]) {
						if ((lResult == -1) || !(RunV.gRacRunHor[lHorX] - RunV.gRacRunHor[lHorseNo] >= lResult)) {
							lResult = RunV.gRacRunHor[lHorX] - RunV.gRacRunHor[lHorseNo];
						}
					}
				}
			}
		}
		if (lResult == -1) {
			lResult = 2000;
		}
		return lResult;
	}

	/// <summary>
	/// Advances the horse by as much of lMove as CheckFrontHorse allows. When the horse is held
	/// back and is faster than the horse blocking it, gRacRunRemainFrontNext is set to 60. The
	/// blocker number is read from the global straight after the call, before any other check can
	/// overwrite it.
	/// </summary>
	public static void HorseFrontMove (int lHorseNo, float lMove) {
		float lAllowMove;
		lAllowMove = 0;
		int lCFHHorseNo;
		lCFHHorseNo = 0;
		lAllowMove = CheckFrontHorse(lHorseNo, lMove, 0);
		lCFHHorseNo = RunV.gCFHRetHorseNo;
		if (!(lAllowMove <= 0)) {
			RunV.gRacRunHor[lHorseNo] = RunV.gRacRunHor[lHorseNo] + lAllowMove;
		}
		if (!(lAllowMove == lMove)) {
			if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurSpeed[lCFHHorseNo])) {
				RunV.gRacRunRemainFrontNext[lHorseNo] = 60;
			}
		}
	}
	
	/// <summary>
	/// Returns how far the horse can move forward, up to lMove, before its front comes within 1 of
	/// another horse's back. Only horses whose band overlaps this horse's band, shifted by lAdjVer,
	/// count, and only if their back lies beyond this front but within lMove of it; horses already
	/// alongside are ignored. The nearest blocker goes to gCFHRetHorseNo (0 if none) and the count
	/// to gCFHNoofFrontHorse. Callers read a return equal to lMove as a clear lane.
	/// </summary>
	public static float CheckFrontHorse (int lHorseNo, float lMove, float lAdjVer) {
		int lRetHorseNo;
		lRetHorseNo = 0;
		float lThisHorseFront;
		lThisHorseFront = 0;
		float lThisHorseBack;
		lThisHorseBack = 0;
		float lThisHorseTopVertical;
		lThisHorseTopVertical = 0;
		float lThisHorseBottomVertical;
		lThisHorseBottomVertical = 0;
		float lOtherHorseFront;
		lOtherHorseFront = 0;
		float lOtherHorseBack;
		lOtherHorseBack = 0;
		float lOtherHorseTopVertical;
		lOtherHorseTopVertical = 0;
		float lOtherHorseBottomVertical;
		lOtherHorseBottomVertical = 0;
		float lAllowMove;
		lAllowMove = 0;
		int lIdx;
		lIdx = 0;
		RunV.gCFHRetHorseNo = 0;
		RunV.gCFHNoofFrontHorse = 0;
		lAllowMove = lMove;
		lThisHorseFront = RunV.gRacRunHor[lHorseNo];
		lThisHorseBack = lThisHorseFront - RunV.gRunHorseActualWidth;
		lThisHorseTopVertical = RunV.gRacRunVer[lHorseNo] + lAdjVer;
		lThisHorseBottomVertical = lThisHorseTopVertical + RunV.gRunHorseActualHeight;
		lRetHorseNo = 0;
		for (lIdx = 1; lIdx <= RunV.gNoofRacingHorse; lIdx++) {
			if (lHorseNo != lIdx) {
				lOtherHorseFront = RunV.gRacRunHor[lIdx];
				lOtherHorseBack = lOtherHorseFront - RunV.gRunHorseActualWidth;
				lOtherHorseTopVertical = RunV.gRacRunVer[lIdx];
				lOtherHorseBottomVertical = lOtherHorseTopVertical + RunV.gRunHorseActualHeight;
				if ((!(lOtherHorseTopVertical > lThisHorseBottomVertical) && lOtherHorseBottomVertical >= lThisHorseTopVertical) || (!(lThisHorseTopVertical > lOtherHorseBottomVertical) && !(lThisHorseBottomVertical < lOtherHorseTopVertical))) {
					// Example: a front at 5000, another horse's back at 5030 and lMove 50. The
					// back lies in (5000, 5050], so the move is cut to 5030 - 5000 - 1 = 29.
					if (!(lThisHorseFront + lMove < lOtherHorseBack) && !(lThisHorseFront >= lOtherHorseBack)) {
						if (!(lAllowMove <= lOtherHorseBack - lThisHorseFront - 1)) {
							lAllowMove = lOtherHorseBack - lThisHorseFront - 1;
							if (!(lAllowMove >= 0)) {
								lAllowMove = 0;
							}
							lRetHorseNo = lIdx;
						}
						RunV.gCFHNoofFrontHorse = RunV.gCFHNoofFrontHorse + 1;
					}
				}
			}
		}
		RunV.gCFHRetHorseNo = lRetHorseNo;
		return lAllowMove;
	}

	/// <summary>
	/// Handles a horse blocked from the front; it does nothing when CheckFrontHorse finds no
	/// blocker for lMove. Most responses are queued through CalLeftMove and CalRightMove, plus the
	/// status and image fields. A very slow blocker before the bend is moved directly. The handling
	/// depends on the section: home stretch from gRacRunDistance[4], the run from
	/// gRacRunDistance[1] to gRacControlLFStart, or the final bend. lisRound is not read.
	/// </summary>
	public static void CalFrontMove (int lHorseNo, float lMove, bool lisRound) {
		float lFrontAllowMove;
		lFrontAllowMove = 0;
		int lCFHHorseNo;
		lCFHHorseNo = 0;
		int lNoofFrontHorse;
		lNoofFrontHorse = 0;
		bool lWarnUser;
		lWarnUser = false;
		int lCLHNoofLeftHorse;
		lCLHNoofLeftHorse = 0;
		int lCLHHorseNo;
		lCLHHorseNo = 0;
		int lCLHHorseNo2;
		lCLHHorseNo2 = 0;
		int lCLHNoofLeftHorse2;
		lCLHNoofLeftHorse2 = 0;
		bool lHaveToBallOut;
		lHaveToBallOut = false;
		int lSpeedMargin;
		lSpeedMargin = 0;
		float lLeftMoveAdj;
		lLeftMoveAdj = 0;
		float lRightMoveAdj;
		lRightMoveAdj = 0;
		int lDefaultMoveLeftRight;
		lDefaultMoveLeftRight = 0;
		lWarnUser = false;
		lFrontAllowMove = CheckFrontHorse(lHorseNo, lMove, 0);
		lCFHHorseNo = RunV.gCFHRetHorseNo;
		lNoofFrontHorse = RunV.gCFHNoofFrontHorse;
		if (lCFHHorseNo > 0) {
			// Home stretch: lLeftMoveAdj and lRightMoveAdj are the sideways moves that would clear
			// the blocker to the left (larger gRacRunVer) and to the right. Each includes 5 extra
			// and each is capped at gRunHorseActualHeight + 5.
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4]) {
				lDefaultMoveLeftRight = 0;
				if (RunV.gRacRunVer[lHorseNo] <= RunV.gRacRunVer[lCFHHorseNo]) {
					lLeftMoveAdj = RunV.gRunHorseActualHeight + (RunV.gRacRunVer[lCFHHorseNo] - RunV.gRacRunVer[lHorseNo]) + 5;
				}
				else {
					lLeftMoveAdj = RunV.gRunHorseActualHeight - (RunV.gRacRunVer[lHorseNo] - RunV.gRacRunVer[lCFHHorseNo]) + 5;
				}
				if (RunV.gRacRunVer[lHorseNo] <= RunV.gRacRunVer[lCFHHorseNo]) {
					lRightMoveAdj = RunV.gRunHorseActualHeight - (RunV.gRacRunVer[lCFHHorseNo] - RunV.gRacRunVer[lHorseNo]) + 5;
				}
				else {
					lRightMoveAdj = RunV.gRunHorseActualHeight + (RunV.gRacRunVer[lHorseNo] - RunV.gRacRunVer[lCFHHorseNo]) + 5;
				}
				if (!(lLeftMoveAdj <= RunV.gRunHorseActualHeight + 5)) {
					lLeftMoveAdj = RunV.gRunHorseActualHeight + 5;
				}
				if (!(lRightMoveAdj <= RunV.gRunHorseActualHeight + 5)) {
					lRightMoveAdj = RunV.gRunHorseActualHeight + 5;
				}
				// lDefaultMoveLeftRight picks who moves: 1 means this horse moves left, 2 this
				// horse right, 3 the blocker left and 4 the blocker right. The first two tests
				// cover a horse whose right move would take gRacRunVer below 1. Otherwise a side
				// is taken only if it is free and the new lane is clear for 320 ahead, trying this
				// horse's own move before moving the blocker.
				if (lDefaultMoveLeftRight == 0) {
					if (RunV.gRacRunVer[lHorseNo] < RunV.gRacRunVer[lCFHHorseNo] && RunV.gRacRunVer[lHorseNo] - lRightMoveAdj < 1) {
						if (CheckLeftHorse(lCFHHorseNo, lRightMoveAdj) == lRightMoveAdj) {
							lDefaultMoveLeftRight = 3;
						}
						else {
							if (CheckLeftHorse(lHorseNo, lLeftMoveAdj) == lLeftMoveAdj) {
								lDefaultMoveLeftRight = 1;
							}
							else {
								lDefaultMoveLeftRight = 3;
							}
						}
					}
					else {
						if (RunV.gRacRunVer[lHorseNo] >= RunV.gRacRunVer[lCFHHorseNo] && RunV.gRacRunVer[lHorseNo] - lRightMoveAdj < 1) {
							lDefaultMoveLeftRight = 1;
						}
						else {
							if (RunV.gRacRunVer[lHorseNo] < RunV.gRacRunVer[lCFHHorseNo]) {
								if ((CheckRightHorse(lHorseNo, lRightMoveAdj) == lRightMoveAdj) && (CheckFrontHorse(lHorseNo, 320, lRightMoveAdj * (-1)) == 320)) {
									lDefaultMoveLeftRight = 2;
								}
								else {
									if (CheckLeftHorse(lCFHHorseNo, lRightMoveAdj) == lRightMoveAdj) {
										lDefaultMoveLeftRight = 3;
									}
									else {
										if ((CheckLeftHorse(lHorseNo, lLeftMoveAdj) == lLeftMoveAdj) && (CheckFrontHorse(lHorseNo, 320, lLeftMoveAdj) == 320)) {
											lDefaultMoveLeftRight = 1;
										}
										else {
											lDefaultMoveLeftRight = 2;
										}
									}
								}
							}
							else {
								if ((CheckLeftHorse(lHorseNo, lLeftMoveAdj) == lLeftMoveAdj) && (CheckFrontHorse(lHorseNo, 320, lLeftMoveAdj) == 320)) {
									lDefaultMoveLeftRight = 1;
								}
								else {
									if (CheckRightHorse(lCFHHorseNo, lLeftMoveAdj) == lLeftMoveAdj) {
										lDefaultMoveLeftRight = 4;
									}
									else {
										if ((CheckRightHorse(lHorseNo, lRightMoveAdj) == lRightMoveAdj) && (CheckFrontHorse(lHorseNo, 320, lRightMoveAdj * (-1)) == 320)) {
											lDefaultMoveLeftRight = 2;
										}
										else {
											lDefaultMoveLeftRight = 1;
										}
									}
								}
							}
						}
					}
				}
				if (lDefaultMoveLeftRight == 0) {
					lDefaultMoveLeftRight = 1;
				}
				// A blocker that is too slow is pushed left instead, whatever was chosen: 200 with
				// 50 top power lost for the very slow test, 150 with 20 lost otherwise. The very
				// slow test goes first because any horse passing it also passes the milder one.
				if (CheckHorseTooSlow(lCFHHorseNo, true)) {
					CalLeftMove(lCFHHorseNo, 200, true, false);
					ReduceTopPower(lCFHHorseNo, 50);
				}
				else {
					if (CheckHorseTooSlow(lCFHHorseNo, false)) {
						CalLeftMove(lCFHHorseNo, 150, true, false);
						ReduceTopPower(lCFHHorseNo, 20);
					}
					else {
						// In cases 1 and 2 a user horse follows its last click in
						// gRacUserActionLRClick: 1 or 3 moves right, 2 or 4 moves left. Otherwise
						// the case's move is made. gRacComputerDefaultHitLR becomes 2 after a left
						// move and 1 after a right move, and the click queue is cleared so
						// ComputerClickHorse decides afresh.
						switch (lDefaultMoveLeftRight) {
						case 1:
							if (!RunV.gRacComputerControl[lHorseNo]) {
								if (RunV.gRacUserActionLRClick[lHorseNo] == 1 || RunV.gRacUserActionLRClick[lHorseNo] == 3) {
									CalRightMove(lHorseNo, lRightMoveAdj, false, false);
									break;
								}
							}
							if (!RunV.gRacComputerControl[lHorseNo]) {
								if (RunV.gRacUserActionLRClick[lHorseNo] == 2 || RunV.gRacUserActionLRClick[lHorseNo] == 4) {
									CalLeftMove(lHorseNo, lLeftMoveAdj, false, false);
									break;
								}
							}
							CalLeftMove(lHorseNo, lLeftMoveAdj, false, false);
							RunV.gRacComputerDefaultHitLR[lHorseNo] = 2;
							RunV.gRacHorTempClickRec[lHorseNo] = string.Empty;
							break;
						case 2:
							if (!RunV.gRacComputerControl[lHorseNo]) {
								if (RunV.gRacUserActionLRClick[lHorseNo] == 1 || RunV.gRacUserActionLRClick[lHorseNo] == 3) {
									CalRightMove(lHorseNo, lRightMoveAdj, false, false);
									break;
								}
							}
							if (!RunV.gRacComputerControl[lHorseNo]) {
								if (RunV.gRacUserActionLRClick[lHorseNo] == 2 || RunV.gRacUserActionLRClick[lHorseNo] == 4) {
									CalLeftMove(lHorseNo, lLeftMoveAdj, false, false);
									break;
								}
							}
							CalRightMove(lHorseNo, lRightMoveAdj, false, false);
							RunV.gRacComputerDefaultHitLR[lHorseNo] = 1;
							RunV.gRacHorTempClickRec[lHorseNo] = string.Empty;
							break;
						case 3:
							CalLeftMove(lCFHHorseNo, lRightMoveAdj, false, false);
							RunV.gRacComputerDefaultHitLR[lCFHHorseNo] = 2;
							RunV.gRacHorTempClickRec[lCFHHorseNo] = string.Empty;
							break;
						case 4:
							CalRightMove(lCFHHorseNo, lLeftMoveAdj, false, false);
							RunV.gRacComputerDefaultHitLR[lCFHHorseNo] = 1;
							RunV.gRacHorTempClickRec[lCFHHorseNo] = string.Empty;
							break;
						}
					}
				}
			}
			else {
				// Before the bend, a blocker that is not too slow is passed on the left only if
				// this horse is at least lSpeedMargin faster (5 for a user horse, 15 for a
				// computer horse). The two tests together mean that speed minus blocker speed is
				// at least lSpeedMargin.
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFStart) {
					if (!CheckHorseTooSlow(lCFHHorseNo, false)) {
						if (!RunV.gRacComputerControl[lHorseNo]) {
							lSpeedMargin = 5;
						}
						else {
							lSpeedMargin = 15;
						}
						if (!(RunV.gRacRunCurSpeed[lHorseNo] - RunV.gRacRunCurSpeed[lCFHHorseNo] < lSpeedMargin) && !(RunV.gRacRunCurSpeed[lHorseNo] - lSpeedMargin < RunV.gRacRunCurSpeed[lCFHHorseNo])) {
							if (RunV.gRacRunVer[lHorseNo] <= RunV.gRacRunVer[lCFHHorseNo]) {
								lLeftMoveAdj = RunV.gRunHorseActualHeight + (RunV.gRacRunVer[lCFHHorseNo] - RunV.gRacRunVer[lHorseNo]) + 1;
							}
							else {
								lLeftMoveAdj = RunV.gRunHorseActualHeight - (RunV.gRacRunVer[lHorseNo] - RunV.gRacRunVer[lCFHHorseNo]) + 1;
							}
							lHaveToBallOut = false;
							// This call is made for its side effects. gCLHRetHorseNo and
							// gCLHNoofLeftHorse from this call drive the branch that follows, so
							// no other CheckLeftHorse call may come between.
							CheckLeftHorse(lHorseNo, lLeftMoveAdj);
							lCLHHorseNo = RunV.gCLHRetHorseNo;
							lCLHNoofLeftHorse = RunV.gCLHNoofLeftHorse;
							// With no horse on the left, the horse moves out freely. Otherwise, if
							// the first left neighbour can itself move left by the same amount, it
							// is held and this horse pays 1 top power. Failing that, the horse
							// blocking that neighbour is tried the same way at a cost of 2. If
							// neither can move, the horse stays behind, and lWarnUser is set when
							// it lost 3 or more of its forward move.
							if (lCLHNoofLeftHorse == 0) {
								lHaveToBallOut = true;
								if ((RunV.gRacUserLeftImageCount[lHorseNo] == 0) || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6)) {
									RunV.gRacUserLeftImageCount[lHorseNo] = 6;
									RunV.gRacUserImageNext[lHorseNo] = 5;
									RunV.gRacUserImagePrev[lHorseNo] = 5;
								}
							}
							else {
								if (lCLHNoofLeftHorse >= 1) {
									if (CheckLeftHorse(lCLHHorseNo, lLeftMoveAdj) == lLeftMoveAdj) {
										lHaveToBallOut = true;
										RunV.gRacUserActionStopLR[lCLHHorseNo] = 5;
										ReduceTopPower(lHorseNo, 1);
										if ((RunV.gRacUserLeftImageCount[lHorseNo] == 0) || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6)) {
											RunV.gRacUserLeftImageCount[lHorseNo] = 6;
											RunV.gRacUserImageNext[lHorseNo] = 6;
											RunV.gRacUserImagePrev[lHorseNo] = 6;
										}
									}
									else {
										// These read the globals left by the CheckLeftHorse call
										// on lCLHHorseNo just before, so lCLHHorseNo2 is the horse
										// blocking that neighbour.
										lCLHHorseNo2 = RunV.gCLHRetHorseNo;
										lCLHNoofLeftHorse2 = RunV.gCLHNoofLeftHorse;
										if (CheckLeftHorse(lCLHHorseNo2, lLeftMoveAdj) == lLeftMoveAdj) {
											lHaveToBallOut = true;
											RunV.gRacUserActionStopLR[lCLHHorseNo] = 5;
											RunV.gRacUserActionStopLR[lCLHHorseNo2] = 5;
											ReduceTopPower(lHorseNo, 2);
											if ((RunV.gRacUserLeftImageCount[lHorseNo] == 0) || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6)) {
												RunV.gRacUserLeftImageCount[lHorseNo] = 6;
												RunV.gRacUserImageNext[lHorseNo] = 6;
												RunV.gRacUserImagePrev[lHorseNo] = 6;
											}
										}
										else {
											if (!(lMove - lFrontAllowMove < 3)) {
												lWarnUser = true;
											}
										}
									}
								}
							}
							// gRacUserActionStopLR becomes 5 for this horse and for any neighbour
							// asked to make room. ComputerControl allows right moves only while
							// that value is 0.
							if (lHaveToBallOut) {
								CalLeftMove(lHorseNo, lLeftMoveAdj, false, false);
								RunV.gRacUserActionStopLR[lHorseNo] = 5;
							}
						}
					}
					else {
						// A very slow blocker is taken out of the way directly: its gRacRunVer is
						// set to 800, it drops back 1000 units, and it loses 150 speed through
						// ReduceSpeed and 200 top power.
						if (CheckHorseTooSlow(lCFHHorseNo, true)) {
							RunV.gRacRunVer[lCFHHorseNo] = 800;
							RunV.gRacRunHor[lCFHHorseNo] = RunV.gRacRunHor[lCFHHorseNo] - 1000;
							ReduceSpeed(lCFHHorseNo, 150, 0);
							ReduceTopPower(lCFHHorseNo, 200);
						}
						else {
							if (CheckHorseTooSlow(lCFHHorseNo, false)) {
								CalLeftMove(lCFHHorseNo, 100, true, false);
								if ((RunV.gRacUserLeftImageCount[lHorseNo] == 0) || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6)) {
									RunV.gRacUserLeftImageCount[lHorseNo] = 5;
									RunV.gRacUserImageNext[lHorseNo] = 6;
									RunV.gRacUserImagePrev[lHorseNo] = 6;
								}
								RunV.gRacUserActionStopLR[lCFHHorseNo] = 5;
								ReduceTopPower(lCFHHorseNo, 10);
							}
						}
					}
				}
				else {
					// On the final bend, only a blocker that is too slow is handled: it is pushed
					// left 100, its lane moves are held, and it loses 10 top power.
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
						if (CheckHorseTooSlow(lCFHHorseNo, false)) {
							CalLeftMove(lCFHHorseNo, 100, true, false);
							RunV.gRacUserActionStopLR[lCFHHorseNo] = 5;
							ReduceTopPower(lCFHHorseNo, 10);
						}
					}
				}
			}
		}
		// Sets gRacUserImageNext and gRacUserImagePrev to 4 with a count of 5, except while 4 is
		// already the previous image and the count has not reached 0.
		if (lWarnUser) {
			if ((RunV.gRacUserLeftImageCount[lHorseNo] == 0) || (RunV.gRacUserImagePrev[lHorseNo] != 4)) {
				RunV.gRacUserLeftImageCount[lHorseNo] = 5;
				RunV.gRacUserImageNext[lHorseNo] = 4;
				RunV.gRacUserImagePrev[lHorseNo] = 4;
			}
		}
	}
	
	/// <summary>
	/// Moves the horse right, which lowers gRacRunVer, by the part of lMove that CheckRightHorse
	/// allows. lReducePower is not read.
	/// </summary>
	public static void HorseRightMove (int lHorseNo, float lMove, bool lReducePower) {
		float lAllowMove;
		lAllowMove = 0;
		lAllowMove = CheckRightHorse(lHorseNo, lMove);
		RunV.gRacRunVer[lHorseNo] = RunV.gRacRunVer[lHorseNo] - lAllowMove;
	}
	
	/// <summary>
	/// Returns how far the horse can move right, toward smaller gRacRunVer, up to lMove. Only
	/// horses that overlap it along gRacRunHor, inclusive, are considered. A horse is in the way if
	/// its band overlaps this band shifted by lMove, or shifted by exactly one height when lMove is
	/// larger, so a long move cannot skip past it. The nearest such horse goes to gCRHRetHorseNo
	/// and the count to gCRHNoofRightHorse.
	/// </summary>
	public static float CheckRightHorse (int lHorseNo, float lMove) {
		float lThisHorseFront;
		lThisHorseFront = 0;
		float lThisHorseTopVertical;
		lThisHorseTopVertical = 0;
		float lThisHorseBack;
		lThisHorseBack = 0;
		float lThisHorseBottomVertical;
		lThisHorseBottomVertical = 0;
		float lOtherHorseBack;
		lOtherHorseBack = 0;
		float lOtherHorseTopVertical;
		lOtherHorseTopVertical = 0;
		float lOtherHorseBottomVertical;
		lOtherHorseBottomVertical = 0;
		float lOtherHorseFront;
		lOtherHorseFront = 0;
		bool lHitOtherHorse;
		lHitOtherHorse = false;
		float lAllowMoveDistance;
		lAllowMoveDistance = 0;
		int lIdx;
		lIdx = 0;
		RunV.gCRHRetHorseNo = 0;
		RunV.gCRHNoofRightHorse = 0;
		lThisHorseFront = RunV.gRacRunHor[lHorseNo];
		lThisHorseBack = lThisHorseFront - RunV.gRunHorseActualWidth;
		lThisHorseTopVertical = RunV.gRacRunVer[lHorseNo];
		lThisHorseBottomVertical = lThisHorseTopVertical + RunV.gRunHorseActualHeight;
		lAllowMoveDistance = lMove;
		for (lIdx = 1; lIdx <= RunV.gNoofRacingHorse; lIdx++) {
			if (lHorseNo != lIdx) {
				lOtherHorseFront = RunV.gRacRunHor[lIdx];
				lOtherHorseBack = lOtherHorseFront - RunV.gRunHorseActualWidth;
				lOtherHorseTopVertical = RunV.gRacRunVer[lIdx];
				lOtherHorseBottomVertical = lOtherHorseTopVertical + RunV.gRunHorseActualHeight;
				if ((!(lOtherHorseBack > lThisHorseFront) && lOtherHorseFront >= lThisHorseBack) || (!(lThisHorseBack > lOtherHorseFront) && !(lThisHorseFront < lOtherHorseBack))) {
					lHitOtherHorse = false;
					if (!(lThisHorseTopVertical - lMove > lOtherHorseBottomVertical) && !(lThisHorseBottomVertical - lMove < lOtherHorseTopVertical)) {
						lHitOtherHorse = true;
					}
					if (!lHitOtherHorse) {
						if (!(lMove <= RunV.gRunHorseActualHeight)) {
							if (!(lThisHorseTopVertical - RunV.gRunHorseActualHeight > lOtherHorseBottomVertical) && !(lThisHorseBottomVertical - RunV.gRunHorseActualHeight < lOtherHorseTopVertical)) {
								lHitOtherHorse = true;
							}
						}
					}
					if (lHitOtherHorse) {
						// The free move stops 1 short of the other horse's far edge and is floored
						// at 0. Example: this top at 400 and the other's bottom at 380 allow at
						// most 400 - 381 = 19.
						if (!(lAllowMoveDistance <= lThisHorseTopVertical - (lOtherHorseBottomVertical + 1))) {
							lAllowMoveDistance = lThisHorseTopVertical - (lOtherHorseBottomVertical + 1);
							if (!(lAllowMoveDistance >= 0)) {
								lAllowMoveDistance = 0;
							}
							RunV.gCRHRetHorseNo = lIdx;
						}
						RunV.gCRHNoofRightHorse = RunV.gCRHNoofRightHorse + 1;
					}
				}
			}
		}
		// The move also stops at gRunRaceCourseTop. With this top at 200, a course top of 150 and
		// 80 free, the result becomes 50.
		if (!(lThisHorseTopVertical - lAllowMoveDistance > RunV.gRunRaceCourseTop)) {
			if (!(lAllowMoveDistance <= lThisHorseTopVertical - RunV.gRunRaceCourseTop)) {
				lAllowMoveDistance = lThisHorseTopVertical - RunV.gRunRaceCourseTop;
			}
		}
		return lAllowMoveDistance;
	}
	
	/// <summary>
	/// This pushes a chain of up to four horses to the right. The part of the move that one horse
	/// cannot make is passed to the horse blocking it. When lNoCheckBoomLR is true, that passed-on
	/// amount is first scaled by CheckHorseBoomLR and floored. The queued moves for every horse in
	/// the chain go into gRacRunRemainRightNext, which only ever increases in this method.
	/// lBoomAllLeftHorse is not read.
	/// </summary>
	public static void CalRightMove (int lHorseNo, float lMove, bool lBoomAllLeftHorse, bool lNoCheckBoomLR) {
		float lAllowMove;
		lAllowMove = 0;
		float lTempAllowMove1;
		lTempAllowMove1 = 0;
		float lTempAllowMove2;
		lTempAllowMove2 = 0;
		float lTempAllowMove3;
		lTempAllowMove3 = 0;
		float lRemainLeftRight;
		lRemainLeftRight = 0;
		float lRemainRight;
		lRemainRight = 0;
		float lRemainRight2;
		lRemainRight2 = 0;
		float lRemainRight3;
		lRemainRight3 = 0;
		int lCRHNum1;
		lCRHNum1 = 0;
		int lCRHNum2;
		lCRHNum2 = 0;
		int lCRHNum3;
		lCRHNum3 = 0;
		int lCRHNum4;
		lCRHNum4 = 0;
		// Each CheckRightHorse call overwrites gCRHRetHorseNo, so each blocker number is read
		// straight after its own call and before the next.
		lAllowMove = CheckRightHorse(lHorseNo, lMove);
		lCRHNum1 = RunV.gCRHRetHorseNo;
		if (lCRHNum1 > 0) {
			lRemainLeftRight = lMove - lAllowMove;
			// The scale factor comes from CheckHorseBoomLR and the result is floored. With
			// gRacHORBoomLR 0 the factor is 0.5, so a shortfall of 30 becomes 15.
			if (lNoCheckBoomLR) {
				lRemainLeftRight = Mathf.Floor(lRemainLeftRight * CheckHorseBoomLR(lHorseNo));
			}
			if (!(lRemainLeftRight <= 0)) {
				lTempAllowMove1 = CheckRightHorse(lCRHNum1, lRemainLeftRight);
				lCRHNum2 = RunV.gCRHRetHorseNo;
				if (lCRHNum2 > 0) {
					lRemainRight = lRemainLeftRight - lTempAllowMove1;
					if (!(lRemainRight <= 0)) {
						lTempAllowMove2 = CheckRightHorse(lCRHNum2, lRemainRight);
						lCRHNum3 = RunV.gCRHRetHorseNo;
						if (lCRHNum3 > 0) {
							lRemainRight2 = lRemainRight - lTempAllowMove2;
							if (!(lRemainRight2 <= 0)) {
								lTempAllowMove3 = CheckRightHorse(lCRHNum3, lRemainRight2);
								lCRHNum4 = RunV.gCRHRetHorseNo;
								if (lCRHNum4 > 0) {
									lRemainRight3 = lRemainRight2 - lTempAllowMove3;
								}
							}
						}
					}
				}
			}
		}
		// Example: lMove 40 with 10 free leaves 30 for the first blocker; if that one can move
		// only 20, the second is asked for 10. Each queue entry rises to its amount only if
		// larger, giving this horse 40, the first blocker 30 and the second 10. If a blocker
		// exists but nothing is left to pass on, no entry is queued, not even for this horse.
		if (lCRHNum4 > 0 && !(lRemainRight3 <= 0)) {
			if (lRemainRight3 > RunV.gRacRunRemainRightNext[lCRHNum4]) {
				RunV.gRacRunRemainRightNext[lCRHNum4] = lRemainRight3;
			}
			if (lRemainRight2 > RunV.gRacRunRemainRightNext[lCRHNum3]) {
				RunV.gRacRunRemainRightNext[lCRHNum3] = lRemainRight2;
			}
			if (lRemainRight > RunV.gRacRunRemainRightNext[lCRHNum2]) {
				RunV.gRacRunRemainRightNext[lCRHNum2] = lRemainRight;
			}
			if (lRemainLeftRight > RunV.gRacRunRemainRightNext[lCRHNum1]) {
				RunV.gRacRunRemainRightNext[lCRHNum1] = lRemainLeftRight;
			}
			if (lMove > RunV.gRacRunRemainRightNext[lHorseNo]) {
				RunV.gRacRunRemainRightNext[lHorseNo] = lMove;
			}
		}
		else {
			if (lCRHNum3 > 0 && !(lRemainRight2 <= 0)) {
				if (lRemainRight2 > RunV.gRacRunRemainRightNext[lCRHNum3]) {
					RunV.gRacRunRemainRightNext[lCRHNum3] = lRemainRight2;
				}
				if (lRemainRight > RunV.gRacRunRemainRightNext[lCRHNum2]) {
					RunV.gRacRunRemainRightNext[lCRHNum2] = lRemainRight;
				}
				if (lRemainLeftRight > RunV.gRacRunRemainRightNext[lCRHNum1]) {
					RunV.gRacRunRemainRightNext[lCRHNum1] = lRemainLeftRight;
				}
				if (lMove > RunV.gRacRunRemainRightNext[lHorseNo]) {
					RunV.gRacRunRemainRightNext[lHorseNo] = lMove;
				}
			}
			else {
				if (lCRHNum2 > 0 && !(lRemainRight <= 0)) {
					if (lRemainRight > RunV.gRacRunRemainRightNext[lCRHNum2]) {
						RunV.gRacRunRemainRightNext[lCRHNum2] = lRemainRight;
					}
					if (lRemainLeftRight > RunV.gRacRunRemainRightNext[lCRHNum1]) {
						RunV.gRacRunRemainRightNext[lCRHNum1] = lRemainLeftRight;
					}
					if (lMove > RunV.gRacRunRemainRightNext[lHorseNo]) {
						RunV.gRacRunRemainRightNext[lHorseNo] = lMove;
					}
				}
				else {
					if (lCRHNum1 > 0 && !(lRemainLeftRight <= 0)) {
						if (lRemainLeftRight > RunV.gRacRunRemainRightNext[lCRHNum1]) {
							RunV.gRacRunRemainRightNext[lCRHNum1] = lRemainLeftRight;
						}
						if (lMove > RunV.gRacRunRemainRightNext[lHorseNo]) {
							RunV.gRacRunRemainRightNext[lHorseNo] = lMove;
						}
					}
					else {
						if (lCRHNum1 == 0) {
							if (lMove > RunV.gRacRunRemainRightNext[lHorseNo]) {
								RunV.gRacRunRemainRightNext[lHorseNo] = lMove;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns 0.5 plus half of gRacHORBoomLR / 100. It is used as the share of a blocked sideways
	/// move that CalLeftMove and CalRightMove pass on.
	/// </summary>
	public static float CheckHorseBoomLR (int lHorseNo) {
		float lBoomLeft;
		lBoomLeft = 0.5f + (RunV.gRacHORBoomLR[lHorseNo] / 100) / 2;
		return lBoomLeft;
	}
	
	/// <summary>
	/// Moves the horse left, which raises gRacRunVer, by what CheckLeftHorse allows. lReducePower
	/// is not read.
	/// </summary>
	public static void HorseLeftMove (int lHorseNo, float lMove, bool lReducePower) {
		float lAllowMove;
		lAllowMove = 0;
		lAllowMove = CheckLeftHorse(lHorseNo, lMove);
		RunV.gRacRunVer[lHorseNo] = RunV.gRacRunVer[lHorseNo] + lAllowMove;
	}

	/// <summary>
	/// Mirror of CheckRightHorse for a move toward larger gRacRunVer, with results left in
	/// gCLHRetHorseNo and gCLHNoofLeftHorse. The free move stops 1 short of the nearest blocker's
	/// near edge, its gRacRunVer. It is also limited so that this horse's far edge can reach
	/// gRunRaceCourseBottom but not pass it.
	/// </summary>
	public static float CheckLeftHorse (int lHorseNo, float lMove) {
		float lThisHorseFront;
		lThisHorseFront = 0;
		float lThisHorseTopVertical;
		lThisHorseTopVertical = 0;
		float lThisHorseBack;
		lThisHorseBack = 0;
		float lThisHorseBottomVertical;
		lThisHorseBottomVertical = 0;
		float lOtherHorseBack;
		lOtherHorseBack = 0;
		float lOtherHorseTopVertical;
		lOtherHorseTopVertical = 0;
		float lOtherHorseBottomVertical;
		lOtherHorseBottomVertical = 0;
		float lOtherHorseFront;
		lOtherHorseFront = 0;
		bool lHitOtherHorse;
		lHitOtherHorse = false;
		float lAllowMoveDistance;
		lAllowMoveDistance = 0;
		int lIdx;
		lIdx = 0;
		RunV.gCLHRetHorseNo = 0;
		RunV.gCLHNoofLeftHorse = 0;
		lThisHorseFront = RunV.gRacRunHor[lHorseNo];
		lThisHorseBack = lThisHorseFront - RunV.gRunHorseActualWidth;
		lThisHorseTopVertical = RunV.gRacRunVer[lHorseNo];
		lThisHorseBottomVertical = lThisHorseTopVertical + RunV.gRunHorseActualHeight;
		lAllowMoveDistance = lMove;
		for (lIdx = 1; lIdx <= RunV.gNoofRacingHorse; lIdx++) {
			if (lHorseNo != lIdx) {
				lOtherHorseFront = RunV.gRacRunHor[lIdx];
				lOtherHorseBack = lOtherHorseFront - RunV.gRunHorseActualWidth;
				lOtherHorseTopVertical = RunV.gRacRunVer[lIdx];
				lOtherHorseBottomVertical = lOtherHorseTopVertical + RunV.gRunHorseActualHeight;
				if ((!(lOtherHorseBack > lThisHorseFront) && lOtherHorseFront >= lThisHorseBack) || (!(lThisHorseBack > lOtherHorseFront) && !(lThisHorseFront < lOtherHorseBack))) {
					lHitOtherHorse = false;
					if (!(lThisHorseBottomVertical + lMove < lOtherHorseTopVertical) && !(lThisHorseTopVertical + lMove > lOtherHorseBottomVertical)) {
						lHitOtherHorse = true;
					}
					if (!lHitOtherHorse) {
						if (!(lMove <= RunV.gRunHorseActualHeight)) {
							if (!(lThisHorseBottomVertical + RunV.gRunHorseActualHeight < lOtherHorseTopVertical) && !(lThisHorseTopVertical + RunV.gRunHorseActualHeight > lOtherHorseBottomVertical)) {
								lHitOtherHorse = true;
							}
						}
					}
					if (lHitOtherHorse) {
						// Example: this bottom at 300 and the other's top at 330 allow at most 330
						// - 301 = 29.
						if (!(lAllowMoveDistance <= lOtherHorseTopVertical - (lThisHorseBottomVertical + 1))) {
							lAllowMoveDistance = lOtherHorseTopVertical - (lThisHorseBottomVertical + 1);
							if (!(lAllowMoveDistance >= 0)) {
								lAllowMoveDistance = 0;
							}
							RunV.gCLHRetHorseNo = lIdx;
						}
						RunV.gCLHNoofLeftHorse = RunV.gCLHNoofLeftHorse + 1;
					}
				}
			}
		}
		if (!(lThisHorseBottomVertical + lAllowMoveDistance < RunV.gRunRaceCourseBottom)) {
			if (!(lAllowMoveDistance <= RunV.gRunRaceCourseBottom - lThisHorseBottomVertical)) {
				lAllowMoveDistance = RunV.gRunRaceCourseBottom - lThisHorseBottomVertical;
			}
		}
		return lAllowMoveDistance;
	}

	/// <summary>
	/// This is the leftward counterpart of CalRightMove, queuing into gRacRunRemainLeftNext.
	/// </summary>
	public static void CalLeftMove (int lHorseNo, float lMove, bool lBoomAllLeftHorse, bool lNoCheckBoomLR) {
		float lAllowMove;
		lAllowMove = 0;
		float lTempAllowMove1;
		lTempAllowMove1 = 0;
		float lTempAllowMove2;
		lTempAllowMove2 = 0;
		float lTempAllowMove3;
		lTempAllowMove3 = 0;
		int lCLHNum1;
		lCLHNum1 = 0;
		int lCLHNum2;
		lCLHNum2 = 0;
		int lCLHNum3;
		lCLHNum3 = 0;
		int lCLHNum4;
		lCLHNum4 = 0;
		float lRemainLeftRight;
		lRemainLeftRight = 0;
		float lRemainLeft;
		lRemainLeft = 0;
		float lRemainLeft2;
		lRemainLeft2 = 0;
		float lRemainLeft3;
		lRemainLeft3 = 0;
		// Same chain logic as CalRightMove, with gCLHRetHorseNo read after each CheckLeftHorse
		// call and the results queued into gRacRunRemainLeftNext.
		lAllowMove = CheckLeftHorse(lHorseNo, lMove);
		lCLHNum1 = RunV.gCLHRetHorseNo;
		if (lCLHNum1 > 0) {
			lRemainLeftRight = lMove - lAllowMove;
			if (lNoCheckBoomLR) {
				lRemainLeftRight = Mathf.Floor(lRemainLeftRight * CheckHorseBoomLR(lHorseNo));
			}
			if (!(lRemainLeftRight <= 0)) {
				lTempAllowMove1 = CheckLeftHorse(lCLHNum1, lRemainLeftRight);
				lCLHNum2 = RunV.gCLHRetHorseNo;
				if (lCLHNum2 > 0) {
					lRemainLeft = lRemainLeftRight - lTempAllowMove1;
					if (!(lRemainLeft <= 0)) {
						lTempAllowMove2 = CheckLeftHorse(lCLHNum2, lRemainLeft);
						lCLHNum3 = RunV.gCLHRetHorseNo;
						if (lCLHNum3 > 0) {
							lRemainLeft2 = lRemainLeft - lTempAllowMove2;
							if (!(lRemainLeft2 <= 0)) {
								lTempAllowMove3 = CheckLeftHorse(lCLHNum3, lRemainLeft2);
								lCLHNum4 = RunV.gCLHRetHorseNo;
								if (lCLHNum4 > 0) {
									lRemainLeft3 = lRemainLeft2 - lTempAllowMove3;
								}
							}
						}
					}
				}
			}
		}
		if (lCLHNum4 > 0 && !(lRemainLeft3 <= 0)) {
			if (lRemainLeft3 > RunV.gRacRunRemainLeftNext[lCLHNum4]) {
				RunV.gRacRunRemainLeftNext[lCLHNum4] = lRemainLeft3;
			}
			if (lRemainLeft2 > RunV.gRacRunRemainLeftNext[lCLHNum3]) {
				RunV.gRacRunRemainLeftNext[lCLHNum3] = lRemainLeft2;
			}
			if (lRemainLeft > RunV.gRacRunRemainLeftNext[lCLHNum2]) {
				RunV.gRacRunRemainLeftNext[lCLHNum2] = lRemainLeft;
			}
			if (lRemainLeftRight > RunV.gRacRunRemainLeftNext[lCLHNum1]) {
				RunV.gRacRunRemainLeftNext[lCLHNum1] = lRemainLeftRight;
			}
			if (lMove > RunV.gRacRunRemainLeftNext[lHorseNo]) {
				RunV.gRacRunRemainLeftNext[lHorseNo] = lMove;
			}
		}
		else {
			if (lCLHNum3 > 0 && !(lRemainLeft2 <= 0)) {
				if (lRemainLeft2 > RunV.gRacRunRemainLeftNext[lCLHNum3]) {
					RunV.gRacRunRemainLeftNext[lCLHNum3] = lRemainLeft2;
				}
				if (lRemainLeft > RunV.gRacRunRemainLeftNext[lCLHNum2]) {
					RunV.gRacRunRemainLeftNext[lCLHNum2] = lRemainLeft;
				}
				if (lRemainLeftRight > RunV.gRacRunRemainLeftNext[lCLHNum1]) {
					RunV.gRacRunRemainLeftNext[lCLHNum1] = lRemainLeftRight;
				}
				if (lMove > RunV.gRacRunRemainLeftNext[lHorseNo]) {
					RunV.gRacRunRemainLeftNext[lHorseNo] = lMove;
				}
			}
			else {
				if (lCLHNum2 > 0 && !(lRemainLeft <= 0)) {
					if (lRemainLeft > RunV.gRacRunRemainLeftNext[lCLHNum2]) {
						RunV.gRacRunRemainLeftNext[lCLHNum2] = lRemainLeft;
					}
					if (lRemainLeftRight > RunV.gRacRunRemainLeftNext[lCLHNum1]) {
						RunV.gRacRunRemainLeftNext[lCLHNum1] = lRemainLeftRight;
					}
					if (lMove > RunV.gRacRunRemainLeftNext[lHorseNo]) {
						RunV.gRacRunRemainLeftNext[lHorseNo] = lMove;
					}
				}
				else {
					if (lCLHNum1 > 0 && !(lRemainLeftRight <= 0)) {
						if (lRemainLeftRight > RunV.gRacRunRemainLeftNext[lCLHNum1]) {
							RunV.gRacRunRemainLeftNext[lCLHNum1] = lRemainLeftRight;
						}
						if (lMove > RunV.gRacRunRemainLeftNext[lHorseNo]) {
							RunV.gRacRunRemainLeftNext[lHorseNo] = lMove;
						}
					}
					else {
						if (lCLHNum1 == 0) {
							if (lMove > RunV.gRacRunRemainLeftNext[lHorseNo]) {
								RunV.gRacRunRemainLeftNext[lHorseNo] = lMove;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Applies a click for a horse that still has top power and power. Past gRacRunDistance[4] it
	/// records the click in gRacUserActionLRClick (1 or 3 for lLR 1 at power 1 or 2, and 2 or 4 for
	/// lLR 2) and adds sideways drift, more for lower gRacHORControl; before that mark no drift is
	/// added. It then adds lMove speed up to a cap that depends on who controls the horse.
	/// </summary>
	public static void HorseClick (int lHorseNo, float lMove, int lLR, int lPower) {
		float lRemain;
		lRemain = 0;
		if (!(RunV.gRacRunCurTopPower[lHorseNo] <= 0)) {
			if (!(RunV.gRacRunCurPower[lHorseNo] <= 0)) {
				lRemain = 0;
				if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4])) {
					if (lLR == 1 && lPower == 1) {
						RunV.gRacUserActionLRClick[lHorseNo] = 1;
					}
					else {
						if (lLR == 1 && lPower == 2) {
							RunV.gRacUserActionLRClick[lHorseNo] = 3;
						}
						else {
							if (lLR == 2 && lPower == 1) {
								RunV.gRacUserActionLRClick[lHorseNo] = 2;
							}
							else {
								if (lLR == 2 && lPower == 2) {
									RunV.gRacUserActionLRClick[lHorseNo] = 4;
								}
							}
						}
					}
					// Drift by control: 0–10 gives 6 (12 at power 2), 10–30 gives 5 (10), 30–50
					// gives 4 (8), 50–70 gives 3 (6), 70–90 gives 2 (4) and 90–100 gives 1 (2).
					// Shared boundaries go to the earlier band, so control 10 gives 6. Control
					// outside 0–100 adds no drift. getComputerHorse sets control to 100, giving 1
					// or 2.
					if (RunV.gRacHORControl[lHorseNo] >= 0 && RunV.gRacHORControl[lHorseNo] <= 10) {
						if (lPower == 1) {
							lRemain = 6;
						}
						else {
							lRemain = 12;
						}
					}
					else {
						if (RunV.gRacHORControl[lHorseNo] >= 10 && RunV.gRacHORControl[lHorseNo] <= 30) {
							if (lPower == 1) {
								lRemain = 5;
							}
							else {
								lRemain = 10;
							}
						}
						else {
							if (RunV.gRacHORControl[lHorseNo] >= 30 && RunV.gRacHORControl[lHorseNo] <= 50) {
								if (lPower == 1) {
									lRemain = 4;
								}
								else {
									lRemain = 8;
								}
							}
							else {
								if (RunV.gRacHORControl[lHorseNo] >= 50 && RunV.gRacHORControl[lHorseNo] <= 70) {
									if (lPower == 1) {
										lRemain = 3;
									}
									else {
										lRemain = 6;
									}
								}
								else {
									if (RunV.gRacHORControl[lHorseNo] >= 70 && RunV.gRacHORControl[lHorseNo] <= 90) {
										if (lPower == 1) {
											lRemain = 2;
										}
										else {
											lRemain = 4;
										}
									}
									else {
										if (RunV.gRacHORControl[lHorseNo] >= 90 && RunV.gRacHORControl[lHorseNo] <= 100) {
											if (lPower == 1) {
												lRemain = 1;
											}
											else {
												lRemain = 2;
											}
										}
									}
								}
							}
						}
					}
				}
				if (lLR == 1) {
					if (lRemain > 0) {
						RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] + lRemain;
						// When the horse has no room at all on that side (0 of a 10 check), its
						// speed gain is cut to 90%, so 20 becomes 18.
						if (CheckRightHorse(lHorseNo, 10) == 0) {
							lMove = lMove * 0.9f;
						}
					}
				}
				else {
					if (lLR == 2) {
						if (lRemain > 0) {
							RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + lRemain;
							if (CheckLeftHorse(lHorseNo, 10) == 0) {
								lMove = lMove * 0.9f;
							}
						}
					}
				}
				// Computer horses get a lower cap by class: class 8 gives max minus 60 or 30,
				// class 7 minus 70 or 40, and class 6 minus 75 or 45, for power 1 or 2. Any other
				// class adds no speed. A user horse gets max minus 30 at power 1 and the full
				// current max at power 2.
				if (RunV.gRacComputerControl[lHorseNo]) {
					switch (RunV.gRacClass) {
					case 8:
						if (lPower == 1) {
							AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 60);
						}
						else {
							AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 30);
						}
						break;
					case 7:
						if (lPower == 1) {
							AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 70);
						}
						else {
							AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 40);
						}
						break;
					case 6:
						if (lPower == 1) {
							AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 75);
						}
						else {
							AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 45);
						}
						break;
					}
				}
				else {
					if (lPower == 1) {
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 30);
					}
					else {
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the horse's 1-based rank by gRacRunHor, with 1 furthest along. Ties rank the lower
	/// slot number ahead, so no two horses share a rank. Example: slots 1, 2 and 3 at 500, 700 and
	/// 500 get ranks 2, 1 and 3.
	/// </summary>
	public static int SortHorseHOR (int lHorseNo) {
		int lSortHor;
		lSortHor = 0;
		int lIdx;
		lIdx = 0;
		lSortHor = 1;
		for (lIdx = 1; lIdx <= RunV.gNoofRacingHorse; lIdx++) {
			if (lHorseNo != lIdx) {
				if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunHor[lIdx])) {
					lSortHor = lSortHor + 1;
				}
				else {
					if (RunV.gRacRunHor[lHorseNo] == RunV.gRacRunHor[lIdx] && lHorseNo > lIdx) {
						lSortHor = lSortHor + 1;
					}
				}
			}
		}
		return lSortHor;
	}
	
	/// <summary>
	/// Returns the slot whose SortHorseHOR rank is lNo by ranking every slot afresh, which takes a
	/// number of comparisons on the order of n squared. It returns 1 if no slot has that rank.
	/// </summary>
	public static int FindHorsePos (int lNo) {
		int lRetIdx;
		lRetIdx = 0;
		int lIdx;
		lIdx = 0;
		lRetIdx = 1;
		for (lIdx = 1; lIdx <= RunV.gNoofRacingHorse; lIdx++) {
			if (SortHorseHOR(lIdx) == lNo) {
				lRetIdx = lIdx;
				break;
			}
		}
		return lRetIdx;
	}

	/// <summary>
	/// Fills slot lHorseNo with a generated computer-controlled horse, using RunV.gRacClass and
	/// RunV.gRacDistance; the lClass and lDistance parameters are not read. Most stats are fixed
	/// defaults. Speed, top power, weight, running method, target position and silks are random.
	/// </summary>
	public static void getComputerHorse (int lHorseNo, int lClass, int lDistance) {
		RunV.gRacComputerControl[lHorseNo] = true;
		RunV.gRacUserID[lHorseNo] = 0;
		RunV.gRacUserJockeyID[lHorseNo] = 0;
		RunV.gRacUserJockeyName[lHorseNo] = string.Empty;
		RunV.gRacUserJockeyLevel[lHorseNo] = 0;
		RunV.gRacUserJockeyGrade[lHorseNo] = 0;
		RunV.gRacUserJockeyPer[lHorseNo] = 0;
		RunV.gRacUserAction[lHorseNo] = string.Empty;
		RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
		RunV.gRacUserLeftImageCount[lHorseNo] = 0;
		RunV.gRacUserImagePrev[lHorseNo] = 0;
		RunV.gRacHORID[lHorseNo] = 0;
		RunV.gRacHORName[lHorseNo] = string.Empty;
		// Handicap points by class: 8 and 9 give 120, 7 gives 96 and 6 gives 80; any other class
		// keeps the slot's old point. Point and class are set before CalHorseWT, which reads them.
		switch (RunV.gRacClass) {
		case 8:
		case 9:
			RunV.gRacHORPoint[lHorseNo] = 120;
			break;
		case 7:
			RunV.gRacHORPoint[lHorseNo] = 96;
			break;
		case 6:
			RunV.gRacHORPoint[lHorseNo] = 80;
			break;
		}
		RunV.gRacHORClass[lHorseNo] = RunV.gRacClass;
		RunV.gRacHORWT[lHorseNo] = CalHorseWT(lHorseNo);
		// The running method is Floor(value * 4) + 1, and its target position comes from
		// getRNDRMPos at grade 4.
		RunV.gRacHORRunningMethod[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 4) + 1);
		RunV.gRacHORRMPos[lHorseNo] = getRNDRMPos(4, RunV.gRacHORRunningMethod[lHorseNo]);
		RunV.gRacHORDistance[lHorseNo] = RunV.gRacDistance;
		RunV.gRacHORMaxPower[lHorseNo] = getDefaultMaxPower(RunV.gRacDistance);
		getRNDHorseSpeed(lHorseNo, RunV.gRacClass);
		getRNDHorsePower(lHorseNo, RunV.gRacClass);
		// gRacRunTopPower keeps the top power as drawn, and ChangeMaxSpeedDependonTopPower
		// measures current top power against it.
		RunV.gRacRunTopPower[lHorseNo] = RunV.gRacHORTopPower[lHorseNo];
		RunV.gRacHORGoodGreenDistance[lHorseNo] = string.Empty;
		RunV.gRacHORGoodDirtDistance[lHorseNo] = string.Empty;
		RunV.gRacHORGoodRaceNo[lHorseNo] = string.Empty;
		RunV.gRacHORGreen[lHorseNo] = 3;
		RunV.gRacHORDirt[lHorseNo] = 3;
		RunV.gRacHORRain[lHorseNo] = 2;
		RunV.gRacHORHR[lHorseNo] = 1;
		RunV.gRacHORHair[lHorseNo] = 0;
		RunV.gRacHORLeg[lHorseNo] = 0;
		RunV.gRacHORHead[lHorseNo] = 0;
		RunV.gRacHORHA[lHorseNo] = 4;
		RunV.gRacHORHB[lHorseNo] = 21;
		RunV.gRacHORHC[lHorseNo] = 21;
		RunV.gRacHORHD[lHorseNo] = 4;
		// Cap, body and sleeve are each drawn separately as Floor(value * gNoofHC) + 1, so they
		// need not match.
		RunV.gRacUserCap[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * RunV.gNoofHC) + 1);
		RunV.gRacUserBody[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * RunV.gNoofHC) + 1);
		RunV.gRacUserSleeve[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * RunV.gNoofHC) + 1);
		RunV.gRacHORAge[lHorseNo] = 4;
		RunV.gRacHORStarting[lHorseNo] = 100;
		RunV.gRacHORControl[lHorseNo] = 100;
		RunV.gRacHORTurnRound[lHorseNo] = 100;
		RunV.gRacHORBoomLR[lHorseNo] = 100;
		RunV.gRacHORAcceptHit[lHorseNo] = 100;
		RunV.gRacHORSex[lHorseNo] = "M";
		RunV.gRacHORPeriod[lHorseNo] = "10320";
		// getRNDWeight leaves gRacHORWeight between the two weight bounds, which earns +1 max
		// speed in CalHorseRacingSpeedTopPower.
		getRNDWeight(lHorseNo);
		RunV.gRacHORTrain1[lHorseNo] = 0;
		RunV.gRacHORNoofTrain1[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 5) + 1);
		RunV.gRacHORNoofTrain2[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 5) + 1);
		RunV.gRacHORAllowTrain[lHorseNo] = 0;
		RunV.gRacHORBAllowTrain[lHorseNo] = 0;
		RunV.gRacHORNoofRace[lHorseNo] = 0;
		RunV.gRacHORNoofAPoint[lHorseNo] = 0;
		RunV.gRacHORIntRace[lHorseNo] = 0;
		RunV.gRacHORG1[lHorseNo] = 0;
		RunV.gRacHORG2[lHorseNo] = 0;
		RunV.gRacHORG3[lHorseNo] = 0;
		RunV.gRacHORClass1[lHorseNo] = 0;
		RunV.gRacHORFirst[lHorseNo] = 0;
		RunV.gRacHORSecond[lHorseNo] = 0;
		RunV.gRacHORThird[lHorseNo] = 0;
		RunV.gRacHORFourth[lHorseNo] = 0;
		RunV.gRacHORLost[lHorseNo] = 0;
		RunV.gRacHORFatherID[lHorseNo] = 0;
		RunV.gRacHORFather[lHorseNo] = string.Empty;
		RunV.gRacHORMotherID[lHorseNo] = 0;
		RunV.gRacHORMother[lHorseNo] = string.Empty;
		RunV.gRacHORResultList[lHorseNo] = string.Empty;
		RunV.gRacHORStatus[lHorseNo] = 2;
	}
	
	/// <summary>
	/// Returns the carried weight. With gRacWT 0 it is worked out by class: class 6 moves 126 by
	/// the point's distance from 70, and class 7 by its distance from 90, both clamped to 116..135.
	/// Class 8 adds gRacHORG1 to 126, clamped to 126..135, and any other class stays at 126.
	/// Examples: class 7 with point 96 gives 132, and class 6 with point 80 gives 136, which is
	/// clamped to 135.
	/// </summary>
	public static int CalHorseWT (int lHorseNo) {
		int lWT;
		lWT = 0;
		lWT = 126;
		if (RunV.gRacWT == 0) {
			switch (RunV.gRacClass) {
			case 6:
				if (RunV.gRacHORPoint[lHorseNo] == 70) {
					lWT = 126;
				}
				else {
					if (RunV.gRacHORPoint[lHorseNo] < 70) {
						lWT = 126 - (70 - RunV.gRacHORPoint[lHorseNo]);
					}
					else {
						lWT = 126 + (RunV.gRacHORPoint[lHorseNo] - 70);
					}
				}
				if (lWT > 135) {
					lWT = 135;
				}
				else {
					if (lWT < 116) {
						lWT = 116;
					}
				}
				break;
			case 7:
				if (RunV.gRacHORPoint[lHorseNo] == 90) {
					lWT = 126;
				}
				else {
					if (RunV.gRacHORPoint[lHorseNo] < 90) {
						lWT = 126 - (90 - RunV.gRacHORPoint[lHorseNo]);
					}
					else {
						lWT = 126 + (RunV.gRacHORPoint[lHorseNo] - 90);
					}
				}
				if (lWT > 135) {
					lWT = 135;
				}
				else {
					if (lWT < 116) {
						lWT = 116;
					}
				}
				break;
			case 8:
				lWT = 126;
				lWT = lWT + RunV.gRacHORG1[lHorseNo];
				if (lWT > 135) {
					lWT = 135;
				}
				else {
					if (lWT < 126) {
						lWT = 126;
					}
				}
				break;
			}
		}
		else {
			// A non-zero gRacWT is used as given. In class 7, session 2, a horse with point 100 or
			// more also adds 3 per G1 and 1 per G2, capped at 135 but not floored.
			switch (RunV.gRacClass) {
			case 7:
				lWT = RunV.gRacWT;
				if (RunV.gRacSession == 2) {
					if (RunV.gRacHORPoint[lHorseNo] >= 100) {
						lWT = lWT + RunV.gRacHORG1[lHorseNo] * 3;
						lWT = lWT + RunV.gRacHORG2[lHorseNo];
						if (lWT > 135) {
							lWT = 135;
						}
					}
				}
				break;
			default:
				lWT = RunV.gRacWT;
				break;
			}
		}
		return lWT;
	}

	/// <summary>
	/// Every class draws the same base, 972 plus Floor(value * 2), and the current max speed starts
	/// equal to it.
	/// </summary>
	public static void getRNDHorseSpeed (int lHorseNo, int lClass) {
		switch (lClass) {
		case 8:
		case 9:
			RunV.gRacHORBMaxSpeed[lHorseNo] = Convert.ToInt32(972 + Mathf.Floor(UnityEngine.Random.value * 2));
			break;
		case 7:
			RunV.gRacHORBMaxSpeed[lHorseNo] = Convert.ToInt32(972 + Mathf.Floor(UnityEngine.Random.value * 2));
			break;
		default:
			RunV.gRacHORBMaxSpeed[lHorseNo] = Convert.ToInt32(972 + Mathf.Floor(UnityEngine.Random.value * 2));
			break;
		}
		RunV.gRacHORMaxSpeed[lHorseNo] = RunV.gRacHORBMaxSpeed[lHorseNo];
	}
	
	/// <summary>
	/// Base top power is 390 for classes 8 and 9, 380 for class 7 and 370 for others, plus
	/// Floor(value * 20). For example, value 0.5 adds 10.
	/// </summary>
	public static void getRNDHorsePower (int lHorseNo, int lClass) {
		switch (lClass) {
		case 8:
		case 9:
			RunV.gRacHORBTopPower[lHorseNo] = Convert.ToInt32(390 + Mathf.Floor(UnityEngine.Random.value * 20));
			break;
		case 7:
			RunV.gRacHORBTopPower[lHorseNo] = Convert.ToInt32(380 + Mathf.Floor(UnityEngine.Random.value * 20));
			break;
		default:
			RunV.gRacHORBTopPower[lHorseNo] = Convert.ToInt32(370 + Mathf.Floor(UnityEngine.Random.value * 20));
			break;
		}
		RunV.gRacHORTopPower[lHorseNo] = RunV.gRacHORBTopPower[lHorseNo];
	}
	
	/// <summary>
	/// Draws a lower bound of 950 plus Floor(value * 200) and an upper bound 50 plus Floor(value *
	/// 151) above it. The current weight is then set to the lower bound plus 10, which lies inside
	/// the range.
	/// </summary>
	public static void getRNDWeight (int lHorseNo) {
		RunV.gRacHORBWeight1[lHorseNo] = Convert.ToInt32(950 + Mathf.Floor(UnityEngine.Random.value * 200));
		RunV.gRacHORBWeight2[lHorseNo] = Convert.ToInt32(RunV.gRacHORBWeight1[lHorseNo] + 50 + Mathf.Floor(UnityEngine.Random.value * 151));
		RunV.gRacHORWeight[lHorseNo] = RunV.gRacHORBWeight1[lHorseNo] + 10;
	}

	/// <summary>
	/// Resets all per-race running state for one horse and sets its starting speed, power and AI
	/// tuning. It lowers gRacHORMaxSpeed in place, so calling it twice for the same horse subtracts
	/// the distance penalty twice. It reads gRacControlLFStart, so PrepareDistance must have run
	/// for this race.
	/// </summary>
	public static void CalHorseRunningValue (int lHorseNo) {
		RunV.gRacRunTempHor[lHorseNo] = 0;
		RunV.gRacRunTempResult[lHorseNo] = 0;
		RunV.gRacRunTempDiffTime[lHorseNo] = 0;
		RunV.gRacRunTempActTime[lHorseNo] = 0;
		RunV.gRacRunWinDistance[lHorseNo] = 0;
		RunV.gRacRunFinish[lHorseNo] = false;
		RunV.gRacRunResult[lHorseNo] = 0;
		RunV.gRacRunTime[lHorseNo] = 0;
		RunV.gRacRunTime1[lHorseNo] = 0;
		RunV.gRacRunTime2[lHorseNo] = 0;
		RunV.gRacRunTime3[lHorseNo] = 0;
		RunV.gRacRunTime4[lHorseNo] = 0;
		RunV.gRacRunTime5[lHorseNo] = 0;
		RunV.gRacRunTime6[lHorseNo] = 0;
		// gRacRunUserTime and gRacHorHitWeatherRM1..4 are single values, not per horse, and every
		// call clears them.
		RunV.gRacRunUserTime = 0;
		RunV.gRacRunImageCount[lHorseNo] = 0;
		RunV.gRacRunImageStr[lHorseNo] = string.Empty;
		RunV.gRacUserAction[lHorseNo] = string.Empty;
		RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
		RunV.gRacUserActionClick[lHorseNo] = string.Empty;
		RunV.gRacUserActionLRClick[lHorseNo] = 0;
		// The click flag is 10 + 20 * (gRacHORAcceptHit / 100), which is 30 for the computer
		// default of 100.
		RunV.gRacUserActionClickFlag[lHorseNo] = 10 + 20 * (RunV.gRacHORAcceptHit[lHorseNo] / 100);
		RunV.gRacUserActionStopLR[lHorseNo] = 0;
		// The distance penalty uses the larger of gRacDistance and gRacHORDistance. For example, a
		// 1600 race with gRacHORDistance 2000 takes 40 off.
		if (!(RunV.gRacHORDistance[lHorseNo] >= RunV.gRacDistance)) {
			RunV.gRacHORMaxSpeed[lHorseNo] = CalMaxSpeedDependDistance(Convert.ToInt32(RunV.gRacDistance), RunV.gRacHORMaxSpeed[lHorseNo]);
		}
		else {
			RunV.gRacHORMaxSpeed[lHorseNo] = CalMaxSpeedDependDistance(Convert.ToInt32(RunV.gRacHORDistance[lHorseNo]), RunV.gRacHORMaxSpeed[lHorseNo]);
		}
		// The gate delay is Floor(value * 100), and a copy is kept in gRacRunStoreGateDelay.
		RunV.gRacRunGateDelay[lHorseNo] = Convert.ToInt32(0 + Mathf.Floor(UnityEngine.Random.value * 100));
		RunV.gRacRunStoreGateDelay[lHorseNo] = RunV.gRacRunGateDelay[lHorseNo];
		RunV.gRacRunLeftBoom[lHorseNo] = 0;
		RunV.gRacRunRightBoom[lHorseNo] = 0;
		RunV.gRacRunNoofBoom[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedFast1[lHorseNo] = 0;
		RunV.gRacRunAvgSpeed1[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedFast2[lHorseNo] = 0;
		RunV.gRacRunAvgSpeed2[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedFast3[lHorseNo] = 0;
		RunV.gRacRunAvgSpeed3[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedFast4[lHorseNo] = 0;
		RunV.gRacRunAvgSpeed4[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedFast5[lHorseNo] = 0;
		RunV.gRacRunAvgSpeed5[lHorseNo] = 0;
		RunV.gRacRunAvgSpeedFast6[lHorseNo] = 0;
		RunV.gRacRunAvgSpeed6[lHorseNo] = 0;
		RunV.gRacRunAvgPos1[lHorseNo] = 0;
		RunV.gRacRunAvgPos2[lHorseNo] = 0;
		RunV.gRacRunAvgPos3[lHorseNo] = 0;
		RunV.gRacRunAvgPos4[lHorseNo] = 0;
		RunV.gRacRunAvgPos5[lHorseNo] = 0;
		RunV.gRacRunAvgPos6[lHorseNo] = 0;
		RunV.gRacRunWind[lHorseNo] = 0;
		RunV.gRacRunSpeedStatus1[lHorseNo] = 0;
		RunV.gRacRunSpeedStatus2[lHorseNo] = 0;
		RunV.gRacRunSpeedStatus3[lHorseNo] = 0;
		RunV.gRacRunSpeedStatus4[lHorseNo] = 0;
		RunV.gRacRunSpeedStatus5[lHorseNo] = 0;
		RunV.gRacRunVerPos[lHorseNo] = 0;
		RunV.gRacRunNoofStop[lHorseNo] = 0;
		RunV.gRacRunRemainCount[lHorseNo] = 0;
		RunV.gRacRunRemainSpeed[lHorseNo] = 0;
		RunV.gRacRunRemainSpeedFlag[lHorseNo] = 0;
		RunV.gRacRunRemainLeft[lHorseNo] = 0;
		RunV.gRacRunRemainLeftFlag[lHorseNo] = 0;
		RunV.gRacRunRemainRight[lHorseNo] = 0;
		RunV.gRacRunRemainRightFlag[lHorseNo] = 0;
		RunV.gRacRunRemainFrontNext[lHorseNo] = 0;
		RunV.gRacRunRemainLeftNext[lHorseNo] = 0;
		RunV.gRacRunRemainRightNext[lHorseNo] = 0;
		RunV.gRacRunClickStop[lHorseNo] = 0;
		RunV.gRacRunLast100Speed[lHorseNo] = 0;
		RunV.gRacHorHitWeatherRM1 = 0;
		RunV.gRacHorHitWeatherRM2 = 0;
		RunV.gRacHorHitWeatherRM3 = 0;
		RunV.gRacHorHitWeatherRM4 = 0;
		// Only computer horses get AI tuning; a user horse keeps whatever Adj values its slot
		// held. Adj1 and Adj2 are drawn the same way for every method. Adj3 drops by 10 per method
		// step (135, 125, 115 and 105 minus Floor(value * 11)), so later methods aim closer to max
		// speed on the final bend. Methods 5 to 10 share the tuning of 1, 2 or 3.
		if (RunV.gRacComputerControl[lHorseNo]) {
			switch (RunV.gRacHORRunningMethod[lHorseNo]) {
			case 1:
			case 5:
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 6);
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodLeftMove[lHorseNo] = RunV.gRacControlLFStart;
				RunV.gRacHorRunningMethodPushPull[lHorseNo] = 1;
				RunV.gRacHorRunningMethodAdjHit[lHorseNo] = Mathf.Floor(UnityEngine.Random.value * 5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 2) + 1);
				break;
			case 2:
			case 6:
			case 8:
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 6);
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = 125 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodLeftMove[lHorseNo] = RunV.gRacControlLFStart;
				// gRacHorRunningMethodPushPull is 1 or 2, and the less common value has odds of 1
				// in 5 (1 in 8 for method 4). This class only sets it and never reads it.
				if (Mathf.Floor(UnityEngine.Random.value * 5) == 1) {
					RunV.gRacHorRunningMethodPushPull[lHorseNo] = 2;
				}
				else {
					RunV.gRacHorRunningMethodPushPull[lHorseNo] = 1;
				}
				RunV.gRacHorRunningMethodAdjHit[lHorseNo] = Mathf.Floor(UnityEngine.Random.value * 5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 2) + 1);
				break;
			case 3:
			case 7:
			case 9:
			case 10:
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 6);
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = 115 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodLeftMove[lHorseNo] = RunV.gRacControlLFStart;
				if (Mathf.Floor(UnityEngine.Random.value * 5) == 1) {
					RunV.gRacHorRunningMethodPushPull[lHorseNo] = 1;
				}
				else {
					RunV.gRacHorRunningMethodPushPull[lHorseNo] = 2;
				}
				RunV.gRacHorRunningMethodAdjHit[lHorseNo] = Mathf.Floor(UnityEngine.Random.value * 5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 2) + 1);
				break;
			case 4:
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = 135 - Mathf.Floor(UnityEngine.Random.value * 6);
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = 105 - Mathf.Floor(UnityEngine.Random.value * 11);
				RunV.gRacHorRunningMethodLeftMove[lHorseNo] = RunV.gRacControlLFStart;
				if (Mathf.Floor(UnityEngine.Random.value * 8) == 1) {
					RunV.gRacHorRunningMethodPushPull[lHorseNo] = 1;
				}
				else {
					RunV.gRacHorRunningMethodPushPull[lHorseNo] = 2;
				}
				RunV.gRacHorRunningMethodAdjHit[lHorseNo] = Mathf.Floor(UnityEngine.Random.value * 5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo] = Convert.ToInt32(Mathf.Floor(UnityEngine.Random.value * 2) + 1);
				break;
			}
		}
		RunV.gRacHorTempClickRec[lHorseNo] = string.Empty;
		RunV.gRacHorTempLastClickLR[lHorseNo] = string.Empty;
		// Each horse starts 300 below its max speed, with full power and full top power.
		RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunTopPower[lHorseNo];
		RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 300;
		RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
		RunV.gRacRunCurPower[lHorseNo] = RunV.gRacHORMaxPower[lHorseNo];
	}
	
	/// <summary>
	/// This applies race conditions to max speed (lMaxSpeed) and top power (lTopPower). Each step
	/// adds or subtracts a fixed amount, and the two are written back at the end.
	/// </summary>
	public static void CalHorseRacingSpeedTopPower (int lHorseNo) {
		int lWeightGap;
		lWeightGap = 0;
		int lMaxSpeed;
		lMaxSpeed = 0;
		float lTopPower;
		lTopPower = 0;
		lMaxSpeed = RunV.gRacHORMaxSpeed[lHorseNo];
		lTopPower = RunV.gRacHORTopPower[lHorseNo];
		lWeightGap = RunV.gRacHORWT[lHorseNo] - 126;
		if (lWeightGap > 0) {
			if (lWeightGap > 9) {
				lWeightGap = 9;
			}
			// lWeightGap / 9 is integer division, so only a horse 9 or more over 126 (135) loses 50
			// top power. Smaller excesses lose nothing. Below 126 it works the same way: only 10
			// or more under (116 or less) gains 30.
			lTopPower = lTopPower - Mathf.Floor(50 * Convert.ToInt32(lWeightGap / 9));
		}
		else {
			if (lWeightGap < 0) {
				lWeightGap = 126 - RunV.gRacHORWT[lHorseNo];
				if (lWeightGap > 10) {
					lWeightGap = 10;
				}
				lTopPower = lTopPower + Mathf.Floor(30 * Convert.ToInt32(lWeightGap / 10));
			}
		}
		// Body weight: a weight equal to both bounds gives +3 and one inside the range gives +1.
		// More than 50 outside either bound gives -2, and within 50 outside gives nothing.
		if (RunV.gRacHORWeight[lHorseNo] == RunV.gRacHORBWeight1[lHorseNo] && RunV.gRacHORWeight[lHorseNo] == RunV.gRacHORBWeight2[lHorseNo]) {
			lMaxSpeed = lMaxSpeed + 3;
		}
		else {
			if (RunV.gRacHORWeight[lHorseNo] >= RunV.gRacHORBWeight1[lHorseNo] && RunV.gRacHORWeight[lHorseNo] <= RunV.gRacHORBWeight2[lHorseNo]) {
				lMaxSpeed = lMaxSpeed + 1;
			}
			else {
				if (RunV.gRacHORWeight[lHorseNo] < RunV.gRacHORBWeight1[lHorseNo] - 50) {
					lMaxSpeed = lMaxSpeed - 2;
				}
				else {
					if (RunV.gRacHORWeight[lHorseNo] > RunV.gRacHORBWeight2[lHorseNo] + 50) {
						lMaxSpeed = lMaxSpeed - 2;
					}
				}
			}
		}
		// Adds 20 top power when PubF.inStr finds the chosen method's digit in the horse's method
		// string, such as method 3 in "34", and takes 20 off otherwise.
		if (PubF.inStr(RunV.gRacHORBRunningMethod[lHorseNo], Convert.ToString(RunV.gRacHORRunningMethod[lHorseNo])) > 0) {
			lTopPower = lTopPower + 20;
		}
		else {
			lTopPower = lTopPower - 20;
		}
		// The race number is zero-padded to two characters before the search, so race 7 is looked
		// for as "07".
		if (PubF.inStr(RunV.gRacHORGoodRaceNo[lHorseNo], PubF.Right("0" + RunV.gRacNo.ToString(), 2)) > 0) {
			lMaxSpeed = lMaxSpeed + 2;
			lTopPower = lTopPower + 20;
		}
		switch (RunV.gRacLand) {
		case 1:
			// Good distances are matched on the first two characters of the distance, so 1600 and
			// 1650 both search for "16".
			if (PubF.inStr(RunV.gRacHORGoodGreenDistance[lHorseNo], PubF.Left(RunV.gRacDistance.ToString(), 2)) > 0) {
				lMaxSpeed = lMaxSpeed + 1;
				lTopPower = lTopPower + 10;
			}
			break;
		default:
			if (PubF.inStr(RunV.gRacHORGoodDirtDistance[lHorseNo], PubF.Left(RunV.gRacDistance.ToString(), 2)) > 0) {
				lMaxSpeed = lMaxSpeed + 1;
				lTopPower = lTopPower + 10;
			}
			break;
		}
		// On grass the green stat is added to max speed as it is. On other land, dirt 4 gives +4
		// speed and +30 top power, dirt 3 to 1 add their own value, and any other value adds
		// nothing.
		if (RunV.gRacLand == 1) {
			lMaxSpeed = lMaxSpeed + RunV.gRacHORGreen[lHorseNo];
		}
		else {
			switch (RunV.gRacHORDirt[lHorseNo]) {
			case 4:
				lMaxSpeed = lMaxSpeed + 4;
				lTopPower = lTopPower + 30;
				break;
			case 3:
				lMaxSpeed = lMaxSpeed + 3;
				break;
			case 2:
				lMaxSpeed = lMaxSpeed + 2;
				break;
			case 1:
				lMaxSpeed = lMaxSpeed + 1;
				break;
			}
		}
		// Weather costs here stack with the general weather switch that follows. In weather 4, a
		// rain stat of 0 or less loses 3 here and 2 more there, 5 in all.
		if (RunV.gRacWeather == 4) {
			if (RunV.gRacHORRain[lHorseNo] <= 0) {
				lMaxSpeed = lMaxSpeed - 3;
			}
			else {
				if (RunV.gRacHORRain[lHorseNo] == 1) {
					lMaxSpeed = lMaxSpeed - 1;
				}
			}
		}
		else {
			if (RunV.gRacWeather == 5 || RunV.gRacWeather == 6) {
				if (RunV.gRacHORRain[lHorseNo] <= 0) {
					lMaxSpeed = lMaxSpeed - 6;
				}
				else {
					if (RunV.gRacHORRain[lHorseNo] == 1) {
						lMaxSpeed = lMaxSpeed - 4;
					}
					else {
						if (RunV.gRacHORRain[lHorseNo] == 2) {
							lMaxSpeed = lMaxSpeed - 2;
						}
					}
				}
			}
		}
		// Only a horse whose minimum and maximum distance both equal the race distance gets this
		// +1.
		if (RunV.gRacDistance == RunV.gRacHORMinDistance[lHorseNo] && RunV.gRacDistance == RunV.gRacHORMaxDistance[lHorseNo]) {
			lMaxSpeed = lMaxSpeed + 1;
		}
		switch (RunV.gRacWeather) {
		case 1:
			lMaxSpeed = lMaxSpeed + 2;
			break;
		case 2:
			lMaxSpeed = lMaxSpeed + 1;
			break;
		case 3:
			break;
		case 4:
			lMaxSpeed = lMaxSpeed - 2;
			break;
		case 5:
			lMaxSpeed = lMaxSpeed - 3;
			break;
		case 6:
			lMaxSpeed = lMaxSpeed - 5;
			break;
		}
		// Horses with fewer than 10 in gRacUserG1 gain top power from gRacUserNoofLostG1: 10 or
		// more gives +30, 5 or more +20, and 3 or more +10.
		if (RunV.gRacUserG1[lHorseNo] < 10) {
			if (RunV.gRacUserNoofLostG1[lHorseNo] >= 10) {
				lTopPower = lTopPower + 30;
			}
			else {
				if (RunV.gRacUserNoofLostG1[lHorseNo] >= 5) {
					lTopPower = lTopPower + 20;
				}
				else {
					if (RunV.gRacUserNoofLostG1[lHorseNo] >= 3) {
						lTopPower = lTopPower + 10;
					}
				}
			}
		}
		RunV.gRacHORMaxSpeed[lHorseNo] = lMaxSpeed;
		// Top power passes through Convert.ToInt32, which rounds to the nearest integer and sends
		// a value exactly halfway to the even neighbour.
		RunV.gRacHORTopPower[lHorseNo] = Convert.ToInt32(lTopPower);
	}

	/// <summary>
	/// Appends one snapshot to the current replay chunk, as gSep-terminated values added to each
	/// chunk string. A new chunk starts once the current position string passes 6000 characters,
	/// unless it is already the last chunk, which then keeps growing. Times come from the race
	/// clock when there is no user horse and from that horse's own timers otherwise. Position,
	/// lane, image, speed, max speed and wind follow for every horse in slot order.
	/// </summary>
	public static void StoreReplayStr () {
		int lIdx;
		lIdx = 0;
		int lHorX;
		lHorX = 0;
		if (PubF.Len(RunV.gRacReplayHorStr[RunV.gRacReplayCount]) > 6000 && RunV.gRacReplayCount < RunV.gRacReplayHorStr.Length - 1) {
			RunV.gRacReplayCount = RunV.gRacReplayCount + 1;
		}
		if (RunV.gRacReplayCount < RunV.gRacReplayHorStr.Length) {
			if (RunV.gRacUserControlHorse == 0) {
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacTotalTime.ToString() + RunV.gSep;
				for (lIdx = 1; lIdx < RunV.gRacTime.Length; lIdx++) {
					RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacTime[lIdx].ToString() + RunV.gSep;
				}
			}
			else {
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacRunUserTime.ToString() + RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacRunTime1[RunV.gRacUserControlHorse].ToString() + RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacRunTime2[RunV.gRacUserControlHorse].ToString() + RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacRunTime3[RunV.gRacUserControlHorse].ToString() + RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacRunTime4[RunV.gRacUserControlHorse].ToString() + RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacRunTime5[RunV.gRacUserControlHorse].ToString() + RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount] = RunV.gRacReplayTime[RunV.gRacReplayCount] + RunV.gRacRunTime6[RunV.gRacUserControlHorse].ToString() + RunV.gSep;
			}
			for (lHorX = 1; lHorX <= RunV.gNoofRacingHorse; lHorX++) {
				RunV.gRacReplayHorStr[RunV.gRacReplayCount] = RunV.gRacReplayHorStr[RunV.gRacReplayCount] + RunV.gRacRunHor[lHorX].ToString() + RunV.gSep;
				RunV.gRacReplayVerStr[RunV.gRacReplayCount] = RunV.gRacReplayVerStr[RunV.gRacReplayCount] + RunV.gRacRunVer[lHorX].ToString() + RunV.gSep;
				RunV.gRacReplayImageNoStr[RunV.gRacReplayCount] = RunV.gRacReplayImageNoStr[RunV.gRacReplayCount] + RunV.gRacRunImageNo[lHorX].ToString() + RunV.gSep;
				RunV.gRacReplayCurSpeedStr[RunV.gRacReplayCount] = RunV.gRacReplayCurSpeedStr[RunV.gRacReplayCount] + RunV.gRacRunCurSpeed[lHorX].ToString() + RunV.gSep;
				RunV.gRacReplayMaxSpeedStr[RunV.gRacReplayCount] = RunV.gRacReplayMaxSpeedStr[RunV.gRacReplayCount] + RunV.gRacHORMaxSpeed[lHorX].ToString() + RunV.gSep;
				RunV.gRacReplayWind[RunV.gRacReplayCount] = RunV.gRacReplayWind[RunV.gRacReplayCount] + RunV.gRacRunWind[lHorX].ToString() + RunV.gSep;
			}
		}
	}
	
	/// <summary>
	/// Resets race clocks, replay buffers and starting positions before a race. gRacMode 7 skips
	/// all of that, and gRacNoofComputerHorse is then left at 0.
	/// </summary>
	public static void InitRunVariable () {
		int lIdx;
		lIdx = 0;
		int lHorX;
		lHorX = 0;
		RunV.gRacTempResult = 0;
		RunV.gRacCountDown = 1;
		RunV.gRacDelayCountDown = 10;
		RunV.gRacNoofComputerHorse = 0;
		if (RunV.gRacMode != 7) {
			RunV.gRacTotalTime = 0;
			for (lIdx = 1; lIdx < RunV.gRacTime.Length; lIdx++) {
				RunV.gRacTime[lIdx] = 0;
			}
			RunV.gRacTimeStatus = 0;
			// Replay chunks are used from 1 upward; slot 0 is cleared by neither this loop nor
			// StoreReplayStr.
			RunV.gRacReplayCount = 1;
			for (lIdx = 1; lIdx < RunV.gRacReplayTime.Length; lIdx++) {
				RunV.gRacReplayTime[lIdx] = string.Empty;
				RunV.gRacReplayHorStr[lIdx] = string.Empty;
				RunV.gRacReplayVerStr[lIdx] = string.Empty;
				RunV.gRacReplayImageNoStr[lIdx] = string.Empty;
				RunV.gRacReplayCurSpeedStr[lIdx] = string.Empty;
				RunV.gRacReplayMaxSpeedStr[lIdx] = string.Empty;
				RunV.gRacReplayWind[lIdx] = string.Empty;
			}
			for (lHorX = 1; lHorX <= RunV.gNoofRacingHorse; lHorX++) {
				// A slot with gRacUserID 0 is counted as a computer horse; getComputerHorse sets
				// that value.
				if (RunV.gRacUserID[lHorX] == 0) {
					RunV.gRacNoofComputerHorse = RunV.gRacNoofComputerHorse + 1;
				}
				RunV.gRacRunHor[lHorX] = 0;
				// Lanes start 96 apart from 200, so stand 1 starts at 200 and stand 3 at 392.
				RunV.gRacRunVer[lHorX] = 96 * (RunV.gRacRunStandNo[lHorX] - 1) + 200;
				RunV.gRacRunLastHor[lHorX] = 0;
				RunV.gRacRunLastVer[lHorX] = 0;
				RunV.gRacRunLastSpeed[lHorX] = 0;
				RunV.gRacRunNetworkCount[lHorX] = 0;
				RunV.gRacRunTempHor[lHorX] = RunV.gRacRunHor[lHorX];
				RunV.gRacRunTempVer[lHorX] = RunV.gRacRunVer[lHorX];
				RunV.gRacRunImageNo[lHorX] = 1;
			}
		}
	}
	
	/// <summary>
	/// Sets the course marks in units where the whole race is gRacDistance * 100.
	/// gRacFirstDistance[i] is 10000 * i from the start and gRacLastDistance[i] is 10000 * i before
	/// the finish, for i from 1 to 10. Land 2 sets none of the section marks, so they keep their
	/// values from before.
	/// </summary>
	public static void PrepareDistance () {
		int i;
		i = 0;
		for (i = 1; i <= 10; i++) {
			RunV.gRacFirstDistance[i] = 10000 * i;
			RunV.gRacLastDistance[i] = RunV.gRacDistance * 100 - 10000 * i;
		}
		switch (RunV.gRacLand) {
		case 1:
			// Example for grass at 1600 (160000 units): gRacRunDistance[1..4] are 20000, 40000,
			// 80000 and 115000. gRacRoundDistance[4] is 115000, so gRacControlLFStart is 103000
			// and gRacControlLFEnd is 115000. The two bends are each one gRunGrassHalfRoundLength
			// long, with 50000 of straight between them and 45000 after the second.
			RunV.gRacRunDistance[1] = RunV.gRacFirstDistance[2];
			RunV.gRacRunDistance[2] = RunV.gRacFirstDistance[4];
			RunV.gRacRunDistance[3] = RunV.gRacLastDistance[8];
			RunV.gRacRunDistance[4] = RunV.gRacLastDistance[4] - 5000;
			RunV.gRacRoundDistance[1] = RunV.gRacDistance * 100 - (45000 + RunV.gRunGrassHalfRoundLength + 50000 + RunV.gRunGrassHalfRoundLength);
			RunV.gRacRoundDistance[2] = RunV.gRacDistance * 100 - (45000 + RunV.gRunGrassHalfRoundLength + 50000);
			RunV.gRacRoundDistance[3] = RunV.gRacDistance * 100 - (45000 + RunV.gRunGrassHalfRoundLength);
			RunV.gRacRoundDistance[4] = RunV.gRacDistance * 100 - 45000;
			RunV.gRacControlLFStart = RunV.gRacRoundDistance[4] - 12000;
			RunV.gRacControlLFEnd = RunV.gRacRoundDistance[4];
			break;
		case 2:
			break;
		case 3:
			// Dirt uses the same layout, with gRunDirtHalfRoundLength bends, 49000 between them
			// and 44500 after the last. gRacRunDistance[4] sits 4450 before gRacLastDistance[4].
			RunV.gRacRunDistance[1] = RunV.gRacFirstDistance[2];
			RunV.gRacRunDistance[2] = RunV.gRacFirstDistance[4];
			RunV.gRacRunDistance[3] = RunV.gRacLastDistance[8];
			RunV.gRacRunDistance[4] = RunV.gRacLastDistance[4] - 4450;
			RunV.gRacRoundDistance[1] = RunV.gRacDistance * 100 - (44500 + RunV.gRunDirtHalfRoundLength + 49000 + RunV.gRunDirtHalfRoundLength);
			RunV.gRacRoundDistance[2] = RunV.gRacDistance * 100 - (44500 + RunV.gRunDirtHalfRoundLength + 49000);
			RunV.gRacRoundDistance[3] = RunV.gRacDistance * 100 - (44500 + RunV.gRunDirtHalfRoundLength);
			RunV.gRacRoundDistance[4] = RunV.gRacDistance * 100 - 44500;
			RunV.gRacControlLFStart = RunV.gRacRoundDistance[4] - 12000;
			RunV.gRacControlLFEnd = RunV.gRacRoundDistance[4];
			break;
		}
	}

	/// <summary>
	/// Looks up a display offset for the horse's current image number. Image numbers that appear in
	/// no case, 0 included, get 215, and several image ranges share offsets; for example, 9, 89 and
	/// 97 all give 221.
	/// </summary>
	public static long CalDispHor (int lHorseNo) {
		long lDispOffset;
		lDispOffset = 215;
		switch (RunV.gRacRunImageNo[lHorseNo]) {
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
			lDispOffset = 215;
			break;
		case 9:
		case 89:
		case 97:
			lDispOffset = 221;
			break;
		case 10:
		case 90:
		case 98:
			lDispOffset = 219;
			break;
		case 11:
		case 91:
		case 99:
			lDispOffset = 216;
			break;
		case 12:
		case 92:
		case 100:
			lDispOffset = 211;
			break;
		case 13:
		case 93:
		case 101:
			lDispOffset = 208;
			break;
		case 14:
		case 94:
		case 102:
			lDispOffset = 210;
			break;
		case 15:
		case 95:
		case 103:
			lDispOffset = 214;
			break;
		case 16:
		case 96:
		case 104:
			lDispOffset = 218;
			break;
		case 17:
		case 25:
		case 33:
		case 41:
		case 73:
		case 81:
			lDispOffset = 222;
			break;
		case 18:
		case 26:
		case 34:
		case 42:
		case 74:
		case 82:
			lDispOffset = 221;
			break;
		case 19:
		case 27:
		case 35:
		case 43:
		case 75:
		case 83:
			lDispOffset = 218;
			break;
		case 20:
		case 28:
		case 36:
		case 44:
		case 76:
		case 84:
			lDispOffset = 209;
			break;
		case 21:
		case 29:
		case 37:
		case 45:
		case 77:
		case 85:
			lDispOffset = 200;
			break;
		case 22:
		case 30:
		case 38:
		case 46:
		case 78:
		case 86:
			lDispOffset = 205;
			break;
		case 23:
		case 31:
		case 39:
		case 47:
		case 79:
		case 87:
			lDispOffset = 217;
			break;
		case 24:
		case 32:
		case 40:
		case 48:
		case 80:
		case 88:
			lDispOffset = 221;
			break;
		case 49:
			lDispOffset = 225;
			break;
		case 50:
			lDispOffset = 223;
			break;
		case 51:
			lDispOffset = 221;
			break;
		case 52:
			lDispOffset = 218;
			break;
		case 53:
			lDispOffset = 214;
			break;
		case 54:
			lDispOffset = 216;
			break;
		case 55:
			lDispOffset = 219;
			break;
		case 56:
			lDispOffset = 223;
			break;
		case 57:
		case 65:
			lDispOffset = 221;
			break;
		case 58:
		case 66:
			lDispOffset = 219;
			break;
		case 59:
		case 67:
			lDispOffset = 216;
			break;
		case 60:
		case 68:
			lDispOffset = 211;
			break;
		case 61:
		case 69:
			lDispOffset = 208;
			break;
		case 62:
		case 70:
			lDispOffset = 210;
			break;
		case 63:
		case 71:
			lDispOffset = 214;
			break;
		case 64:
		case 72:
			lDispOffset = 218;
			break;
		}
		return lDispOffset;
	}
	
	/// <summary>
	/// Bubble-sorts slot numbers into gRacRunSortHor by gRacRunHor, furthest along first, and into
	/// gRacRunSortVer by gRacRunVer, largest first. Swaps happen only on a strict less-than, so
	/// equal values keep the lower slot first. Each pass settles the last unsorted place in both
	/// lists.
	/// </summary>
	public static void SortHorse () {
		int lPass;
		lPass = 0;
		int lIdx;
		lIdx = 0;
		int lSwapHorHorseNo;
		lSwapHorHorseNo = 0;
		int lSwapVerHorseNo;
		lSwapVerHorseNo = 0;
		for (lPass = 1; lPass <= RunV.gNoofRacingHorse; lPass++) {
			RunV.gRacRunSortHor[lPass] = lPass;
			RunV.gRacRunSortVer[lPass] = lPass;
		}
		for (lPass = 1; lPass <= RunV.gNoofRacingHorse; lPass++) {
			for (lIdx = 1; lIdx <= RunV.gNoofRacingHorse - lPass; lIdx++) {
				if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[lIdx]] >= RunV.gRacRunHor[RunV.gRacRunSortHor[lIdx + 1]])) {
					lSwapHorHorseNo = RunV.gRacRunSortHor[lIdx + 1];
					RunV.gRacRunSortHor[lIdx + 1] = RunV.gRacRunSortHor[lIdx];
					RunV.gRacRunSortHor[lIdx] = lSwapHorHorseNo;
				}
			}
			for (lIdx = 1; lIdx <= RunV.gNoofRacingHorse - lPass; lIdx++) {
				if (!(RunV.gRacRunVer[RunV.gRacRunSortVer[lIdx]] >= RunV.gRacRunVer[RunV.gRacRunSortVer[lIdx + 1]])) {
					lSwapVerHorseNo = RunV.gRacRunSortVer[lIdx + 1];
					RunV.gRacRunSortVer[lIdx + 1] = RunV.gRacRunSortVer[lIdx];
					RunV.gRacRunSortVer[lIdx] = lSwapVerHorseNo;
				}
			}
		}
	}
}

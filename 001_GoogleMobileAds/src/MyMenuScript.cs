/*
 * Loads pictures from the Facebook Graph API onto scene objects, driven by the entries of
 * MyInteractiveConsole.dictionary sorted by their integer Value. Start launches the LevelNo
 * coroutine once. LevelNo walks the sorted entries and, for each Value from 1 to 200, switches on
 * the matching preset object and puts the picture for the first Key with that Value on its
 * material. The static Lev coroutine reads the same sorted entries for one chosen level and builds
 * a row of new cubes under the PicScene object, one per Key with that Value, then textures each
 * one. Both coroutines download one picture at a time and wait for it before they look at the next
 * entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Derives from MonoBehaviour, so Unity calls Start once after the component is first enabled, and
/// the LevelNo coroutine it starts belongs to this component. Deactivating or destroying the
/// GameObject ends that coroutine wherever it is waiting. Nothing restarts it, because Start never
/// runs a second time for the same instance.
/// </summary>
public class MyMenuScript : MonoBehaviour {
	/// <summary>
	/// Key, Value and items1 are static and written by LevelNo on this instance. LevelNo re-reads
	/// Value in every level check after a yield and re-reads items1 at each loop test. Lev keeps
	/// its own locals of the same names, so a Lev call during a download leaves these reads alone.
	/// </summary>
	private static string Key;
	/// <summary>
	/// Level of the current entry. LevelNo compares it with each marker number.
	/// </summary>
	private static int Value;
	/// <summary>
	/// Entry count taken at the start of a pass. LevelNo writes it.
	/// </summary>
	private static int items1;
	/// <summary>
	/// LevelNo and Lev each assign a new empty List&lt;int&gt; here when they begin, so whichever
	/// started last decides which list object the field holds.
	/// </summary>
	private static List<int> lev;

	/// <summary>
	/// Reset in the same way as lev at the start of LevelNo and Lev; the outer list is created
	/// empty and those methods add nothing to it.
	/// </summary>
	private static List<List<int>> listoflist;

	/// <summary>
	/// Public fields that Unity serializes, so each one is set in the Inspector. The number in the
	/// name is the level it serves: LevelNo activates picc n and textures it only when an entry
	/// with Value n appears. A slot whose level no entry has keeps the state the scene gave it. The
	/// fields are never read through a collection, so adding a slot means adding a field, a flag
	/// and a block of its own.
	/// </summary>
	public GameObject picc1,picc2,picc3,picc4,picc5,picc6,picc7,picc8,picc9,picc10,picc11,picc12,picc13,picc14,picc15,picc16,picc17,picc18,picc19,picc20,picc21,picc22,picc23,picc24,picc25,picc26,picc27,picc28,picc29,picc30,picc31,picc32,picc33,picc34,picc35,picc36,picc37,picc38,picc39,picc40,picc41,picc42,picc43,picc44,picc45,picc46,picc47,picc48,picc49,picc50,picc51,picc52,picc53,picc54,picc55,picc56,picc57,picc58,picc59,picc60,picc61,picc62,picc63,picc64,picc65,picc66,picc67,picc68,picc69,picc70,picc71,picc72,picc73,picc74,picc75,picc76,picc77,picc78,picc79,picc80,picc81,picc82,picc83,picc84,picc85,picc86,picc87,picc88,picc89,picc90,picc91,picc92,picc93,picc94,picc95,picc96,picc97,picc98,picc99,picc100,picc101,picc102,picc103,picc104,picc105,picc106,picc107,picc108,picc109,picc110,picc111,picc112,picc113,picc114,picc115,picc116,picc117,picc118,picc119,picc120,picc121,picc122,picc123,picc124,picc125,picc126,picc127,picc128,picc129,picc130,picc131,picc132,picc133,picc134,picc135,picc136,picc137,picc138,picc139,picc140,picc141,picc142,picc143,picc144,picc145,picc146,picc147,picc148,picc149,picc150,picc151,picc152,picc153,picc154,picc155,picc156,picc157,picc158,picc159,picc160,picc161,picc162,picc163,picc164,picc165,picc166,picc167,picc168,picc169,picc170,picc171,picc172,picc173,picc174,picc175,picc176,picc177,picc178,picc179,picc180,picc181,picc182,picc183,picc184,picc185,picc186,picc187,picc188,picc189,picc190,picc191,picc192,picc193,picc194,picc195,picc196,picc197,picc198,picc199,picc200;
	
	//for saving textures of profile pics
	private int cnt1,cnt2,cnt3,cnt4,cnt5,cnt6,cnt7,cnt8,cnt9,cnt10,cnt11,cnt12,cnt13,cnt14,cnt15,cnt16,cnt17,cnt18,cnt19,cnt20,cnt21,cnt22,cnt23,cnt24,cnt25,cnt26,cnt27,cnt28,cnt29,cnt30,cnt31,cnt32,cnt33,cnt34,cnt35,cnt36,cnt37,cnt38,cnt39,cnt40,cnt41,cnt42,cnt43,cnt44,cnt45,cnt46,cnt47,cnt48,cnt49,cnt50,cnt51,cnt52,cnt53,cnt54,cnt55,cnt56,cnt57,cnt58,cnt59,cnt60,cnt61,cnt62,cnt63,cnt64,cnt65,cnt66,cnt67,cnt68,cnt69,cnt70,cnt71,cnt72,cnt73,cnt74,cnt75,cnt76,cnt77,cnt78,cnt79,cnt80,cnt81,cnt82,cnt83,cnt84,cnt85,cnt86,cnt87,cnt88,cnt89,cnt90,cnt91,cnt92,cnt93,cnt94,cnt95,cnt96,cnt97,cnt98,cnt99,cnt100,cnt101,cnt102,cnt103,cnt104,cnt105,cnt106,cnt107,cnt108,cnt109,cnt110,cnt111,cnt112,cnt113,cnt114,cnt115,cnt116,cnt117,cnt118,cnt119,cnt120,cnt121,cnt122,cnt123,cnt124,cnt125,cnt126,cnt127,cnt128,cnt129,cnt130,cnt131,cnt132,cnt133,cnt134,cnt135,cnt136,cnt137,cnt138,cnt139,cnt140,cnt141,cnt142,cnt143,cnt144,cnt145,cnt146,cnt147,cnt148,cnt149,cnt150,cnt151,cnt152,cnt153,cnt154,cnt155,cnt156,cnt157,cnt158,cnt159,cnt160,cnt161,cnt162,cnt163,cnt164,cnt165,cnt166,cnt167,cnt168,cnt169,cnt170,cnt171,cnt172,cnt173,cnt174,cnt175,cnt176,cnt177,cnt178,cnt179,cnt180,cnt181,cnt182,cnt183,cnt184,cnt185,cnt186,cnt187,cnt188,cnt189,cnt190,cnt191,cnt192,cnt193,cnt194,cnt195,cnt196,cnt197,cnt198,cnt199,cnt200;
	
	//selected cube for selecting LEVEL
	public static GameObject pic1;
	/// <summary>
	/// Running x offset for the row of cubes Lev builds. Lev resets it to -4.2 and adds 2.5 after
	/// each cube, and a cube's x is 1.2 times the value at the moment the cube is created: -5.04,
	/// -2.04, 0.96, 3.96 and so on, 3 world units apart. It is static, so every Lev call shares it.
	/// </summary>
	private static float cntt = -4.2f;
	
	//child of PicScene GameObject -- list of LVL1 gameobjs
	public static List<GameObject> picHolderList = new List<GameObject>();
	
	public GUIText txtcur_lev;
	public GUIText txtcur_lev1;
	// Use this for initialization
	void Start () {
		// StartCoroutine runs LevelNo at once, inside Start, up to the first download it waits
		// for. The rest continues in later frames as each download finishes. With an empty
		// dictionary the whole pass ends within this call.
		StartCoroutine(LevelNo());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Makes one pass over the sorted entries and fills slot n with the picture of the first entry
	/// whose Value is n. The cnt flags are instance fields and are never cleared, so a slot is
	/// filled at most once in the life of this component. Worked example: sorted Values [1, 1, 3]
	/// fill picc1 from the first entry. The second entry is skipped because cnt1 is already 1, and
	/// the third fills picc3. Two downloads run, one after the other.
	/// </summary>
	IEnumerator LevelNo()
	{
		// OrderBy is deferred and stable. Nothing is sorted on this line: each Count and ElementAt
		// call below enumerates the dictionary and orders it again. Entries with equal Value keep
		// the order in which the dictionary enumerates them, and that order decides which Key gets
		// a shared slot. A pass over n entries therefore orders the dictionary n + 1 times.
		var items = MyInteractiveConsole.dictionary.OrderBy(pair => pair.Value);
		lev = new List<int>();
		
		listoflist = new List<List<int>>();
		
		// Counted once per pass. The loop bound does not follow the dictionary if it grows or
		// shrinks while a download is pending. With an empty dictionary the count is 0 and no marker
		// is touched.
		items1
			= items.Count();
		
		// This is an index into the sorted sequence, not a level number. It only grows, by one per
		// element, at the end of the loop body.
		int count = 0;
		// Each turn handles one entry and suspends at most once, when that entry fills a slot.
		// Entries that fill nothing pass through without yielding, so a run of them is handled in
		// a single frame.
		while (count < items1) {
			
			// ElementAt walks the ordered sequence from its start to reach index count, so each
			// element costs a fresh enumeration and ordering of the whole dictionary.
			var element = items.ElementAt(count);
			
			// The URL built in a matching block reads Key before that block's yield, so the
			// request always uses the Key of the element being tested.
			Key = element.Key;
			Value = element.Value;
			
			
			// Entries arrive in ascending Value order, so friends on the same level come one after
			// another. The first of them fills that level's marker and cnt1 then turns the rest
			// away. A Value of 0, a negative Value or one above 200 matches none of the 200
			// checks, and that friend gets no marker. At most one check can match an element, since
			// each compares Value with a different constant.
			if((cnt1 != 1) && (Value == 1))
			{
				// The object is switched on before its request starts, so for the whole wait it is
				// visible with whatever texture its material already had.
				picc1.transform.gameObject.SetActive(true);
				
				// The flag is set before the yield, so from this point every later entry with
				// Value 1 fails the first test and leaves picc1 and its picture alone.
				cnt1 = 1;
				
				
				// WWW starts the request as soon as it is constructed, so Key is read here, before
				// the wait; whatever Key holds after the yield does not affect this download. The
				// type=large query asks for the larger picture size.
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				// A 128x128 DXT1 texture with no mipmaps, which is what the false argument sets.
				// It serves only as the target, because LoadImageIntoTexture later replaces its
				// size and pixels with those of the downloaded image.
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				// Yielding a WWW suspends the coroutine until the download has finished, whether
				// it succeeded or not. No other entry is examined during the wait, so pictures
				// arrive strictly in sorted order.
				yield return url;
				// Reading renderer.material gives this renderer its own material instance. The new
				// mainTexture therefore shows only on picc1, even if other objects were set up
				// with the same material.
				picc1.renderer.material.mainTexture = textFb2;
				// Fills the same Texture2D the material already points to. This call and the
				// assignment above run in the same frame with no yield between them, so no frame
				// is drawn while the texture is still empty.
				url.LoadImageIntoTexture(textFb2);
			}
			
			// Trace with sorted Values [1, 2, 2]. Element 0 matched the first test and downloaded.
			// Element 1 reaches this test with cnt2 still 0, matches and downloads. Element 2
			// finds cnt2 at 1 and goes through all 200 tests without a wait. Two downloads run in
			// total.
			if((cnt2 != 1) && (Value == 2))
			{
				picc2.transform.gameObject.SetActive(true);
				
				cnt2 = 1;
				
				
				// url and textFb2 are declared inside each block, so each of the 200 blocks has
				// its own locals even though they share names, and adding or removing a block
				// cannot clash with another block.
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc2.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// When a yield in an earlier block resumes, control continues from that block's load
			// call into this test with the same element still current. count moves on only after
			// the last of the 200 tests.
			if((cnt3 != 1) && (Value == 3))
			{
				picc3.transform.gameObject.SetActive(true);
				
				cnt3 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				// The coroutine keeps its locals across this suspension, so it uses the same
				// request and the same texture when it resumes.
				yield return url;
				picc3.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Each test checks the flag first, and && stops there once the flag is 1, so a filled
			// slot costs one comparison. Every element still meets all 200 tests, so 50 entries
			// make 10,000 flag checks per pass.
			if((cnt4 != 1) && (Value == 4))
			{
				picc4.transform.gameObject.SetActive(true);
				
				cnt4 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc4.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Gaps are allowed. Sorted Values [2, 5, 9] activate and texture only picc2, picc5 and
			// picc9. picc1, picc3, picc4 and picc6 to picc8 are never touched and keep the active
			// state the scene gave them.
			if((cnt5 != 1) && (Value == 5))
			{
				picc5.transform.gameObject.SetActive(true);
				
				cnt5 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc5.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt6 != 1) && (Value == 6))
			{
				picc6.transform.gameObject.SetActive(true);
				
				// cnt6 starts at 0 as an int field and is written only here, so it is either 0 or
				// 1. It is never cleared, so picc6 is filled at most once in the life of this
				// component.
				cnt6 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc6.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// If two Keys share Value 7, the stable sort leaves them in the order the dictionary
			// enumerates them, and the first of the two gets picc7. The other Key gets no picture
			// from LevelNo, though Lev(7) still gives it a cube of its own.
			if((cnt7 != 1) && (Value == 7))
			{
				picc7.transform.gameObject.SetActive(true);
				
				cnt7 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc7.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt8 != 1) && (Value == 8))
			{
				// transform.gameObject leads back to picc8 itself, so this call activates the
				// field's own object. Calling SetActive(true) on an object that is already active
				// leaves it as it is.
				picc8.transform.gameObject.SetActive(true);
				
				cnt8 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc8.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Timing for sorted Values [9, 10]. The picc9 request starts, the coroutine waits for
			// it and loads it, and only then does the picc10 request start. The total wait is the
			// sum of both downloads, not the longer of the two.
			if((cnt9 != 1) && (Value == 9))
			{
				picc9.transform.gameObject.SetActive(true);
				
				cnt9 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc9.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Value is the int stored for the entry, so this is an exact integer match. There is
			// no rounding and no range mapping, and a Value of 10 can reach no other slot.
			if((cnt10 != 1) && (Value == 10))
			{
				picc10.transform.gameObject.SetActive(true);
				
				cnt10 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc10.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt11 != 1) && (Value == 11))
			{
				picc11.transform.gameObject.SetActive(true);
				
				cnt11 = 1;
				
				
				// Key goes into the path unchanged, between the fixed host and the picture path.
				// Only Key varies in the URL, so two entries with the same Key ask for the same
				// picture.
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc11.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// If the download fails, the coroutine still resumes after the yield and carries on.
			// picc12 stays active and cnt12 stays 1, so another entry with Value 12 does not try
			// the picture again in this pass.
			if((cnt12 != 1) && (Value == 12))
			{
				picc12.transform.gameObject.SetActive(true);
				
				cnt12 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc12.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Because the sort is ascending, slots fill from low to high within a pass. picc13 can
			// receive its picture only after every entry with a smaller Value has been handled and
			// its download has ended.
			if((cnt13 != 1) && (Value == 13))
			{
				picc13.transform.gameObject.SetActive(true);
				
				cnt13 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc13.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt14 != 1) && (Value == 14))
			{
				picc14.transform.gameObject.SetActive(true);
				
				cnt14 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc14.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// An element whose Value was already used, or that matches no slot, goes through all
			// 200 tests in one go with no yield. A run of such entries is therefore handled inside
			// a single frame.
			if((cnt15 != 1) && (Value == 15))
			{
				picc15.transform.gameObject.SetActive(true);
				
				cnt15 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc15.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt16 != 1) && (Value == 16))
			{
				picc16.transform.gameObject.SetActive(true);
				
				cnt16 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				// Each filled slot gets a Texture2D of its own, created here, which then stays on
				// as that slot's mainTexture. Two slots never share a texture object.
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc16.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt17 != 1) && (Value == 17))
			{
				picc17.transform.gameObject.SetActive(true);
				
				cnt17 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc17.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Example with sorted Values [3, 18, 18, 40]. picc3 is filled first, then picc18 from
			// the second entry. The third entry is turned away at this test because cnt18 is
			// already 1, and picc40 is filled last. Three downloads run, each after the previous
			// one.
			if((cnt18 != 1) && (Value == 18))
			{
				picc18.transform.gameObject.SetActive(true);
				
				cnt18 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc18.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt19 != 1) && (Value == 19))
			{
				picc19.transform.gameObject.SetActive(true);
				
				cnt19 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc19.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// The flags are instance fields, while Key and Value are static. Two MyMenuScript
			// components each keep their own cnt20 and fill their own picc20, but they share the
			// Key and Value that their passes write.
			if((cnt20 != 1) && (Value == 20))
			{
				picc20.transform.gameObject.SetActive(true);
				
				cnt20 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc20.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt21 != 1) && (Value == 21))
			{
				picc21.transform.gameObject.SetActive(true);
				
				cnt21 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc21.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt22 != 1) && (Value == 22))
			{
				picc22.transform.gameObject.SetActive(true);
				
				cnt22 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				// The texture goes on the material before any image is in it. The picture still
				// shows, because the material holds a reference to this Texture2D and the load on
				// the next line fills that same object.
				picc22.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt23 != 1) && (Value == 23))
			{
				picc23.transform.gameObject.SetActive(true);
				
				cnt23 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc23.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt24 != 1) && (Value == 24))
			{
				picc24.transform.gameObject.SetActive(true);
				
				cnt24 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc24.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Worked count for one pass: 12 entries with five distinct Values between 1 and 200
			// cause exactly five downloads and five yields. The other seven entries pass through
			// all the tests without a wait.
			if((cnt25 != 1) && (Value == 25))
			{
				picc25.transform.gameObject.SetActive(true);
				
				cnt25 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc25.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt26 != 1) && (Value == 26))
			{
				picc26.transform.gameObject.SetActive(true);
				
				cnt26 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc26.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt27 != 1) && (Value == 27))
			{
				picc27.transform.gameObject.SetActive(true);
				
				cnt27 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc27.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt28 != 1) && (Value == 28))
			{
				picc28.transform.gameObject.SetActive(true);
				
				cnt28 = 1;
				
				
				// The scheme, host and path are fixed, so every slot requests the same kind of
				// resource. Only the Key part of the URL differs from block to block.
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc28.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt29 != 1) && (Value == 29))
			{
				picc29.transform.gameObject.SetActive(true);
				
				cnt29 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc29.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt30 != 1) && (Value == 30))
			{
				picc30.transform.gameObject.SetActive(true);
				
				cnt30 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				// If this component's GameObject is deactivated or destroyed during this wait, the
				// pass ends here. picc30's texture stays empty, later slots are never filled, and
				// nothing starts the pass again.
				yield return url;
				picc30.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt31 != 1) && (Value == 31))
			{
				picc31.transform.gameObject.SetActive(true);
				
				cnt31 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc31.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt32 != 1) && (Value == 32))
			{
				picc32.transform.gameObject.SetActive(true);
				
				cnt32 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc32.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// An entry whose Value is 33 makes the block below use picc33. Every slot whose level
			// can occur in the dictionary therefore needs its object assigned in the Inspector
			// before the pass reaches it.
			if((cnt33 != 1) && (Value == 33))
			{
				picc33.transform.gameObject.SetActive(true);
				
				cnt33 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc33.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt34 != 1) && (Value == 34))
			{
				picc34.transform.gameObject.SetActive(true);
				
				cnt34 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc34.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt35 != 1) && (Value == 35))
			{
				picc35.transform.gameObject.SetActive(true);
				
				cnt35 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc35.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt36 != 1) && (Value == 36))
			{
				// Activating a parent also activates, in the hierarchy, those of its children that
				// are themselves active, so anything placed under picc36 in the scene appears
				// together with it.
				picc36.transform.gameObject.SetActive(true);
				
				cnt36 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc36.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt37 != 1) && (Value == 37))
			{
				picc37.transform.gameObject.SetActive(true);
				
				cnt37 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc37.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt38 != 1) && (Value == 38))
			{
				picc38.transform.gameObject.SetActive(true);
				
				cnt38 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc38.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt39 != 1) && (Value == 39))
			{
				picc39.transform.gameObject.SetActive(true);
				
				cnt39 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc39.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Entries with the same Value sit next to each other after sorting. For sorted Values
			// [40, 40, 40], the first entry fills picc40, and the next two fail this flag test one
			// after the other without waiting.
			if((cnt40 != 1) && (Value == 40))
			{
				picc40.transform.gameObject.SetActive(true);
				
				cnt40 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc40.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt41 != 1) && (Value == 41))
			{
				picc41.transform.gameObject.SetActive(true);
				
				cnt41 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc41.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt42 != 1) && (Value == 42))
			{
				picc42.transform.gameObject.SetActive(true);
				
				cnt42 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				// No mipmaps are made for this texture, so the picture is sampled at its single
				// loaded resolution however small the slot appears on screen.
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc42.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt43 != 1) && (Value == 43))
			{
				picc43.transform.gameObject.SetActive(true);
				
				cnt43 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc43.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt44 != 1) && (Value == 44))
			{
				picc44.transform.gameObject.SetActive(true);
				
				cnt44 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc44.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// The code fixes the top of the slot range. With 200 tests, a pass can fill at most
			// 200 slots, however many entries the dictionary holds.
			if((cnt45 != 1) && (Value == 45))
			{
				picc45.transform.gameObject.SetActive(true);
				
				cnt45 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc45.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt46 != 1) && (Value == 46))
			{
				picc46.transform.gameObject.SetActive(true);
				
				cnt46 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc46.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt47 != 1) && (Value == 47))
			{
				picc47.transform.gameObject.SetActive(true);
				
				cnt47 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc47.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt48 != 1) && (Value == 48))
			{
				picc48.transform.gameObject.SetActive(true);
				
				cnt48 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc48.renderer.material.mainTexture = textFb2;
				// The load runs here in the coroutine, right after it resumes from this block's
				// wait, so picc48 shows its picture as soon as the coroutine resumes.
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt49 != 1) && (Value == 49))
			{
				picc49.transform.gameObject.SetActive(true);
				
				cnt49 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc49.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// picc50 serves Value 50 only. Slots are not handed out in order of arrival, so the
			// 50th entry of a pass lands here only if its Value is 50.
			if((cnt50 != 1) && (Value == 50))
			{
				picc50.transform.gameObject.SetActive(true);
				
				cnt50 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc50.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt51 != 1) && (Value == 51))
			{
				picc51.transform.gameObject.SetActive(true);
				
				cnt51 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc51.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt52 != 1) && (Value == 52))
			{
				picc52.transform.gameObject.SetActive(true);
				
				cnt52 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc52.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt53 != 1) && (Value == 53))
			{
				picc53.transform.gameObject.SetActive(true);
				
				cnt53 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc53.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt54 != 1) && (Value == 54))
			{
				picc54.transform.gameObject.SetActive(true);
				
				cnt54 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc54.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt55 != 1) && (Value == 55))
			{
				picc55.transform.gameObject.SetActive(true);
				
				cnt55 = 1;
				
				
				// Each matching entry gets a new WWW, and none is reused. url goes out of scope at
				// the end of this block, after its data has been loaded into the texture.
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc55.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt56 != 1) && (Value == 56))
			{
				picc56.transform.gameObject.SetActive(true);
				
				cnt56 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc56.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt57 != 1) && (Value == 57))
			{
				picc57.transform.gameObject.SetActive(true);
				
				cnt57 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc57.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt58 != 1) && (Value == 58))
			{
				picc58.transform.gameObject.SetActive(true);
				
				cnt58 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc58.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt59 != 1) && (Value == 59))
			{
				picc59.transform.gameObject.SetActive(true);
				
				cnt59 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc59.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt60 != 1) && (Value == 60))
			{
				picc60.transform.gameObject.SetActive(true);
				
				cnt60 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc60.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt61 != 1) && (Value == 61))
			{
				picc61.transform.gameObject.SetActive(true);
				
				cnt61 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc61.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt62 != 1) && (Value == 62))
			{
				picc62.transform.gameObject.SetActive(true);
				
				cnt62 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc62.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt63 != 1) && (Value == 63))
			{
				picc63.transform.gameObject.SetActive(true);
				
				cnt63 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc63.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt64 != 1) && (Value == 64))
			{
				picc64.transform.gameObject.SetActive(true);
				
				// The flag is set when the request starts, not when it finishes, so the slot
				// counts as taken from that moment on, even if the download then fails.
				cnt64 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc64.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt65 != 1) && (Value == 65))
			{
				picc65.transform.gameObject.SetActive(true);
				
				cnt65 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc65.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt66 != 1) && (Value == 66))
			{
				picc66.transform.gameObject.SetActive(true);
				
				cnt66 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc66.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt67 != 1) && (Value == 67))
			{
				picc67.transform.gameObject.SetActive(true);
				
				cnt67 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc67.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt68 != 1) && (Value == 68))
			{
				picc68.transform.gameObject.SetActive(true);
				
				cnt68 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc68.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt69 != 1) && (Value == 69))
			{
				picc69.transform.gameObject.SetActive(true);
				
				cnt69 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc69.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Three neighbouring levels, sorted Values [69, 70, 71], fill picc69, picc70 and
			// picc71 in that order. Each request waits for the one before it, so this slot shows
			// its picture only after the picc69 download is done.
			if((cnt70 != 1) && (Value == 70))
			{
				picc70.transform.gameObject.SetActive(true);
				
				cnt70 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc70.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt71 != 1) && (Value == 71))
			{
				picc71.transform.gameObject.SetActive(true);
				
				cnt71 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc71.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt72 != 1) && (Value == 72))
			{
				picc72.transform.gameObject.SetActive(true);
				
				cnt72 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc72.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt73 != 1) && (Value == 73))
			{
				picc73.transform.gameObject.SetActive(true);
				
				cnt73 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc73.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt74 != 1) && (Value == 74))
			{
				picc74.transform.gameObject.SetActive(true);
				
				cnt74 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc74.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt75 != 1) && (Value == 75))
			{
				picc75.transform.gameObject.SetActive(true);
				
				cnt75 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				// The dictionary can change while this wait lasts. The next ElementAt call orders
				// whatever the dictionary holds by then, so the entry at the next index may differ
				// from the one that followed before the wait.
				yield return url;
				picc75.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt76 != 1) && (Value == 76))
			{
				picc76.transform.gameObject.SetActive(true);
				
				cnt76 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc76.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt77 != 1) && (Value == 77))
			{
				picc77.transform.gameObject.SetActive(true);
				
				cnt77 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc77.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt78 != 1) && (Value == 78))
			{
				picc78.transform.gameObject.SetActive(true);
				
				cnt78 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc78.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt79 != 1) && (Value == 79))
			{
				picc79.transform.gameObject.SetActive(true);
				
				cnt79 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc79.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// An entry with Value 80 is first compared with the 79 lower slots, failing each on
			// the flag or the Value, and only then matches here.
			if((cnt80 != 1) && (Value == 80))
			{
				picc80.transform.gameObject.SetActive(true);
				
				cnt80 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc80.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt81 != 1) && (Value == 81))
			{
				picc81.transform.gameObject.SetActive(true);
				
				cnt81 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc81.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt82 != 1) && (Value == 82))
			{
				picc82.transform.gameObject.SetActive(true);
				
				cnt82 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc82.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt83 != 1) && (Value == 83))
			{
				picc83.transform.gameObject.SetActive(true);
				
				cnt83 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc83.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt84 != 1) && (Value == 84))
			{
				picc84.transform.gameObject.SetActive(true);
				
				cnt84 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc84.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt85 != 1) && (Value == 85))
			{
				picc85.transform.gameObject.SetActive(true);
				
				cnt85 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc85.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt86 != 1) && (Value == 86))
			{
				picc86.transform.gameObject.SetActive(true);
				
				cnt86 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc86.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt87 != 1) && (Value == 87))
			{
				picc87.transform.gameObject.SetActive(true);
				
				cnt87 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc87.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt88 != 1) && (Value == 88))
			{
				picc88.transform.gameObject.SetActive(true);
				
				cnt88 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				// The assignment names picc88 directly, not through count or Key, so the picture
				// always goes to the slot whose number equals the matched Value.
				picc88.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt89 != 1) && (Value == 89))
			{
				picc89.transform.gameObject.SetActive(true);
				
				cnt89 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc89.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Nothing in the pass hides a slot again. Once picc90 is activated here, it stays
			// active while later entries are handled and after the pass ends.
			if((cnt90 != 1) && (Value == 90))
			{
				picc90.transform.gameObject.SetActive(true);
				
				cnt90 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc90.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt91 != 1) && (Value == 91))
			{
				picc91.transform.gameObject.SetActive(true);
				
				cnt91 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc91.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt92 != 1) && (Value == 92))
			{
				picc92.transform.gameObject.SetActive(true);
				
				cnt92 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc92.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt93 != 1) && (Value == 93))
			{
				picc93.transform.gameObject.SetActive(true);
				
				cnt93 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc93.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt94 != 1) && (Value == 94))
			{
				picc94.transform.gameObject.SetActive(true);
				
				cnt94 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc94.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt95 != 1) && (Value == 95))
			{
				picc95.transform.gameObject.SetActive(true);
				
				cnt95 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc95.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt96 != 1) && (Value == 96))
			{
				picc96.transform.gameObject.SetActive(true);
				
				cnt96 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc96.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt97 != 1) && (Value == 97))
			{
				picc97.transform.gameObject.SetActive(true);
				
				cnt97 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc97.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt98 != 1) && (Value == 98))
			{
				picc98.transform.gameObject.SetActive(true);
				
				cnt98 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc98.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Values 99 and 100 sit next to each other after sorting, so sorted Values [99, 100]
			// fill picc99 and then picc100 with two downloads in a row.
			if((cnt99 != 1) && (Value == 99))
			{
				picc99.transform.gameObject.SetActive(true);
				
				cnt99 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc99.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt100 != 1) && (Value == 100))
			{
				picc100.transform.gameObject.SetActive(true);
				
				cnt100 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc100.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt101 != 1) && (Value == 101))
			{
				picc101.transform.gameObject.SetActive(true);
				
				cnt101 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc101.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt102 != 1) && (Value == 102))
			{
				picc102.transform.gameObject.SetActive(true);
				
				cnt102 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc102.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt103 != 1) && (Value == 103))
			{
				picc103.transform.gameObject.SetActive(true);
				
				cnt103 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc103.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt104 != 1) && (Value == 104))
			{
				picc104.transform.gameObject.SetActive(true);
				
				cnt104 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc104.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt105 != 1) && (Value == 105))
			{
				picc105.transform.gameObject.SetActive(true);
				
				cnt105 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc105.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt106 != 1) && (Value == 106))
			{
				picc106.transform.gameObject.SetActive(true);
				
				cnt106 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc106.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt107 != 1) && (Value == 107))
			{
				picc107.transform.gameObject.SetActive(true);
				
				cnt107 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc107.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt108 != 1) && (Value == 108))
			{
				picc108.transform.gameObject.SetActive(true);
				
				cnt108 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc108.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt109 != 1) && (Value == 109))
			{
				picc109.transform.gameObject.SetActive(true);
				
				cnt109 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc109.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt110 != 1) && (Value == 110))
			{
				picc110.transform.gameObject.SetActive(true);
				
				cnt110 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc110.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt111 != 1) && (Value == 111))
			{
				picc111.transform.gameObject.SetActive(true);
				
				cnt111 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc111.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt112 != 1) && (Value == 112))
			{
				picc112.transform.gameObject.SetActive(true);
				
				cnt112 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc112.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt113 != 1) && (Value == 113))
			{
				picc113.transform.gameObject.SetActive(true);
				
				cnt113 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc113.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt114 != 1) && (Value == 114))
			{
				picc114.transform.gameObject.SetActive(true);
				
				cnt114 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc114.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt115 != 1) && (Value == 115))
			{
				picc115.transform.gameObject.SetActive(true);
				
				cnt115 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc115.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt116 != 1) && (Value == 116))
			{
				picc116.transform.gameObject.SetActive(true);
				
				cnt116 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc116.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt117 != 1) && (Value == 117))
			{
				picc117.transform.gameObject.SetActive(true);
				
				cnt117 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc117.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt118 != 1) && (Value == 118))
			{
				picc118.transform.gameObject.SetActive(true);
				
				cnt118 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc118.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt119 != 1) && (Value == 119))
			{
				picc119.transform.gameObject.SetActive(true);
				
				cnt119 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc119.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// For a dictionary with one entry whose Value is 120, items1 is 1 and the loop runs
			// once. 119 tests fail, this one matches and one download runs, and the pass ends
			// after the remaining 80 tests.
			if((cnt120 != 1) && (Value == 120))
			{
				picc120.transform.gameObject.SetActive(true);
				
				cnt120 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc120.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt121 != 1) && (Value == 121))
			{
				picc121.transform.gameObject.SetActive(true);
				
				cnt121 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc121.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt122 != 1) && (Value == 122))
			{
				picc122.transform.gameObject.SetActive(true);
				
				cnt122 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc122.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt123 != 1) && (Value == 123))
			{
				picc123.transform.gameObject.SetActive(true);
				
				cnt123 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc123.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt124 != 1) && (Value == 124))
			{
				picc124.transform.gameObject.SetActive(true);
				
				cnt124 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc124.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt125 != 1) && (Value == 125))
			{
				picc125.transform.gameObject.SetActive(true);
				
				cnt125 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc125.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt126 != 1) && (Value == 126))
			{
				picc126.transform.gameObject.SetActive(true);
				
				cnt126 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc126.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt127 != 1) && (Value == 127))
			{
				picc127.transform.gameObject.SetActive(true);
				
				cnt127 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc127.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt128 != 1) && (Value == 128))
			{
				picc128.transform.gameObject.SetActive(true);
				
				cnt128 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				// The 128 in this block's Value test and the 128 in the texture size are
				// unrelated. Every slot creates its texture at 128 by 128, whatever its level.
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc128.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt129 != 1) && (Value == 129))
			{
				picc129.transform.gameObject.SetActive(true);
				
				cnt129 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc129.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Downloads for higher slots start only after those for lower slots have finished.
			// Each slot filled earlier in the pass adds one full download time before picc130 can
			// show its picture.
			if((cnt130 != 1) && (Value == 130))
			{
				picc130.transform.gameObject.SetActive(true);
				
				cnt130 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc130.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt131 != 1) && (Value == 131))
			{
				picc131.transform.gameObject.SetActive(true);
				
				cnt131 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc131.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt132 != 1) && (Value == 132))
			{
				picc132.transform.gameObject.SetActive(true);
				
				cnt132 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc132.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt133 != 1) && (Value == 133))
			{
				picc133.transform.gameObject.SetActive(true);
				
				cnt133 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc133.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt134 != 1) && (Value == 134))
			{
				picc134.transform.gameObject.SetActive(true);
				
				cnt134 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc134.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt135 != 1) && (Value == 135))
			{
				picc135.transform.gameObject.SetActive(true);
				
				cnt135 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc135.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt136 != 1) && (Value == 136))
			{
				picc136.transform.gameObject.SetActive(true);
				
				cnt136 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc136.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt137 != 1) && (Value == 137))
			{
				picc137.transform.gameObject.SetActive(true);
				
				cnt137 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc137.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt138 != 1) && (Value == 138))
			{
				picc138.transform.gameObject.SetActive(true);
				
				cnt138 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc138.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt139 != 1) && (Value == 139))
			{
				picc139.transform.gameObject.SetActive(true);
				
				cnt139 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc139.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// items1 counts entries, not levels. Two entries with Value 140 are both counted, but
			// the second passes this test with no effect.
			if((cnt140 != 1) && (Value == 140))
			{
				picc140.transform.gameObject.SetActive(true);
				
				cnt140 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc140.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt141 != 1) && (Value == 141))
			{
				picc141.transform.gameObject.SetActive(true);
				
				cnt141 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc141.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt142 != 1) && (Value == 142))
			{
				picc142.transform.gameObject.SetActive(true);
				
				cnt142 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc142.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt143 != 1) && (Value == 143))
			{
				picc143.transform.gameObject.SetActive(true);
				
				cnt143 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc143.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt144 != 1) && (Value == 144))
			{
				picc144.transform.gameObject.SetActive(true);
				
				cnt144 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc144.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt145 != 1) && (Value == 145))
			{
				picc145.transform.gameObject.SetActive(true);
				
				cnt145 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc145.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt146 != 1) && (Value == 146))
			{
				picc146.transform.gameObject.SetActive(true);
				
				cnt146 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc146.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt147 != 1) && (Value == 147))
			{
				picc147.transform.gameObject.SetActive(true);
				
				cnt147 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc147.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt148 != 1) && (Value == 148))
			{
				picc148.transform.gameObject.SetActive(true);
				
				cnt148 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc148.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt149 != 1) && (Value == 149))
			{
				picc149.transform.gameObject.SetActive(true);
				
				cnt149 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc149.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Sorted Values [150, 150, 151]. The first entry fills picc150. After its download
			// resumes, the second entry fails here on cnt150 without a wait. The third entry
			// matches the next block and starts the only other download.
			if((cnt150 != 1) && (Value == 150))
			{
				picc150.transform.gameObject.SetActive(true);
				
				cnt150 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc150.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt151 != 1) && (Value == 151))
			{
				picc151.transform.gameObject.SetActive(true);
				
				cnt151 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc151.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt152 != 1) && (Value == 152))
			{
				picc152.transform.gameObject.SetActive(true);
				
				cnt152 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc152.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt153 != 1) && (Value == 153))
			{
				picc153.transform.gameObject.SetActive(true);
				
				cnt153 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc153.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt154 != 1) && (Value == 154))
			{
				picc154.transform.gameObject.SetActive(true);
				
				cnt154 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc154.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt155 != 1) && (Value == 155))
			{
				picc155.transform.gameObject.SetActive(true);
				
				cnt155 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				// The yield is the only place where the pass gives up control. Everything from one
				// yield to the next runs within one frame, including all the tests of following
				// entries that match nothing.
				yield return url;
				picc155.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt156 != 1) && (Value == 156))
			{
				picc156.transform.gameObject.SetActive(true);
				
				cnt156 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc156.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt157 != 1) && (Value == 157))
			{
				picc157.transform.gameObject.SetActive(true);
				
				cnt157 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc157.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt158 != 1) && (Value == 158))
			{
				picc158.transform.gameObject.SetActive(true);
				
				cnt158 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc158.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt159 != 1) && (Value == 159))
			{
				picc159.transform.gameObject.SetActive(true);
				
				cnt159 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc159.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// cnt160 is not reset if the dictionary later gets another Key at level 160, so the
			// slot keeps the picture of the first Key it saw for as long as this component exists.
			if((cnt160 != 1) && (Value == 160))
			{
				picc160.transform.gameObject.SetActive(true);
				
				cnt160 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc160.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt161 != 1) && (Value == 161))
			{
				picc161.transform.gameObject.SetActive(true);
				
				cnt161 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc161.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt162 != 1) && (Value == 162))
			{
				picc162.transform.gameObject.SetActive(true);
				
				cnt162 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc162.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt163 != 1) && (Value == 163))
			{
				picc163.transform.gameObject.SetActive(true);
				
				cnt163 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc163.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt164 != 1) && (Value == 164))
			{
				picc164.transform.gameObject.SetActive(true);
				
				cnt164 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc164.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt165 != 1) && (Value == 165))
			{
				picc165.transform.gameObject.SetActive(true);
				
				cnt165 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc165.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt166 != 1) && (Value == 166))
			{
				picc166.transform.gameObject.SetActive(true);
				
				cnt166 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc166.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt167 != 1) && (Value == 167))
			{
				picc167.transform.gameObject.SetActive(true);
				
				cnt167 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc167.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt168 != 1) && (Value == 168))
			{
				picc168.transform.gameObject.SetActive(true);
				
				cnt168 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc168.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt169 != 1) && (Value == 169))
			{
				picc169.transform.gameObject.SetActive(true);
				
				cnt169 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc169.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt170 != 1) && (Value == 170))
			{
				// The activation happens before the outcome of the download is known, so a slot
				// can be visible even when its picture never arrives.
				picc170.transform.gameObject.SetActive(true);
				
				cnt170 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc170.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt171 != 1) && (Value == 171))
			{
				picc171.transform.gameObject.SetActive(true);
				
				cnt171 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc171.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt172 != 1) && (Value == 172))
			{
				picc172.transform.gameObject.SetActive(true);
				
				cnt172 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc172.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt173 != 1) && (Value == 173))
			{
				picc173.transform.gameObject.SetActive(true);
				
				cnt173 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc173.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt174 != 1) && (Value == 174))
			{
				picc174.transform.gameObject.SetActive(true);
				
				cnt174 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc174.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Only the pairing inside a block matters for matching: the field, the flag and the
			// constant must all carry the same number. Reordering whole blocks would change
			// nothing, because each block names its own constant.
			if((cnt175 != 1) && (Value == 175))
			{
				picc175.transform.gameObject.SetActive(true);
				
				cnt175 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc175.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt176 != 1) && (Value == 176))
			{
				picc176.transform.gameObject.SetActive(true);
				
				cnt176 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc176.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt177 != 1) && (Value == 177))
			{
				picc177.transform.gameObject.SetActive(true);
				
				cnt177 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc177.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt178 != 1) && (Value == 178))
			{
				picc178.transform.gameObject.SetActive(true);
				
				cnt178 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc178.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt179 != 1) && (Value == 179))
			{
				picc179.transform.gameObject.SetActive(true);
				
				cnt179 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc179.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt180 != 1) && (Value == 180))
			{
				picc180.transform.gameObject.SetActive(true);
				
				cnt180 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc180.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt181 != 1) && (Value == 181))
			{
				picc181.transform.gameObject.SetActive(true);
				
				cnt181 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc181.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt182 != 1) && (Value == 182))
			{
				picc182.transform.gameObject.SetActive(true);
				
				cnt182 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc182.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt183 != 1) && (Value == 183))
			{
				picc183.transform.gameObject.SetActive(true);
				
				cnt183 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc183.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt184 != 1) && (Value == 184))
			{
				picc184.transform.gameObject.SetActive(true);
				
				cnt184 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc184.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt185 != 1) && (Value == 185))
			{
				picc185.transform.gameObject.SetActive(true);
				
				cnt185 = 1;
				
				
				// Requests are made only for entries that fill a slot, so on a first pass the
				// number of requests equals the number of distinct Values from 1 to 200 in the
				// dictionary.
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc185.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt186 != 1) && (Value == 186))
			{
				picc186.transform.gameObject.SetActive(true);
				
				cnt186 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc186.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt187 != 1) && (Value == 187))
			{
				picc187.transform.gameObject.SetActive(true);
				
				cnt187 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc187.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt188 != 1) && (Value == 188))
			{
				picc188.transform.gameObject.SetActive(true);
				
				cnt188 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc188.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt189 != 1) && (Value == 189))
			{
				picc189.transform.gameObject.SetActive(true);
				
				cnt189 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc189.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// The picc and cnt fields for a level are used only in that level's block, so editing
			// one block affects no other slot.
			if((cnt190 != 1) && (Value == 190))
			{
				picc190.transform.gameObject.SetActive(true);
				
				cnt190 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc190.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt191 != 1) && (Value == 191))
			{
				picc191.transform.gameObject.SetActive(true);
				
				cnt191 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc191.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt192 != 1) && (Value == 192))
			{
				picc192.transform.gameObject.SetActive(true);
				
				cnt192 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc192.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt193 != 1) && (Value == 193))
			{
				picc193.transform.gameObject.SetActive(true);
				
				cnt193 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc193.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt194 != 1) && (Value == 194))
			{
				picc194.transform.gameObject.SetActive(true);
				
				cnt194 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc194.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt195 != 1) && (Value == 195))
			{
				picc195.transform.gameObject.SetActive(true);
				
				cnt195 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				// renderer is the Renderer on picc195, so the slot object needs one for this
				// assignment to reach a material.
				picc195.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt196 != 1) && (Value == 196))
			{
				picc196.transform.gameObject.SetActive(true);
				
				cnt196 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc196.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt197 != 1) && (Value == 197))
			{
				picc197.transform.gameObject.SetActive(true);
				
				cnt197 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc197.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			if((cnt198 != 1) && (Value == 198))
			{
				picc198.transform.gameObject.SetActive(true);
				
				cnt198 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc198.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// Sorted Values [198, 199, 199] fill picc198 and picc199. The third entry fails this
			// test on cnt199 and passes the last block without a match.
			if((cnt199 != 1) && (Value == 199))
			{
				picc199.transform.gameObject.SetActive(true);
				
				cnt199 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc199.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// This last block ends the test chain. After it, control goes straight to advancing
			// count.
			if((cnt200 != 1) && (Value == 200))
			{
				picc200.transform.gameObject.SetActive(true);
				
				cnt200 = 1;
				
				
				WWW url = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				yield return url;
				picc200.renderer.material.mainTexture = textFb2;
				url.LoadImageIntoTexture(textFb2);
				
			}
			
			// count advances only after all 200 tests have run for the element, including any
			// download one of them waited for, so each sorted position is handled once. The loop
			// stops when count reaches the items1 taken at the start, for example after indices 0,
			// 1 and 2 for three entries.
			count++;
		}
	}
	
	//for setting that image at scene and counting no of cubes made
	public static IEnumerator Lev(int levNumber)
	{
		
		// FB pics
		picHolderList=new List<GameObject>();
		
		// Lev is static and an iterator, so calling it only builds the enumerator. Its body runs
		// once a MonoBehaviour hands it to StartCoroutine. By then picHolderList has already been
		// replaced, so cubes from an earlier call stay in the scene under PicScene but are no
		// longer in the list. The ordered query is deferred, just like LevelNo's.
		var items = MyInteractiveConsole.dictionary.OrderBy(pair => pair.Value);
		
		// Reset on each call, so the first matching cube always lands at x = 1.2 * -4.2 = -5.04,
		// whatever earlier calls left in the static.
		cntt = -4.2f;
		
		lev = new List<int>();
		
		listoflist = new List<List<int>>();
		
		// Same count as in LevelNo, kept in a local so LevelNo's loop bound is not changed.
		int items1
			= items.Count();
		
		// Looked up once per call, before the loop. GameObject.Find returns only an active object
		// with exactly this name, and null when there is none. In that case reading its transform
		// throws at the first matching entry, after that entry's cube has been created.
		GameObject picscene = GameObject.Find("PicScene");
		
		// This indexes all sorted entries, not only the matches, and it also becomes the suffix of
		// each cube's name.
		int count1 = 0;
		// Entries with another Value pass through without waiting. Each matching entry creates its
		// cube and then waits for its picture before the next entry is looked at.
		while (count1 < items1) {
			
			// As in LevelNo, fetches by index from the ordered query, so each step orders the
			// dictionary again and sees it as it is after any earlier wait.
			var element = items.ElementAt(count1);
			
			string Key = element.Key;
			int Value = element.Value;

			// Example: sorted Values [1, 2, 2, 3] with levNumber 2 match elements 1 and 2 and
			// build two cubes at x -5.04 and -2.04. A levNumber that no entry has builds nothing
			// and leaves picHolderList empty.
			if((Value == levNumber))
			{
				// ProfilePic.img1 is set to false once per matching entry, before that entry's
				// cube exists. If no entry matches levNumber, it is not written at all.
				ProfilePic.img1 = false;
				// CreatePrimitive makes a new cube at the world origin, 1 unit wide, with a
				// renderer and a box collider. pic1 then refers to it until the next match
				// replaces it.
				pic1 = GameObject.CreatePrimitive(PrimitiveType.Cube);
				
				// Uses cntt before it is advanced. The first three matches get x = 1.2 * -4.2 =
				// -5.04, 1.2 * -1.7 = -2.04 and 1.2 * 0.8 = 0.96, all at y -1 and z -1.
				pic1.transform.position = new Vector3(1.2f * cntt,-1f,-1f);
				
				// A half turn about the z axis turns the cube over in the x-y plane, so the
				// picture on its front and back faces appears rotated by 180 degrees.
				pic1.transform.Rotate(0,0,180);
				// At scale 2.5 each cube is 2.5 units wide. With the 3 unit spacing that comes
				// from cntt, neighbouring cubes leave a gap of 0.5 units.
				pic1.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
				// The suffix is the entry's place in the whole sorted order. In the example above,
				// the two cubes for level 2 are named cube_1 and cube_2, not cube_0 and cube_1.
				pic1.transform.name = "cube_" + count1;
				// Setting parent keeps the world position by default, so the x values computed
				// from cntt remain world coordinates. PicScene's own transform changes only the
				// stored local values.
				pic1.transform.parent = picscene.transform;
				
				// Pics LVL1 COnfigure
				picHolderList.Add(pic1);
				// cntt moves on before the wait, so the next cube's place does not depend on this
				// download. Because it is shared static state, a second Lev call started in the
				// meantime resets it to -4.2, and its cubes start from the left again.
				cntt += 2.5f;
				
				// Starts this entry's request at construction, using the Key read from the current
				// element.
				WWW url1 = new WWW("https://graph.facebook.com/" + Key + "/picture?type=large");
				
				// The same 128x128 DXT1 target without mipmaps as in LevelNo. Its pixels and size
				// come from the downloaded image.
				Texture2D textFb2 = new Texture2D(128,128,TextureFormat.DXT1,false);
				
				// Lev waits here for each matching entry in turn, so the cubes appear one at a
				// time: the next matching entry's cube is created only after this picture has
				// arrived.
				yield return url1;
				// pic1 is read again after the wait. While only one Lev pass runs, nothing else
				// writes it in between, so it is still the cube created for this entry.
				pic1.renderer.material.mainTexture = textFb2;
				// Fills the texture the cube's material now points to, in the same frame as the
				// assignment above.
				url1.LoadImageIntoTexture(textFb2);
			}
			// Advanced for every entry, whether it matched or not, so cube names follow positions
			// in the whole sorted order.
			count1++;
		}
	}
}

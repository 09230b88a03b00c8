/*
 * xUnit tests that build each level through Host, drive it frame by frame at 30 frames a second,
 * then check Host's log, labels and objects. Every test writes the same statics, so parallel
 * running is switched off for the assembly and Load resets input, screen, time, pause and quit
 * before building. Pointer moves the mouse to an object's screen point and steps one frame, Click
 * is a held frame followed by a released one, and Open clicks a menu button on a fresh menu.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Every static the tests touch is reset here because all tests share one process; the three
	/// frames after loading let each script's Start and first updates run.
	/// </summary>
	static void Load (int level, RuntimePlatform platform = RuntimePlatform.Android) {
		Application.platform = platform;
		Screen.width = 1024;
		Screen.height = 768;
		Time.timeScale = 1f;
		com_public.setGameResume();
		Input.mouseHeld = false;
		Input.touchCount = 0;
		Host.quit = false;
		Host.log.Clear();
		Host.buildLevel = Levels.Build;
		Host.Load(level);
		Wait(0.1f);
	}

	static void Open (string button) {
		Load(0);
		Click(GameObject.Find(button));
		Wait(0.1f);
	}

	static void Wait (float seconds) {
		// The frame count is the seconds times 30, rounded: 0.1 gives 3 frames and 2.1 gives 63.
		for (int f = (int)System.Math.Round(seconds * 30f); f > 0; f--) Host.Step(1f / 30f);
	}

	static void Pointer (GameObject g, bool held) {
		// The pointer goes to the object's centre in screen pixels and stays there for later
		// frames.
		Input.mousePosition = Camera.main.WorldToScreenPoint(g.transform.position);
		Input.mouseHeld = held;
		Host.Step(1f / 30f);
	}

	static void Click (GameObject g) {
		Pointer(g, true);
		Pointer(g, false);
	}

	static void Key (KeyCode key) {
		Input.keys.Add(key);
		Host.Step(1f / 30f);
	}

	static void Type (string word) {
		// Only lowercase letters map to key codes; 'c' gives KeyCode.A + 2, which is C.
		foreach (char c in word) Key(KeyCode.A + (c - 'a'));
	}

	static GameObject Child (string parent, string name) {
		// The parent must be active, since Find skips inactive objects; the child is found by name
		// among direct children, whether active or not.
		return GameObject.Find(parent).transform.FindChild(name).gameObject;
	}

	static void SetStatic (System.Type type, string field, bool value) {
		// This resets a private static flag so that one-time start-up code runs again in this
		// test.
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	[Fact]
	public void SplashFadesOutOnlyAtFirstMenu () {
		// With the start-up flag set, the splash stays opaque 0.4 s after loading and is about
		// half faded by 0.75 s. It is gone by 1.15 s and is absent from a second menu load.
		SetStatic(typeof(OnStart), "isStartUp", true);
		Load(0);
		exSprite splash = GameObject.Find("SplashImage").GetComponent<exSprite>();
		Wait(0.3f);
		Assert.Equal(1f, splash.color.a);
		Wait(0.35f);
		Assert.InRange(splash.color.a, 0.3f, 0.7f);
		Wait(0.4f);
		Assert.Null(GameObject.Find("SplashImage"));
		Load(0);
		Assert.Null(GameObject.Find("SplashImage"));
	}

	[Fact]
	public void VersionLabelAtBottomRight () {
		SetStatic(typeof(VersionControl), "isInit", false);
		Load(0);
		// The version label must appear exactly once, at 80 percent of the width and 95 percent of
		// the height.
		Rect at = Host.labels.Single(l => l.Value == "1.0(1301010000)").Key;
		Assert.Equal(Screen.width * 0.8f, at.x);
		Assert.Equal(Screen.height * 0.95f, at.y);
	}

	[Theory]
	[InlineData(SystemLanguage.Spanish, "es", "en")]
	[InlineData(SystemLanguage.English, "en", "es")]
	public void TitleInSystemLanguage (SystemLanguage language, string shown, string hidden) {
		Application.systemLanguage = language;
		Load(0);
		Assert.NotNull(GameObject.Find(shown));
		Assert.Null(GameObject.Find(hidden));
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, "Mode0", "Mode1", Manager.Platform.Mode0)]
	[InlineData(RuntimePlatform.Android, "Mode1", "Mode0", Manager.Platform.Mode1)]
	[InlineData(RuntimePlatform.WindowsEditor, "Mode1", "Mode0", Manager.Platform.Mode1)]
	public void PlatformObjects (RuntimePlatform platform, string shown, string hidden, Manager.Platform mode) {
		Load(0, platform);
		Assert.NotNull(GameObject.Find(shown));
		Assert.Null(GameObject.Find(hidden));
		Assert.Equal(mode, Manager.platform);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, 300f, 800)]
	[InlineData(RuntimePlatform.IPhonePlayer, 384f, 1024)]
	public void AndroidScreen (RuntimePlatform platform, float size, int width) {
		// Android shrinks the camera to 300 and the screen width to 800, while iPhone keeps 384
		// and 1024.
		Load(0, platform);
		Assert.Equal(size, Camera.main.orthographicSize);
		Assert.Equal(width, Screen.width);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, 1)]
	[InlineData(RuntimePlatform.IPhonePlayer, 0)]
	public void AndroidRegistrationCall (RuntimePlatform platform, int calls) {
		Load(0, platform);
		// On Android the menu load logs exactly one Java call; on iPhone it logs none.
		Assert.Equal(calls, Host.log.Count(l => l == "java call com.talrito.registerlib.Pelrolia_ServiceConnect.ConnectionFromService(com.unity3d.player.UnityPlayer.currentActivity)"));
	}

	[Theory]
	[InlineData("CardButton", "level 1 loaded")]
	[InlineData("GameButton", "level 2 loaded")]
	[InlineData("QuitButton", "quit")]
	public void MenuOpensModesOrQuits (string button, string result) {
		Open(button);
		Assert.Contains(result, Host.log);
	}

	[Fact]
	public void ButtonPressesClicksAndCancels () {
		Open("CardButton");
		GameObject next = GameObject.Find("Next"), prev = GameObject.Find("Prev");
		ButtonClick button = next.GetComponent<ButtonClick>();
		// Two held frames over Next show its Pressed sprite.
		Pointer(next, true);
		Pointer(next, true);
		Assert.True(Child("Next", "Pressed").activeInHierarchy);
		// Dragging onto Prev while held turns Next to Leave, and releasing there does not step the
		// cards: cat is still shown.
		Pointer(prev, true);
		Assert.Equal(ButtonClick.ButtonState.Leave, button.GetState());
		Pointer(prev, false);
		Assert.NotNull(GameObject.Find("cat"));
		// Leaving and coming back while held restores Pressed, and releasing over Next steps to
		// dog with the button's sound.
		Pointer(next, true);
		Pointer(prev, true);
		Pointer(next, true);
		Assert.Equal(ButtonClick.ButtonState.Pressed, button.GetState());
		Pointer(next, false);
		Assert.NotNull(GameObject.Find("dog"));
		Assert.Contains("sound Next played", Host.log);
		// A press right after that release leaves Next Normal; after 0.3 s, a press with two
		// touches also stays Normal.
		Pointer(next, true);
		Assert.Equal(ButtonClick.ButtonState.Normal, button.GetState());
		Pointer(next, false);
		Wait(0.3f);
		Input.touchCount = 2;
		Pointer(next, true);
		Assert.Equal(ButtonClick.ButtonState.Normal, button.GetState());
		Input.touchCount = 0;
		Pointer(next, false);
		Pointer(next, true);
		// Escape while held puts Next back to Normal with its Normal sprite showing, and a new
		// press after the release stays Normal too.
		Key(KeyCode.Escape);
		Assert.Equal(ButtonClick.ButtonState.Normal, button.GetState());
		Assert.True(Child("Next", "Normal").activeInHierarchy);
		Pointer(next, false);
		Pointer(next, true);
		Assert.Equal(ButtonClick.ButtonState.Normal, button.GetState());
	}

	[Fact]
	public void CardsStepWrapAndReplay () {
		Open("CardButton");
		Assert.True(GameObject.Find("cat").GetComponent<AudioSource>().isPlaying);
		// LeftArrow from cat wraps to cow, the last of three, and stops cat's sound; RightArrow
		// wraps back to cat and plays it a second time.
		Key(KeyCode.LeftArrow);
		Assert.NotNull(GameObject.Find("cow"));
		Assert.Null(GameObject.Find("cat"));
		Assert.Contains("sound cat stopped", Host.log);
		Key(KeyCode.RightArrow);
		Assert.NotNull(GameObject.Find("cat"));
		// Clicking the card while cat is still playing does not replay it. After 2.1 s its
		// 2-second sound has ended, and a click plays it a third time.
		Click(GameObject.Find("Cards"));
		Assert.Equal(2, Host.log.Count(l => l == "sound cat played"));
		Wait(2.1f);
		Click(GameObject.Find("Cards"));
		Assert.Equal(3, Host.log.Count(l => l == "sound cat played"));
	}

	[Fact]
	public void EscapePausesAndResumesAll () {
		Open("CardButton");
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		GameObject frame = Child("cat", "Frame1");
		bool shown = frame.activeInHierarchy;
		Key(KeyCode.Escape);
		Wait(0.1f);
		// 0.1 s after Escape the music volume is partway down, between 0.2 and 0.8.
		Assert.InRange(music.volume, 0.2f, 0.8f);
		Wait(0.5f);
		// By 0.6 s time is frozen, the animation frame is unchanged, music and card sound are
		// paused and PAUSE is shown.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(shown, frame.activeInHierarchy);
		Assert.Contains("sound Music paused", Host.log);
		Assert.Contains("sound cat paused", Host.log);
		Assert.Contains(Host.labels, l => l.Value == "PAUSE");
		// Time.time does not advance while timeScale is 0. Even so, 0.5 s of frames after the
		// second Escape, time runs at 1 again, music and card sound play at full volume and no
		// label is left.
		Key(KeyCode.Escape);
		Wait(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.Equal(1f, music.volume);
		Assert.True(GameObject.Find("cat").GetComponent<AudioSource>().isPlaying);
		Assert.Empty(Host.labels);
	}

	[Fact]
	public void GirlMeetsAnimalThatPlaysAfterItsCard () {
		Open("GameButton");
		Transform girl = GameObject.Find("Girl").transform, cam = Camera.main.transform;
		Wait(0.5f);
		// The camera starts 300 to the right of the girl (0 against -300) and moves with her, so
		// the gap stays 300.
		Assert.Equal(girl.position.x + 300f, cam.position.x, 2);
		Assert.True(girl.position.x > -300f);
		Wait(1.2f);
		float x = girl.position.x;
		Assert.NotNull(GameObject.Find("Card_cat"));
		Assert.Null(GameObject.Find("Bar"));
		Assert.False(girl.GetComponent<exSpriteAnimation>().isPlaying);
		// The girl has stopped at the cat: 0.6 s later her x is unchanged and the bar is back.
		Wait(0.6f);
		Assert.NotNull(GameObject.Find("Bar"));
		Assert.Equal(x, girl.position.x);
		Wait(2f);
		// Spelling cat does not play the animal's sound at once; it plays within the next 3.6 s,
		// and 1.5 s after that the girl walks again.
		Type("cat");
		Assert.DoesNotContain("sound Animal_cat played", Host.log);
		Wait(3.6f);
		Assert.Contains("sound Animal_cat played", Host.log);
		Wait(1.5f);
		Assert.True(girl.GetComponent<exSpriteAnimation>().isPlaying);
		// Putting the girl back where she stopped shows that a met animal counts once and raises
		// no second card.
		girl.position = new Vector3(x, -150f, 0f);
		Wait(0.6f);
		Assert.Equal(1, Manager.animCount);
		Assert.Null(GameObject.Find("Card_cat"));
		GameObject frame = Child("Animal_cat", "Frame2");
		// Within 20 frames the cat's second frame shows, so the met animal animates; once the
		// camera is far to its right, that frame stays hidden at both checks.
		Assert.Contains(true, Enumerable.Range(0, 20).Select(i => { Host.Step(1f / 30f); return frame.activeInHierarchy; }));
		cam.position = new Vector3(713f, 0f, -10f);
		Wait(0.6f);
		Assert.False(frame.activeInHierarchy);
		Wait(0.6f);
		Assert.False(frame.activeInHierarchy);
	}

	[Fact]
	public void WordSpelledByKeysClosesTheCard () {
		Open("GameButton");
		Wait(1.9f);
		GameObject card = GameObject.Find("Card_cat");
		// 1.9 s in, the cat's card is still growing, with its scale between 0.1 and 0.9.
		Assert.InRange(card.transform.localScale.x, 0.1f, 0.9f);
		Wait(0.6f);
		// By 2.5 s the card has played its word and Name1 shows cat.
		Assert.Contains("sound Card_cat played", Host.log);
		Assert.Equal("cat", Child("Card_cat", "Name1").GetComponent<exSpriteFont>().text);
		Wait(1.6f);
		Host.log.Clear();
		Type("cx");
		Key(KeyCode.Space);
		Type("at");
		Key(KeyCode.Space);
		// Typing c, x, Space, a, t, Space must log exactly Right, Wrong, Right, Right, in that
		// order, and nothing else.
		Assert.Equal(new[] {"sound Right played", "sound Wrong played", "sound Right played", "sound Right played"}, Host.log);
		Wait(0.6f);
		Assert.Equal("", Child("Card_cat", "Name1").GetComponent<exSpriteFont>().text);
		Assert.NotNull(GameObject.Find("Card_cat"));
		// Name1 is empty 0.6 s after the word is done while the card stays; 3 s later the card and
		// panel are gone and the game runs again.
		Wait(3f);
		Assert.Null(GameObject.Find("Card_cat"));
		Assert.Null(GameObject.Find("CardPanel_GameMode"));
		Assert.Equal(Manager.RunningState.Running, Manager.state);
	}

	[Fact]
	public void LetterFliesToSlotWaitsAndAnswersATap () {
		Open("GameButton");
		Wait(2.4f);
		LetterAct[] letters = Enumerable.Range(1, 3).Select(i => Child("Card_cat", "Letter" + i).GetComponent<LetterAct>()).ToArray();
		Type("c");
		// Typed 2.4 s in, c leaves the first letter in the word, in state 1.
		Assert.Equal(1, letters[0].GetState());
		Wait(0.7f);
		// Escape 0.7 s later pauses while the letters fly: across 0.6 s of paused frames the first
		// letter does not move.
		Key(KeyCode.Escape);
		Vector3 flying = letters[0].transform.localPosition;
		Wait(0.6f);
		Assert.Equal(flying.x, letters[0].transform.localPosition.x);
		Key(KeyCode.Escape);
		Wait(1.2f);
		// Three letters share 700 / 3 ≈ 233, capped at 80 apart, so slots x = (slot - 1) * 80 give
		// -80, 0 and 80 in shuffled order, all at y -256.
		Assert.Equal(new[] {-80f, 0f, 80f}, letters.Select(l => l.transform.localPosition.x).OrderBy(v => v));
		Assert.All(letters, l => Assert.Equal(-256f, l.transform.localPosition.y));
		// Tapping t, which is not next, leaves it waiting in state 0. Tapping c turns it back
		// (state 3) to its place at x -60, and Name1 then reads at.
		Click(letters[2].gameObject);
		Assert.Equal(0, letters[2].GetState());
		Click(letters[0].gameObject);
		Assert.Equal(3, letters[0].GetState());
		Wait(0.6f);
		Assert.Equal(-60f, letters[0].transform.localPosition.x);
		Assert.Equal("at", Child("Card_cat", "Name1").GetComponent<exSpriteFont>().text);
	}

	[Theory]
	[InlineData(23, "Stars: 2  Total: 4900")]
	[InlineData(22, "Stars: 1  Total: 4600")]
	public void LevelEndsWithStarsAndTotal (int animals, string score) {
		Open("GameButton");
		Manager.animCount = animals;
		Transform girl = GameObject.Find("Girl").transform;
		// The camera sits 10 short of camPosMax 7400, with the girl 300 behind. At 5 units a
		// frame, the second of six frames reaches 7400 and passes the level.
		Camera.main.transform.position = new Vector3(7390f, 0f, -10f);
		girl.position = new Vector3(7090f, -150f, 0f);
		Wait(0.2f);
		float x = girl.position.x;
		// After the pass, Escape moves nothing, only the score label is shown and the music has
		// stopped. One animal fewer lowers the stars from 2 to 1 and the total by 300.
		Key(KeyCode.Escape);
		Wait(0.5f);
		Assert.Equal(x, girl.position.x);
		Assert.Equal(new[] {score}, Host.labels.Select(l => l.Value));
		Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
	}

	class Recorder : LORVEVIK_ButtonBase {
		public string calls = "";

		public override void onHover () {
			calls += "hover ";
		}

		public override void onClickup () {
			calls += "up ";
		}
	}

	[Fact]
	public void TouchUpdaterTellsTheButtonUnderThePointer () {
		Open("CardButton");
		// These are two 40 by 40 boxes 100 apart, with the recorder on the left one and a
		// LORVEVIK_Button on the right one.
		GameObject target = new GameObject("Touch"), other = new GameObject("Other");
		target.transform.position = new Vector3(0f, -120f, 0f);
		other.transform.position = new Vector3(100f, -120f, 0f);
		target.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 1f);
		other.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 1f);
		Recorder recorder = target.AddComponent<Recorder>();
		other.AddComponent<LORVEVIK_Button>();
		Wait(0.1f);
		// Clicking the other box must log no error, and the recorder sees only its own press, hold
		// and release, as hover, hover, up.
		Click(other);
		Pointer(target, true);
		Pointer(target, true);
		Pointer(target, false);
		Assert.Equal("hover hover up ", recorder.calls);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("error"));
	}

	[Fact]
	public void FontGetsOnAppended () {
		Load(0);
		// The Test component appends to the existing text, so Test becomes Test o n.
		Assert.Equal("Test o n", GameObject.Find("Test").GetComponent<exSpriteFont>().text);
	}
}

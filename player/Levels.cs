/*
 * Build always adds a camera tagged MainCamera with an orthographic size of 384. It then builds
 * the menu for level 0, the three-card viewer for level 1 and the walking game for any other
 * level; the last two also get a Manager and a 60-second Music source. The walking level pairs
 * each word in animals with an animal object and with a hidden spelling card on a panel that moves
 * with the camera. The private helpers make named objects at positions local to an optional
 * parent.
 */
using UnityEngine;

/// <summary>
/// The three levels as their scenes would hold them: blank sprites with a collider's size, silent clips with a length.
/// </summary>
public static class Levels {
	/// <summary>
	/// Order matters: level 1 shows the first three words, and in the walking level the word at
	/// index i gets the animal at x = 300i and a card with one letter per character.
	/// </summary>
	public static string[] animals = {"cat", "dog", "cow", "pig", "hen", "fox", "owl", "bee", "ant", "bat", "rat", "yak",
		"ape", "emu", "eel", "ram", "elk", "gnu", "bear", "duck", "frog", "goat", "lion", "wolf"};

	public static void Build (int level) {
		GameObject cam = Obj("Main Camera", null, 0f, 0f, -10f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 384f;
		cam.AddComponent<Resolution>();
		if (level == 0) {
			Menu();
			return;
		}
		Manager manager = Obj("Manager", null, 0f, 0f, 0f).AddComponent<Manager>();
		Sound(Obj("Music", null, 0f, 0f, 0f), 60f);
		if (level == 1) {
			Cards();
		} else {
			Walk(cam.transform, manager);
		}
	}

	static void Menu () {
		GameObject splash = Obj("Splash", null, 0f, 0f, -1f);
		Sprite("SplashImage", splash.transform, 0f, 0f, 0f);
		splash.AddComponent<OnStart>();
		GameObject title = Obj("Title", null, 0f, 180f, 0f);
		Sprite("en", title.transform, 0f, 0f, 0f);
		Sprite("es", title.transform, 0f, 0f, 0f);
		title.AddComponent<AppLanguage>();
		string[] names = {"CardButton", "GameButton", "QuitButton"};
		for (int i = 0; i < 3; i++) {
			// The buttons sit at x -250, 0 and 250 and get msgData 0, 1 and 2 in the order of
			// names.
			Button(names[i], -250f + 250f * i, -60f, i).AddComponent<BeginningButton>();
		}
		Sprite("Mode0", null, -250f, -220f, 0f).AddComponent<EnableMode0>();
		Sprite("Mode1", null, 250f, -220f, 0f).AddComponent<EnableMode1>();
		Obj("Register", null, 0f, 0f, 0f).AddComponent<RegisterCheck>();
		GameObject test = Obj("Test", null, 0f, 80f, 0f);
		test.AddComponent<exSpriteFont>().text = "Test";
		test.AddComponent<Test>();
	}

	static void Cards () {
		GameObject cards = Sprite("Cards", null, 0f, 60f, 400f);
		CardControl control = cards.AddComponent<CardControl>();
		// Only cat, dog and cow become cards here, each with a 2-second sound and a two-frame
		// animation that is not set to run forever.
		control.card = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			control.card[i] = Obj(animals[i], cards.transform, 0f, 0f, 0f);
			Sound(control.card[i], 2f);
			Animate(control.card[i], false);
		}
		// Prev and Next share one controller; their msgData is 0 and 1.
		Button("Prev", -300f, -220f, 0).AddComponent<CardPanelButton>().cardCtrl = control;
		Button("Next", 300f, -220f, 1).AddComponent<CardPanelButton>().cardCtrl = control;
	}

	static void Walk (Transform cam, Manager manager) {
		// The girl starts at x -300 with a 100 by 75 collider and the Girl tag.
		GameObject girl = Sprite("Girl", null, -300f, -150f, 100f);
		girl.tag = "Girl";
		girl.AddComponent<exSpriteAnimation>();
		girl.AddComponent<GirlControl>();
		// Because they are parented to the camera, the bar and the card panel follow it as
		// GirlControl moves the camera.
		GameObject bar = Sprite("Bar", cam, 0f, 250f, 0f);
		bar.AddComponent<ZoomInOut1>();
		GameObject panel = Obj("CardPanel_GameMode", cam, 0f, 0f, 5f);
		// One Right source and one Wrong source, each 0.5 s long, serve every card.
		AudioSource right = Sound(Obj("Right", panel.transform, 0f, 0f, 0f), 0.5f);
		AudioSource wrong = Sound(Obj("Wrong", panel.transform, 0f, 0f, 0f), 0.5f);
		for (int i = 0; i < animals.Length; i++) {
			string word = animals[i];
			GameObject card = Sprite("Card_" + word, panel.transform, 0f, 40f, 400f);
			SpellControl_Mode1 spell = card.AddComponent<SpellControl_Mode1>();
			spell.cardName = word;
			spell.right = right;
			spell.wrong = wrong;
			spell.word = Sound(card, 1f);
			card.AddComponent<ZoomInOut>();
			Animate(card, false);
			Obj("Name1", card.transform, 0f, 130f, 0f).AddComponent<exSpriteFont>();
			for (int j = 0; j < word.Length; j++) {
				// Letters are spaced 60 apart around x 0: for cat, j = 0, 1, 2 gives -60, 0 and
				// 60; for bear it gives -90, -30, 30 and 90. Each letter gets a 60 by 45 collider.
				GameObject letter = Sprite("Letter" + (j + 1), card.transform, (j - (word.Length - 1) / 2f) * 60f, 50f, 60f);
				letter.AddComponent<exSpriteFont>().text = word.Substring(j, 1);
				letter.AddComponent<LetterAct>();
			}
			// Each card, and after the loop the whole panel, starts hidden.
			card.SetActive(false);
			// The animal for word i stands at x = 300i, from cat at 0 to wolf at 6900. These
			// builders give it no collider, since the frame sprites from Animate have size 0.
			GameObject animal = Obj("Animal_" + word, null, 300f * i, -150f, 0f);
			Animate(animal, true);
			AnimalAct act = animal.AddComponent<AnimalAct>();
			act.card = card;
			act.cardPanel = panel;
			act.bar = bar;
			act.sound = Sound(animal, 1.5f);
		}
		panel.SetActive(false);
		// 24 animals give 300 * 24 + 200 = 7400, which is 500 past the last animal; GirlControl
		// compares this with the camera's x.
		manager.camPosMax = 300 * animals.Length + 200;
	}

	static GameObject Obj (string name, Transform parent, float x, float y, float z) {
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are relative to it; with a null
		// parent they are world coordinates.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// A blank sprite; a size above zero gives it a square-ish collider of that width.
	/// </summary>
	static GameObject Sprite (string name, Transform parent, float x, float y, float size) {
		GameObject g = Obj(name, parent, x, y, 0f);
		g.AddComponent<exSprite>();
		if (size > 0f) {
			// A size of 400 gives a 400 by 300 by 1 box; a size of zero or less adds no collider,
			// as for every frame sprite here.
			g.AddComponent<BoxCollider>().size = new Vector3(size, size * 0.75f, 1f);
		}
		return g;
	}

	static AudioSource Sound (GameObject g, float length) {
		AudioSource a = g.AddComponent<AudioSource>();
		// length is how many seconds a played source counts as playing before it stops on its own.
		a.length = length;
		return a;
	}

	static GameObject Button (string name, float x, float y, int msgData) {
		GameObject g = Obj(name, null, x, y, 0f);
		// The clickable area is the two 160 by 120 child sprites; the button object itself has no
		// collider.
		Sprite("Normal", g.transform, 0f, 0f, 160f);
		Sprite("Pressed", g.transform, 0f, 0f, 160f);
		ButtonClick button = g.AddComponent<ButtonClick>();
		button.msgData = msgData;
		button.soundBtn = Sound(g, 0.3f);
		return g;
	}

	static void Animate (GameObject g, bool isForever) {
		// The two frames are plain sprites without colliders; isForever is true only for the
		// walking level's animals.
		SpriteAnimate anim = g.AddComponent<SpriteAnimate>();
		anim.sprite1 = Sprite("Frame1", g.transform, 0f, 0f, 0f);
		anim.sprite2 = Sprite("Frame2", g.transform, 0f, 0f, 0f);
		anim.isForever = isForever;
	}
}

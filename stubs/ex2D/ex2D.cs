// Stand-in for the ex2D sprite plug-in: the sprite colour, font text and animation state that the
// scripts set and the player shows; nothing is drawn.
using UnityEngine;

public class exSprite : Component {
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class exSpriteFont : Component {
	public string text = "";
}

public class exSpriteAnimation : Component {
	public bool isPlaying = true;

	public void Pause () {
		isPlaying = false;
	}

	public void Resume () {
		isPlaying = true;
	}
}

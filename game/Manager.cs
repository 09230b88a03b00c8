/*
 * Holds game-wide static mode, running state, platform and animal count, which other scripts read
 * and set. Start resets the count and state and initializes the input and pause helpers. Each
 * frame, Escape toggles the pause view. While paused or after the game passes, the music fades out
 * over 0.2 s and then pauses; otherwise it resumes and fades back in.
 */
using UnityEngine;

public class Manager : MonoBehaviour {
	public GameObject gam;
	public enum Mode {CardMode, GameMode};
	public enum RunningState {Running, ShowCard, GamePass};
	public enum Platform {Mode0, Mode1};
	/// <summary>
	/// Stays GameMode until BeginningButton sets it.
	/// </summary>
	public static Mode mode = Mode.GameMode;
	public static RunningState state;
	public static Platform platform;
	
	/// <summary>
	/// AnimalAct adds one each time a card is shown; PassGame scores from it.
	/// </summary>
	public static int animCount;
	private AudioSource music;
	
	public int camPosMax;
	private bool isPausing = false;
	private float timeTick;
	
	private bool isGameOver = false;
	// Use this for initialization
	void Start () {
		animCount = 0;
		state = RunningState.Running;
		Application.targetFrameRate = -1;
		Input.multiTouchEnabled = false;
		LORVEVIK_Input.InitLORVEVIK_Input ();
		LORVEVIK_TouchUpdate.InitStance ();
		com_public.InitStancePause ();
		music = GameObject.Find("Music").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && !isGameOver) {
			if (!com_public.IsPause ()) {
				com_public.InitPauseView ();
			} else {
				com_public.setTimeOne ();
				com_public.setGameResume ();
				com_public.InitStancePause ();
			}	
			return;
		}
		
		if (isPausing) {
			if (Time.realtimeSinceStartup - timeTick < 0.2f) {
				// Linear fade: 0.1 s elapsed gives volume 0.5, reaching 0 at 0.2 s.
				music.volume = 1f - 5f * (Time.realtimeSinceStartup - timeTick);
			} else {
				isPausing = false;
				timeTick = 0f;
				music.Pause();
			}
		}
		
		if (com_public.IsPause () || state == RunningState.GamePass) {
			if (!isPausing) {
				isPausing = true;
				timeTick = Time.realtimeSinceStartup;
			}
		} else {
			if (!music.isPlaying) {
				music.Play();
			}
			if (music.volume < 1f) {
				// Rises 5 per second, so full volume returns about 0.2 s after silence.
				music.volume += Time.deltaTime * 5f;
				music.volume = Mathf.Clamp(music.volume, 0f, 1f);
			}
		}
	}
	
	void PassGame () {
		GameObject girl = GameObject.FindWithTag("Girl");
		state = RunningState.GamePass;
		girl.GetComponent<exSpriteAnimation>().Pause();
		int starScore = 1;
		// For example, 22 animals give 4400 + 200 = 4600; counts below 20 make the second term
		// negative.
		int total = animCount * 200 + (animCount - 20) * 100;
		if (animCount >= 23) {
			starScore = 2;
		}
		com_public.InitStanceScore (starScore, starScore, total);
		// Once set, Escape no longer toggles pause.
		isGameOver = true;
	}
}

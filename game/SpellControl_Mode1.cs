/*
 * Runs one spelling card: on enable it waits for the ZoomInOut animation, then binds the Letter
 * children, plays the word and sends each letter flying to a shuffled slot after a staggered
 * delay. Typed A–Z keys are checked case-insensitively against the next letter in order, and a
 * match turns that letter back and advances answerIdx. When OnFlyOver is called with the last
 * index, SpellOver replays the word, sets Manager back to Running, hides this card and the
 * CardPanel_GameMode object, and messages the object tagged Girl.
 */
using UnityEngine;
using System.Collections;

public class SpellControl_Mode1 : MonoBehaviour {
	public string cardName;
	public AudioSource right;
	public AudioSource wrong;
	public AudioSource word;
	private LetterAct[] letters;
	private Vector3[] lettersPos;

	private Transform[] lettersTrans;
	private exSpriteFont nameFont1;
	private int answerIdx;
	/// <summary>
	/// 1 while waiting for the zoom animation, 0 once the letters are set up and input is handled.
	/// </summary>
	private int state;
	private ZoomInOut zoomAnim;

	/// <summary>
	/// True only when the pause stopped the word clip, so only then is the clip resumed.
	/// </summary>
	bool isPause;

	void OnEnable()
	{
		state = 1;

		if( zoomAnim == null) {
			zoomAnim = GetComponent<ZoomInOut>();
		}
	}

	//初始化单词
	void InitLetter()
	{
		if( nameFont1 == null) {
			nameFont1=transform.FindChild("Name1").GetComponent<exSpriteFont>();
		}
		nameFont1.text = cardName;

		if(lettersTrans == null) {
			lettersTrans = new Transform[cardName.Length];
		}

		//查找字母
		for(int i = 0;i < cardName.Length;i++) {
			// Children must be named Letter1 to LetterN for a name of N characters.
			lettersTrans[i] = transform.FindChild("Letter"+(i+1));
		}

		//字母
		if(letters == null) {
			letters = new LetterAct[cardName.Length];
		}
		//获取获取脚本
		for(int i = 0;i < cardName.Length;i++) {
			letters[i] = lettersTrans[i].GetComponent<LetterAct>();
			letters[i].SetLetterIdx(i);
		}

		if(lettersPos == null) {
			lettersPos = new Vector3[cardName.Length];
		}
		//获取组成字母位置
		for(int i = 0;i < cardName.Length;i++) {
			lettersPos[i] = lettersTrans[i].position;
		}

		GetComponent<SpriteAnimate>().Play();
		word.Play();

		SetLetterFly();
	}

	// Update is called once per frame
	void Update () {
		if( com_public.IsPause() ) {
			//音效暂停
			if(word.isPlaying) {
				isPause = true;
				word.Pause();
			}
			return;
		} else {
			//音效开启
			if(isPause) {
				isPause = false;
				word.Play();
			}
		}

		if(state == 1) {
			if(zoomAnim.IsPlaying() == false) {
				state = 0;
				InitLetter();
			}
			return;
		}

		//按下鼠标
		if(Input.GetMouseButtonDown(0)){
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			//鼠标点击的物体是否是该实例
			if(GetComponent<Collider>().Raycast(ray,out hit,1000.0f)){
				if(word != null && word.isPlaying == false) {
					//播放帧动画
					GetComponent<SpriteAnimate>().Play();
					word.Play();
				}
			}
		}

		if(LORVEVIK_Input.AnyKeyDown() == true && answerIdx < cardName.Length) {
			int stChar = cardName[answerIdx];
			int pressedChar = 0;

			for( int i = (int)KeyCode.A; i <= (int)KeyCode.Z; ++i) {
				if( LORVEVIK_Input.GetKeyDown((KeyCode)i) == true) {
					// Converts the key to a lowercase code, e.g. KeyCode.C gives 'c'; with several
					// keys down, the latest in A–Z order wins.
					pressedChar = i - (int)KeyCode.A + 'a';
				}
			}

			if(pressedChar == 0) {
				return;
			}

			//检查字母是否等于按键
			if( stChar == pressedChar || stChar == pressedChar -32 ) {
				//字母是否已经旋转
				if(letters[answerIdx].GetState() != 0) {
					return;
				}

				//进入播放字母队列
				letters[answerIdx].SetLetterTurnBack();
				answerIdx ++;

				//播放声音
				right.Play();
			} else {
				wrong.Play();
			}
		}
	}

	public bool TestAnswer(string str)
	{
		char stChar = cardName[answerIdx];

		// Compares only the first character, case-sensitively; an empty str throws.
		if(stChar == str[0]) {
			return true;
		}


		return false;
	}

	public void OnRightAnswer(int idx)
	{
		// An out-of-order letter takes over the expected slot's name and index before moving to
		// that slot's original position.
		if(idx != answerIdx) {
			lettersTrans[idx].name = "Letter"+(answerIdx+1);
		}

		//旋转字母
		letters[idx].SetLetterTurnBack(letters[answerIdx].GetOrgPos());

		letters[idx].SetLetterIdx(answerIdx);
		answerIdx ++;
	}

	//某个字母飞行完毕
	public void OnFlyOver(int idx)
	{
		if(idx == cardName.Length-1) {
			nameFont1.text = string.Empty;

			answerIdx = 0;

			StartCoroutine(SpellOver());

			//播放帧动画
			GetComponent<SpriteAnimate>().Play();
		}else {
			// Shows the letters still to come, e.g. "cat" with idx 0 shows "at".
			nameFont1.text = cardName.Substring(idx+1);
		}
	}

	IEnumerator SpellOver()
	{
		yield return new WaitForSeconds(1.0f);

		//播放声音
		word.Play();

		yield return new WaitForSeconds(2.0f);


	
		state = 0;
		Manager.state = Manager.RunningState.Running;
		gameObject.SetActive(false);

		GameObject.Find("CardPanel_GameMode").SetActive(false);

		GameObject.FindWithTag("Girl").SendMessage("OnSpellOver");
	}

	void SetLetterFly()
	{
		int letterCount = letters.Length;

		int[] num = new int[letterCount];
		int i = 0;

		for(i = 0;i < letterCount; ++i) {
			num[i] = i;
		}

		// Swaps random pairs letterCount times; this is not a uniform shuffle and may leave letters in
		// place.
		for(i=0;i < letterCount; ++i) {
			int rand1 = Random.Range(0, letterCount);
			int rand2 = Random.Range(0, letterCount);
			int tempValue = num[rand1];
			num[rand1] = num[rand2];
			num[rand2] = tempValue;
		}

		for(i = 0;i < letterCount; ++i)
		{
			// Letter i starts after (i+1)*0.5 s, so 0.5, 1.0, 1.5 s and so on, and heads for
			// shuffled slot num[i].
			StartCoroutine(SetLetterMove(i, num[i], (i+1) * 0.5f));
		}
	}

	IEnumerator SetLetterMove(int idx,float x,float sec)
	{
		if(sec > 0) {
			yield return new WaitForSeconds(sec);
		}
		letters[idx].SetLetterMove(new Vector3(x ,-256 ,letters.Length));
	}
}

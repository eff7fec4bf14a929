/*
 * Runs one play session of a tile-tapping music game. On enable it takes the selected track from
 * the object tagged MusicDatabase, keeps a loading panel up for two seconds, and then turns editor
 * mouse clicks or device touches into raycasts against tile colliders. Short tiles are judged on
 * press through TileScript's tap calls. Big tiles are tracked across frames while the button stays
 * down, and each new child segment the pointer enters scores a point and raises OnIncrement. Score
 * changes go through UpdateUI, which also saves best scores. Game over stops input handling and
 * shows the result panel after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public delegate void increaseNumber();
	/// <summary>
	/// Raised only by increaseNow, once for each further big-tile segment scored during a hold.
	/// </summary>
	public static event increaseNumber OnIncrement; 
	
	#region SINGLETON PATTERN
	/// <summary>
	/// Assigned in OnEnable, so it refers to whichever GameManager was enabled most recently.
	/// </summary>
	public static GameManager instance = null;
	#endregion

	public GameObject GameplayPanel, GameOverPanel;
	public int CurrentScore = 0;
	/// <summary>
	/// isGameplay gates judging of right and wrong taps; isGameOver makes Update return early, just
	/// after the Escape check.
	/// </summary>
	public bool isGameplay, isGameOver;
	/// <summary>
	/// Counts scores since the last camera speed-up in AddScore.
	/// </summary>
	private int currentCounter;
	public Text currentScoreText, CurrentSongName, GameOverCurrentScoreValueText, GameOverHighscoreValueText;
	public bool isStartedByFirstTap;
	private bool isFirstTap;
	public GameObject bigTileTapObject;
	public Sprite collectibleTileSprite, normalSprite;
	public SoundManager soundManager;
	/// <summary>
	/// Cleared by any wrong tap so that later press input is ignored; it is set true again on a
	/// left-button release or on Escape.
	/// </summary>
	private bool canTouch;
	public GameObject collectibleParticle; 

	MusicDataBase musicDataBase;

	public GameObject shopPanel, loadingPanel;
	/// <summary>
	/// True from OnEnable until DisableLoading runs two seconds later; every input path in Update
	/// checks it.
	/// </summary>
	public bool isLoading;

	#region IN-GAME SHOP FOR BUYING LIFE OR MUSIC NOTES ...
	/// <summary>
	/// Lives
	/// 0 --  2 for a video
	/// 1 --  5 for 250 Notes
	/// 2 -- 10 for 500 Notes
	/// 3 -- 20 for 1000 Notes
	/// </summary>
	public int[] lifeBuyValues = new int[]{ 2, 5, 10, 20 },
	lifeBuyPrices = new int[]{0, 250, 500, 1000},
	musicNotesBuyValues = new int[]{ 15, 100, 500, 1000 };

	/// <summary>
	/// Item 0 hands IntegrationManager a "life" reward of 2 and shows a video ad, so the lives are
	/// granted outside this method. Items 1 to 3 index the parallel arrays: item 2 costs 500 notes
	/// for 10 lives, and with 499 notes nothing is bought but the UI is still refreshed. An itemNum
	/// outside 0 to 3 throws an IndexOutOfRangeException.
	/// </summary>
	public void BuyLife(int itemNum){
		if (itemNum == 0) {
			IntegrationManager.instance.rewardType = "life";
			IntegrationManager.instance.currentReward = lifeBuyValues[0];
			IntegrationManager.instance.ShowVideoAd();
		} else {
			if (lifeBuyPrices [itemNum] <= Preference.MusicNotes) {
				Preference.LifeCounter += lifeBuyValues [itemNum];
				Preference.MusicNotes -= lifeBuyPrices [itemNum];
			}
			PlayerData.instance.UpdateUI ();
		}
	}

	/// <summary>
	/// Item 0 asks for a video reward of 15 notes; items 1 to 4 pass a product id string to
	/// PurchaseThisThing; any other value does nothing.
	/// </summary>
	public void BuyMusicNotes(int itemNum){
		if (itemNum == 0) {
			IntegrationManager.instance.rewardType = "musicNotes";
			IntegrationManager.instance.currentReward = musicNotesBuyValues[0];
			IntegrationManager.instance.ShowVideoAd();
		} else if (itemNum == 1) {
			IntegrationManager.instance.PurchaseThisThing ("Music_Notes_1");
		} else if (itemNum == 2) {
			IntegrationManager.instance.PurchaseThisThing ("Music_Notes_2");
		} else if (itemNum == 3) {
			IntegrationManager.instance.PurchaseThisThing ("Music_Notes_3");
		} else if (itemNum == 4) {
			IntegrationManager.instance.PurchaseThisThing ("Music_Notes_4");
		}
	}
	#endregion

	/// <summary>
	/// With the reset in AddScore, the counter runs from 0 to 12, so the speed-up fires on every
	/// 13th score: the 13th, then the 26th.
	/// </summary>
	private int increaseSpeedEveryScore = 12;

	/// <summary>
	/// True from a correct start on a big tile until the left button is released.
	/// </summary>
	private bool isBigTileHold;

	/// <summary>
	/// Collider of the big-tile segment scored most recently; a hit on a collider with a different
	/// name counts as entering a new segment.
	/// </summary>
	private BoxCollider2D lastHeldTileCollider;

	private float currentTimer;

	/// <summary>
	/// Highest world Y reached in the current hold, so the tap marker only moves upward; -10 is the
	/// reset value used after release.
	/// </summary>
	private float lastTapYPos = -10;

	/// <summary>
	/// The database's selected index picks both the sound track and the song name, and that name is
	/// the PlayerPrefs key for this song's best score. An object tagged MusicDatabase must exist
	/// for the lines after the lookup to run.
	/// </summary>
	void OnEnable(){
		instance = this;
		isLoading = true;
		isFirstTap = true;
		isGameplay = false;
		if(GameObject.FindGameObjectWithTag("MusicDatabase")){
			musicDataBase = GameObject.FindGameObjectWithTag("MusicDatabase").GetComponent<MusicDataBase>();
		}
		soundManager.ChooseTrack (musicDataBase.currentMusicNumSelected);
		currentSongName = musicDataBase.musicDataList [musicDataBase.currentMusicNumSelected].songName;
		canTouch = true;
		UpdateUI (); 
		Invoke ("DisableLoading", 2f);
		IntegrationManager.instance.RequestInterstitial ();
	}

	private string currentSongName;

	/// <summary>
	/// The panel passed in must have an Animation component holding an "animationStart" clip.
	/// </summary>
	public void OpenShopPanel(GameObject tmpPanel){
		SoundManager.instance.PlayThisSound (SoundManager.instance.btnClick);
		shopPanel.SetActive (true);
		tmpPanel.SetActive (true);
		tmpPanel.GetComponent<Animation> ().Play ("animationStart");		
	}

	public void CloseShopPanel(GameObject tmpPanel){
		SoundManager.instance.PlayThisSound (SoundManager.instance.btnClick);
		tmpPanel.GetComponent<Animation> ().Play ("animationEnd");
		StartCoroutine (CloseIt (tmpPanel));
	}

	/// <summary>
	/// The 0.35 second wait lets the "animationEnd" clip play before both panels are deactivated;
	/// deactivating them at once would cut the animation off.
	/// </summary>
	IEnumerator CloseIt(GameObject tmpPanel){
		yield return new WaitForSeconds (0.35f);
		shopPanel.SetActive (false);
		tmpPanel.SetActive (false);		
	}

	void DisableLoading(){
		loadingPanel.SetActive (false);
		isLoading = false;
	}

	public BoxCollider2D collectibleCollider, defaultCollider;

	#region COLLECTIBLE TILE
	/// <summary>
	/// Credits the collectible straight away through PlayerData, but the on-screen counter changes
	/// only when the particle reaches the counter, because UpdateUI runs at the end of the
	/// coroutine.
	/// </summary>
	public void CollectTheCollectible(GameObject tmpObject){
		GameObject tmpParticle = Instantiate (collectibleParticle, tmpObject.transform.position, Quaternion.identity);
		StartCoroutine (MoveToCollectibleCounter (tmpParticle));
		PlayerData.instance.AddMusicCollectible ();
	}

	public GameObject collectibleTargetObject;

	/// <summary>
	/// Moves the particle 20 units per second toward the target and eases its alpha toward 0 by a
	/// factor of 2*deltaTime each frame. MoveTowards clamps to the target, so the loop's
	/// exact-equality check is eventually met. The alpha is then forced to 0 before the particle is
	/// destroyed.
	/// </summary>
	IEnumerator MoveToCollectibleCounter(GameObject particleObject){
		while (particleObject.transform.position != collectibleTargetObject.transform.position) {
			particleObject.transform.position = Vector2.MoveTowards (particleObject.transform.position, collectibleTargetObject.transform.position, 20 * Time.deltaTime);
			particleObject.GetComponent<SpriteRenderer> ().color = Color.Lerp (particleObject.GetComponent<SpriteRenderer> ().color, new Color (
				particleObject.GetComponent<SpriteRenderer> ().color.r,
				particleObject.GetComponent<SpriteRenderer> ().color.g,
				particleObject.GetComponent<SpriteRenderer> ().color.b,
				0), 2 * Time.deltaTime);
			yield return null;
		}
		particleObject.GetComponent<SpriteRenderer> ().color = new Color (
			particleObject.GetComponent<SpriteRenderer> ().color.r,
			particleObject.GetComponent<SpriteRenderer> ().color.g,
			particleObject.GetComponent<SpriteRenderer> ().color.b,
			0);
		Destroy (particleObject);
		UpdateUI ();
		yield return null;
	}
	#endregion

	/// <summary>
	/// nextNumber is raised before the event fires, so listeners that read it see the new value.
	/// </summary>
	void increaseNow(){
		ScriptPool.instance.nextNumber++;
		if (OnIncrement != null) {
			OnIncrement();    
		}
	}

	void Update(){
		// Escape is checked before the game-over return, so it loads scene 0 from any state.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			canTouch = true;
			Application.LoadLevel (0);
		}
		if (isGameOver) {
			return;
		}
		// In the editor the mouse drives everything: a left press judges short tiles, a right
		// press does the same as a second finger, and a held left button tracks big tiles.
		if (Application.isEditor) {
			if (Input.GetMouseButtonDown (0) && canTouch && !isLoading) {
				Vector2 tempCameraPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				RaycastHit2D hitInfo = Physics2D.Raycast (tempCameraPos, Vector2.zero);
				if (hitInfo.collider != null && hitInfo.collider.GetComponent<TileScript> ()) {
					TileScript tmpTileScript = hitInfo.collider.GetComponent<TileScript> ();
					// When the hit collider's parent has a TileScript, the hit is a segment, and
					// the parent tile is the one judged.
					if (hitInfo.collider.transform.parent.GetComponent<TileScript> ()) {
						tmpTileScript = hitInfo.collider.GetComponentInParent<TileScript> ();
					}
					if (!tmpTileScript.isBigTile) {
						// Returning after a judgement skips the hold handling and the release
						// check for this frame.
						if (tmpTileScript.isBlack && isGameplay && !tmpTileScript.killed) {
							tmpTileScript.RightTap ();
							return;
						} else if (!tmpTileScript.isBlack && isGameplay && !tmpTileScript.killed && !tmpTileScript.isCollectible) {
							tmpTileScript.WrongTap ();
							canTouch = false;
							return;
						}
						// Reached only when neither branch above fired, for example on a white
						// collectible tile, or on any tile while isGameplay is false.
						if (!tmpTileScript.isBlack && tmpTileScript.isCollectible && !tmpTileScript.killed) {
							tmpTileScript.ClickOnCollectible ();
							CollectTheCollectible (tmpTileScript.gameObject);
						}
					}
				}
			}
			// The right mouse button in the editor stands in for a second finger, at the mouse's
			// position.
			if (Input.GetMouseButtonDown (1) && !isLoading) {
					Vector2 tempCameraPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					RaycastHit2D hitInfo = Physics2D.Raycast (tempCameraPos, Vector2.zero);
					if (hitInfo.collider != null) {
						TileScript tmpTileScript = hitInfo.collider.GetComponent<TileScript> ();
						if (hitInfo.collider.transform.parent.GetComponent<TileScript> ()) {
							tmpTileScript = hitInfo.collider.GetComponentInParent<TileScript> ();
						}
						if (!tmpTileScript.isBigTile) {
							if (tmpTileScript.isBlack && isGameplay && !tmpTileScript.killed) {
								tmpTileScript.RightTap ();
								return;
							} else if (!tmpTileScript.isBlack && isGameplay && !tmpTileScript.killed && !tmpTileScript.isCollectible) {
								tmpTileScript.WrongTap ();
								canTouch = false;
								return;
							}
						}
					}
				}
		
			// Unlike the left press, this hold path does not check canTouch in the editor.
			if (Input.GetMouseButton (0) && !isLoading) {
				Vector2 worldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				RaycastHit2D hitInfo = Physics2D.Raycast (worldPos, Vector2.zero);
				
				if (hitInfo.collider != null) {
					currentHitObject = hitInfo.collider.transform;
					int tmpCurrentHoldIndexObject = hitInfo.collider.transform.GetSiblingIndex ();
					TileScript tmpTileScriptClass;
					if (hitInfo.collider.transform.parent.GetComponent<TileScript> ()) {
						tmpTileScriptClass = hitInfo.collider.GetComponentInParent<TileScript> ();
					} else {
						tmpTileScriptClass = hitInfo.collider.GetComponent<TileScript> ();
					}
					// Big-tile handling applies only to tiles that are not killed and not
					// collectible.
					if (tmpTileScriptClass.isBigTile && !tmpTileScriptClass.killed && !tmpTileScriptClass.isCollectible) {
						// Starts a hold only when no segment is held yet.
						if (lastHeldTileCollider == null && !isBigTileHold && hitInfo.collider != lastHeldTileCollider) {
							// The tile must be next in order. At score 7, only a tile whose
							// nextScoreNumber is 8 is accepted; any other tile is a wrong tap and
							// ends touch input.
							if (CurrentScore == tmpTileScriptClass.nextScoreNumber - 1) {
								lastHeldTileCollider = hitInfo.collider.GetComponent<BoxCollider2D> ();
								CurrentScore++;
								SoundManager.instance.PlayNextNote ();
								UpdateUI ();
								isBigTileHold = true;
								tmpTileScriptClass.BigTileRightTap ();
							} else if (CurrentScore != tmpTileScriptClass.nextScoreNumber - 1 && !isBigTileHold) {
								tmpTileScriptClass.BigTileWrongTile ();
								isBigTileHold = false;
								canTouch = false;
								return;
							}
						}		
						// For a tile with 4 child segments, sibling indices 0 to 2 show the marker
						// and index 3, the last, hides it.
						if (tmpCurrentHoldIndexObject < tmpTileScriptClass.transform.childCount - 1) {
							bigTileTapObject.SetActive(true);
							if(worldPos.y >= lastTapYPos){
								bigTileTapObject.transform.position = new Vector2 (hitInfo.collider.transform.position.x, worldPos.y);
								lastTapYPos = worldPos.y;
							}
						} else {
							bigTileTapObject.SetActive (false);
						}

						if (isBigTileHold) {
							// Fades the held tile by one alpha unit per second and stops once
							// alpha is at or below 0.1, so a tile starting at 1.0 stops after
							// about 0.9 seconds.
							if (tmpTileScriptClass.GetComponent<SpriteRenderer> ().color.a > 0.1f) {
								Color tmpColor = tmpTileScriptClass.GetComponent<SpriteRenderer> ().color;
								tmpColor = new Color (tmpColor.r, tmpColor.g, tmpColor.b, tmpColor.a - Time.deltaTime);
								tmpTileScriptClass.GetComponent<SpriteRenderer> ().color = tmpColor;
							}
						}
	
						// Fires only when segment names differ. The old collider is disabled so it
						// cannot be scored again, and the new segment adds a point and raises
						// OnIncrement.
						if (lastHeldTileCollider != null && isBigTileHold && hitInfo.collider.name != lastHeldTileCollider.name) {
							increaseNow ();
							lastHeldTileCollider.enabled = false;
							lastHeldTileCollider = hitInfo.collider.GetComponent<BoxCollider2D> ();
							CurrentScore++;
							SoundManager.instance.PlayNextNote ();
							UpdateUI ();
							isBigTileHold = true;
							tmpTileScriptClass.BigTileRightTap ();
						} 
					}
				}
			}
		} else {
			// There is no early return here, so every touch that began this frame is judged,
			// letting several fingers hit tiles at once.
			if (Input.touchCount > 0 && canTouch && !isLoading) {
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						Vector2 tempCameraPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (i).position);
						RaycastHit2D hitInfo = Physics2D.Raycast (tempCameraPos, Vector2.zero);
						if (hitInfo.collider != null) {
							TileScript tmpTileScript = hitInfo.collider.GetComponent<TileScript> ();
							if (hitInfo.collider.transform.parent.GetComponent<TileScript> ()) {
								tmpTileScript = hitInfo.collider.GetComponentInParent<TileScript> ();
							}
							if (!tmpTileScript.isBigTile) {
								if (tmpTileScript.isBlack && isGameplay && !tmpTileScript.killed) {
									tmpTileScript.RightTap ();
								} else if (!tmpTileScript.isBlack && isGameplay && !tmpTileScript.killed && !tmpTileScript.isCollectible) {
									tmpTileScript.WrongTap ();
									canTouch = false;
								} else if (!tmpTileScript.isBlack && tmpTileScript.isCollectible && !tmpTileScript.killed) {
									tmpTileScript.ClickOnCollectible ();
									CollectTheCollectible (tmpTileScript.gameObject);
								}
							}
						}
					}
				}
			}
			// Big tiles on a device are read through GetMouseButton, which depends on Unity's
			// mouse emulation of touches. Unlike the editor path, it also requires canTouch.
			if (Input.GetMouseButton (0) && canTouch && !isLoading) {
				Vector2 worldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				RaycastHit2D hitInfo = Physics2D.Raycast (worldPos, Vector2.zero);
				if (hitInfo.collider != null) {
					currentHitObject = hitInfo.collider.transform;
					int tmpCurrentHoldIndexObject = hitInfo.collider.transform.GetSiblingIndex ();
					TileScript tmpTileScriptClass;
					if (hitInfo.collider.transform.parent.GetComponent<TileScript> ()) {
						tmpTileScriptClass = hitInfo.collider.GetComponentInParent<TileScript> ();
					} else {
						tmpTileScriptClass = hitInfo.collider.GetComponent<TileScript> ();
					}
					
					if (tmpTileScriptClass.isBigTile && !tmpTileScriptClass.killed && !tmpTileScriptClass.isCollectible) {
						
						if (lastHeldTileCollider == null && !isBigTileHold && hitInfo.collider != lastHeldTileCollider) {
							if (CurrentScore == tmpTileScriptClass.nextScoreNumber - 1) {
								lastHeldTileCollider = hitInfo.collider.GetComponent<BoxCollider2D> ();
								CurrentScore++;
								SoundManager.instance.PlayNextNote ();
								UpdateUI ();
								isBigTileHold = true;
								tmpTileScriptClass.BigTileRightTap ();
							} else if (CurrentScore != tmpTileScriptClass.nextScoreNumber - 1 && !isBigTileHold) {
								tmpTileScriptClass.BigTileWrongTile ();
								isBigTileHold = false;
								canTouch = false;
								return;
							}
						}
						
						if (tmpCurrentHoldIndexObject < tmpTileScriptClass.transform.childCount - 1) {
							bigTileTapObject.SetActive(true);
							if(worldPos.y >= lastTapYPos){
								bigTileTapObject.transform.position = new Vector2 (hitInfo.collider.transform.position.x, worldPos.y);
								lastTapYPos = worldPos.y;
							}
						} else {
							bigTileTapObject.SetActive (false);
						}
						
						if (isBigTileHold) {
							if (tmpTileScriptClass.GetComponent<SpriteRenderer> ().color.a > 0.1f) {
								Color tmpColor = tmpTileScriptClass.GetComponent<SpriteRenderer> ().color;
								tmpColor = new Color (tmpColor.r, tmpColor.g, tmpColor.b, tmpColor.a - Time.deltaTime);
								tmpTileScriptClass.GetComponent<SpriteRenderer> ().color = tmpColor;
							}
						}
						
						if (lastHeldTileCollider != null && isBigTileHold && hitInfo.collider.name != lastHeldTileCollider.name) {
							increaseNow ();
							lastHeldTileCollider.enabled = false;
							lastHeldTileCollider = hitInfo.collider.GetComponent<BoxCollider2D> ();
							CurrentScore++;
							SoundManager.instance.PlayNextNote ();
							UpdateUI ();
							isBigTileHold = true;
							tmpTileScriptClass.BigTileRightTap ();
						} 
					}
				}
			}
		}
		// Releasing during a hold tells the parent tile BigTileKill, marks it killed so it is not
		// judged again, and resets the marker height. canTouch is restored on any release, which
		// is how input resumes after a wrong tap.
		if (Input.GetMouseButtonUp (0) && !isLoading) {
			if (isBigTileHold) {
				if (lastHeldTileCollider != null) {
					lastHeldTileCollider.transform.parent.GetComponent<TileScript> ().BigTileKill ();
				}
				lastTapYPos = -10;
				lastHeldTileCollider.transform.parent.GetComponent<TileScript> ().killed = true;
				lastHeldTileCollider = null;
				isBigTileHold = false;
			}
			canTouch = true;
		}
	}

	public void ExitButton(){
		SoundManager.instance.PlayThisSound (SoundManager.instance.btnClick);
		Application.Quit ();
	}

	/// <summary>
	/// The pool is set up before the spawner's GameSetup, which is deferred 0.05 seconds through
	/// Invoke.
	/// </summary>
	public void StartGame(){
		poolscript.SetupThisScript ();
		GameplayPanel.SetActive (true);
		isGameplay = true;
		Invoke ("CallThisMethod", 0.05f);
	}

	void CallThisMethod(){
		TilesSpawner.instance.GameSetup ();
	}

	/// <summary>
	/// Every call plays the next note and calls the camera's StartGameplay, not only the first one.
	/// </summary>
	public void AddScore(Transform tempTransform){
		if (isFirstTap) {
			isFirstTap = false;
		}
		SoundManager.instance.PlayNextNote ();
		Camera.main.GetComponent<CameraFollow> ().StartGameplay ();
		CurrentScore++;

		if (currentCounter >= increaseSpeedEveryScore) {
			currentCounter = 0;
			Camera.main.GetComponent<CameraFollow> ().IncreaseSpeed ();
		} else {
			currentCounter++;
		}
		UpdateUI ();
	}

	/// <summary>
	/// Costs one life, then reloads the current scene, whose OnEnable shows the loading period
	/// again.
	/// </summary>
	public void ReloadButton(){
		SoundManager.instance.PlayThisSound (SoundManager.instance.btnClick);
		loadingPanel.SetActive (true);
		PlayerData.instance.UpdateLife (-1);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void ShareButton(){
		SoundManager.instance.PlayThisSound (SoundManager.instance.btnClick);
		IntegrationManager.instance.ShareButton ();
	}

	public void HomeButton(){
		SoundManager.instance.PlayThisSound (SoundManager.instance.btnClick);
		loadingPanel.SetActive (true);
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Submits the score; the overload below does not, and instead scrolls the camera down to the
	/// given object.
	/// </summary>
	public void GameOver(){
		isGameplay = false;
		isGameOver = true;
		Camera.main.GetComponent<CameraFollow> ().isCameraMoving = true;
		StartCoroutine (showGameOver ());
		IntegrationManager.instance.SubmitScore ();
	}

	public void GameOver(GameObject tmpObject){
		isGameplay = false;
		isGameOver = true;
		StartCoroutine (getCameraPosition (tmpObject));
		StartCoroutine (showGameOver ());
	}

	void ShowInterstitial(){
		IntegrationManager.instance.ShowInterstitial ();
	}

	#region UI COMPONENTS
	/// <summary>
	/// Eases the camera's Y toward the object's Y by a factor of 5*deltaTime each frame, and runs
	/// only while the camera is above it.
	/// </summary>
	IEnumerator getCameraPosition(GameObject tmpObject){
		while (Camera.main.transform.position.y > tmpObject.transform.position.y) {
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, new Vector3 (Camera.main.transform.position.x, tmpObject.transform.position.y, Camera.main.transform.position.z), 5 * Time.deltaTime);
			yield return null;
		}
		yield return null;
	}

	IEnumerator showGameOver(){
		yield return new WaitForSeconds (2f);
		GameOverPanel.SetActive (true);
		GameOverCurrentScoreValueText.text = CurrentScore.ToString ();
		// UpdateUI has already raised this per-song value whenever the score reached it, so the
		// best shown includes this run.
		GameOverHighscoreValueText.text = PlayerPrefs.GetInt (currentSongName, 0).ToString ();
		PlayerData.instance.AddXP (CurrentScore);
		Invoke ("ShowInterstitial", 0.5f);
	}

	/// <summary>
	/// The song label is the index plus one, a dot and the name: index 0 with name "A" shows "1.A".
	/// The per-song best is kept in PlayerPrefs and the overall best in Preference.HighScore.
	/// </summary>
	private void UpdateUI(){
		currentScoreText.text = CurrentScore.ToString ();
		if (musicDataBase) {
			CurrentSongName.text = (musicDataBase.currentMusicNumSelected + 1).ToString() + "." + musicDataBase.musicDataList [musicDataBase.currentMusicNumSelected].songName;
		}
		if (CurrentScore >= PlayerPrefs.GetInt (currentSongName, 0)) {
			PlayerPrefs.SetInt (currentSongName, CurrentScore);
		}
		collectibleCounterText.text = Preference.MusicNotes.ToString ();
		if (CurrentScore > Preference.HighScore) {
			Preference.HighScore = CurrentScore;
		}
	}
	#endregion

	/// <summary>
	/// Sets the camera moving as well as turning on judging of right and wrong taps.
	/// </summary>
	public void StartGameplay(){
		isGameplay = true;
		Camera.main.GetComponent<CameraFollow> ().isCameraMoving = true;
	}

	[HideInInspector]
	public Transform currentHitObject;
	/// <summary>
	/// Must be assigned before StartGame, which calls its SetupThisScript.
	/// </summary>
	public ScriptPool poolscript;
	public Text collectibleCounterText;
}

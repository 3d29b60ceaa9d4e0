/*
 * Runs a timed basketball-shooting round. Start records each ball's resting position, and
 * InitParams resets the shared Data and Config state, re-freezes the balls and plays a ready/go
 * intro that switches the status to Play and starts the clock. Each Update turns gameTime into
 * seconds left, ticks once a second from 10 down, starts the game-over sequence at zero and reads
 * mouse or touch swipes into shots. Every 10 progress points the net sways left and right, and the
 * clock is frozen while it does so by moving gameTime forward by the sway's length.
 */
using UnityEngine;
using System.Collections;

public class ToulanjiShoot : MonoBehaviour {

	//篮网
	public GameObject netObj;
	//所有篮球
	public GameObject[] basketObjs;
	//篮球的原始位置
	private Vector3[] oriBasketPositions;
	//被点击的篮球
	private GameObject basketballObj;
	//手指滑动起点时间
	private float startTime;
	//手指滑动终点时间
	private float endTime;
	//手指滑动起点坐标
	private float startY; 
	//手指滑动终点坐标
	private float endY; 
	//手指滑动水平偏移
	private float startX; 
	//手指滑动水平偏移终点
	private float endX;
	//手指拖动坐标
	private float dragX; 
	//手指拖动坐标
	private float dragY; 
	//手指滑动起点到终点所用时间
	private float v;
	private float offsetVelocityX; 
	private float offsetVelocityY; 
	private float offsetVelocityZ; 
	private float showX;
	private float showY;
	private float showZ;
	private float offsetTime;
	private float scaleX;
	private float scaleY;
	
	//记录是否投出
	private bool isShoot;
	private float animTime;
	
	/// <summary>
	/// Minimum seconds the net sways; it stops only after this has passed and it is also back near
	/// the centre.
	/// </summary>
	private float moveCD = 10f;
	//获取当前朝向
	private bool isMovingLeft = true;
	//动画周期
	float fps = 60f;
	/// <summary>
	/// The net steps once time passes duration / fps, so about every 0.0083 seconds (0.5 / 60).
	/// </summary>
	float duration = 0.5f;
	
	//总时间
	private float moveTime;
	public bool isMove;
	private int second = 60;
	/// <summary>
	/// Clock origin; moving it forward by paused or swaying time keeps that time out of the
	/// countdown.
	/// </summary>
	private float gameTime;
	
	public GameObject readyObj; 
	public GameObject goObj;
	public GameObject gameOverObj;
	public GameObject timeUpObj;
	
	private AudioSource audioSource;
	// Audio Clips
	public AudioClip timeupClip;
	public AudioClip timeuprenshengClip;
	public AudioClip startTimeClip;
	private float audioTime; 
	private float time;

	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		oriBasketPositions = new Vector3[basketObjs.Length];
		for (int i = 0; i < basketObjs.Length; i++) {
			oriBasketPositions[i] = basketObjs[i].transform.position;
		}
		InitParams ();
	}

	/// <summary>
	/// Inits the params.
	/// </summary>
	public void InitParams(){
		new Data ();
		Data.Current.second = 60;
		Config.CurScreenMode = ScreenMode.Toulanji;
		Config.curPlayerName = "Player";
		//停止上一局的篮网摆动
		isMove = false;
		netObj.transform.position = new Vector3 (0, netObj.transform.position.y, netObj.transform.position.z);
		Data.Current.viewIndex = 1;
		InitScale ();
		//每次初始化时篮球归位
		for (int i = 0; i < oriBasketPositions.Length; i++) {
			basketObjs[i].transform.position = oriBasketPositions[i];
			// FreezeAll holds every ball still until a swipe releases it.
			basketObjs[i].rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}

		StartCoroutine (FirstAnimation());
	}

	/// <summary>
	/// Replays the game time.
	/// </summary>
	/// <param name="offsetTime">Offset time.</param>
	public void ReplayGameTime(float offsetTime){
		// Shifting both origins by a pause length hides the pause, e.g. a 5-second pause adds 5 to
		// gameTime, so the seconds left stay the same.
		gameTime += offsetTime; 
		moveTime += offsetTime;
	}

	// Update is called once per frame
	void Update () {
		// StartGameOver sets None at once, so this check also keeps the game-over coroutine from
		// starting again on later frames while second stays at or below zero.
		if (Config.CurGameStatusMode == GameStatusMode.GameOver || Config.CurGameStatusMode == GameStatusMode.Pause || Config.CurGameStatusMode == GameStatusMode.None) {
						return;
				}
		if (Data.Current.progressNum >= 10) {
			if(isMove){
				// If a sway is already running, its time so far is banked into gameTime. moveTime
				// then restarts, so moveCD counts again from now.
				gameTime += Time.time - moveTime; 
			}
			isMove = true;
			moveTime = Time.time;
			Data.Current.progressNum = 0;
				}

		if (isMove) {
						ToulanwangAnimation ();
				} 
		else {
			// Example: gameTime 100 and Time.time 115.4 give 60 − 15.4 = 44.6, which rounds to 45.
			// While the net sways, second keeps its last value.
			second = Mathf.RoundToInt (60 - (Time.time - gameTime));
		}
		Data.Current.second = second;

		// audioTime limits the tick to once per second; during a sway the sound is skipped, but
		// the timer still advances.
		if (second <= 10 && Time.time - audioTime > 1) {

			if(!isMove){
				PlaySound(0);
			}
			audioTime = Time.time; 
		}
		if (second <= 0) {
			StartCoroutine(StartGameOver());
		}

		//获取触摸点
		GetTouchInput ();

	}

	/// <summary>
	/// Gets the touch input.
	/// </summary>
	void GetTouchInput(){
		//判断触摸起点
		if (Input.GetMouseButtonDown (0)) {
						//获取触摸起点坐标
						startX = Input.mousePosition.x;
						startY = Input.mousePosition.y;
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit hit;
						// Only colliders on layer 10 within 10 units of the camera can be picked.
						LayerMask layerMask = 1 << 10;
						
						if (Physics.Raycast (ray, out hit, 10f, layerMask.value)) {
								// Only balls whose z is at most about −0.73 (0.25 − 0.9797106) can
								// be grabbed.
								if (hit.collider.gameObject.transform.position.z + 0.9797106f <= 0.25f) {
										isShoot = true;
										basketballObj = hit.collider.gameObject;
							basketballObj.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
								}
						} 
				}
		//判断手指拖动
		if (Input.GetMouseButton (0)) {
						//获取拖动坐标
						dragX = Input.mousePosition.x;
						dragY = Input.mousePosition.y;
			
						if (dragY - startY <= 10) {
								startTime = Time.time;
						}
				}
		
		
		//判断触摸终点
		if (Input.GetMouseButtonUp (0) && isShoot) {
			
						//获取触摸终点坐标
						endY = Input.mousePosition.y;
						endX = Input.mousePosition.x;
			
						// scaleX and scaleY are set to 1 in InitScale, so these are raw pixel
						// distances.
						offsetVelocityY = (endY - startY) * scaleY;
						offsetVelocityX = (endX - startX) * scaleX;
			
						offsetTime = 0.16f;
			
						 float divisor = 1000;
						
						// The divisor depends on the ball's x position. A ball at exactly x = 0.2
						// matches no branch and keeps 1000.
						if (basketballObj.transform.position.x <= -0.2f) {
								divisor = 200;
						} else if (basketballObj.transform.position.x > -0.2f && basketballObj.transform.position.x < -0.05f) {
								divisor = 250;
						} else if (basketballObj.transform.position.x >= -0.05f && basketballObj.transform.position.x <= 0.05f) {
								divisor = 500;
						} else if (basketballObj.transform.position.x > 0.05f && basketballObj.transform.position.x < 0.2f) {
								divisor = 300;
						} else if (basketballObj.transform.position.x > 0.2f) {
								divisor = 500;
						}
			
						// In the two left lanes, a middling sideways swipe is replaced by a fixed
						// size with the same sign. For example, with divisor 200, a swipe of −180
						// becomes −110, giving −0.55.
						if (Mathf.Abs (offsetVelocityX) > 140 * scaleX && Mathf.Abs (offsetVelocityX) < 240 * scaleX && divisor == 200) {
								offsetVelocityX = 110 * (offsetVelocityX / Mathf.Abs (offsetVelocityX));
						} else if (Mathf.Abs (offsetVelocityX) > 110 * scaleX && Mathf.Abs (offsetVelocityX) < 190 * scaleX && divisor == 250) {
								offsetVelocityX = 160 * (offsetVelocityX / Mathf.Abs (offsetVelocityX));
						}
			
						offsetVelocityX = offsetVelocityX / divisor;
			
						// Only an upward swipe of more than 50 pixels throws; a shorter one leaves
						// the ball frozen while isShoot is still cleared.
						if (offsetVelocityY > 50 * scaleY) {
				Data.Current.curNum++;

								if (isMove) {
										Config.isContinue = true;
								}
								basketballObj.GetComponent<ToulanBasketball> ().isHitButtom = true;
								basketballObj.GetComponent<ToulanBasketball> ().isInLanwang = false;
								basketballObj.GetComponent<ToulanBasketball> ().PlaySound(0);
								basketballObj.rigidbody.constraints = RigidbodyConstraints.None;
								basketballObj.rigidbody.useGravity = true;
								basketballObj.GetComponent<SphereCollider>().isTrigger = true;
								// Forward speed is fixed: 1 / 0.16 / 2.8 ≈ 2.23.
								offsetVelocityZ = 1 / offsetTime / 2.8f;
								 
								// Upward speed has two levels: a swipe over 100 pixels gives 240 /
								// 45 ≈ 5.33, anything else 150 / 45 ≈ 3.33.
								if (offsetVelocityY > 100 * scaleY) {
										offsetVelocityY = 240;
								} else {
										offsetVelocityY = 150;
								}
								offsetVelocityY = offsetVelocityY / 45;
								basketballObj.rigidbody.velocity = new Vector3 (offsetVelocityX, offsetVelocityY, offsetVelocityZ);
						}
						
						isShoot = false;
						
				}
	}

	public GameObject GetBasketballObj(){
		return basketballObj;
	}

	//初始化縮放比例
	void InitScale(){
		scaleX = Screen.width / 480f;
		scaleY = Screen.height / 800f;
		scaleX = 1;
		scaleY = 1;
	}

	void ToulanwangAnimation(){
		float netContainerWidth = 0.56f;


		// Each step is 0.56 / 240 ≈ 0.00233 units, so going from −0.28 to 0.28 takes 240 steps.
		float offsetX = netContainerWidth / 240f;

		time += Time.deltaTime;
		if (time >= duration / fps) {

			if (netObj.transform.position.x <= -0.28f) {
				isMovingLeft = false;
			} else if (netObj.transform.position.x >= 0.28f) {
				isMovingLeft = true;
			}
			
			if (isMovingLeft) {
				netObj.transform.position = new Vector3 (netObj.transform.position.x - offsetX, netObj.transform.position.y, netObj.transform.position.z);
			}else{
				netObj.transform.position = new Vector3 (netObj.transform.position.x + offsetX, netObj.transform.position.y, netObj.transform.position.z);
			}

			// The step is smaller than the 0.02-wide centre band, so each crossing lands inside
			// it. The sway then ends, its duration is banked into gameTime, and x snaps to 0.
			if (netObj.transform.position.x > -0.01f && netObj.transform.position.x < 0.01f && Time.time - moveTime > moveCD) {
				isMove = false;	
				gameTime += Time.time - moveTime; 
				//归零，防止浮点类型间接误差
				netObj.transform.position = new Vector3 (0, netObj.transform.position.y, netObj.transform.position.z);
			}
			
			time = 0;
			animTime = Time.time;
		}
		
	}
	
	/// <summary>
	/// Firsts the animation.
	/// </summary>
	/// <returns>The animation.</returns>
	IEnumerator FirstAnimation(){
		// Play begins after 0.5 + 0.7 + 0.7 = 1.9 seconds, and gameTime is set only then, so the
		// intro is not counted.
		PlaySound (2);
		yield return new WaitForSeconds (0.5f);
		readyObj.SetActive (true);
		TweenScale.Begin (readyObj, 0.3f, new Vector3 (1, 1, 1));
		TweenPosition.Begin (readyObj, 0.3f, Vector3.zero);
		
		yield return new WaitForSeconds (0.7f);
		readyObj.SetActive (false);
		goObj.SetActive (true);
		TweenScale.Begin (goObj, 0.3f, new Vector3 (1, 1, 1));
		TweenPosition.Begin (goObj, 0.3f, Vector3.zero);
		
		yield return new WaitForSeconds (0.7f);
		goObj.SetActive (false);
		
		//初始化状态
		Config.CurGameStatusMode = GameStatusMode.Play;
		// Restores the large raised starting pose so the next intro's tweens play from the same
		// place.
		readyObj.transform.localPosition = new Vector3 (0, 90, 0);
		readyObj.transform.localScale = new Vector3 (3, 3, 3);
		goObj.transform.localPosition = new Vector3 (0, 90, 0);
		goObj.transform.localScale = new Vector3 (3, 3, 3);
		
		gameTime = Time.time; 
		
	}
	
	IEnumerator StartGameOver(){
		//播放时间到声音
		PlaySound (1);
		// None makes Update return from the next frame on, before the 0.8-second wait.
		Config.CurGameStatusMode = GameStatusMode.None;
		yield return new WaitForSeconds (0.8f);
		timeUpObj.SetActive (true);
		TweenScale.Begin (timeUpObj, 0.3f, new Vector3 (1, 1, 1));
		TweenPosition.Begin(timeUpObj, 0.3f, Vector3.zero);
		
		
		yield return new WaitForSeconds (2.0f);
		timeUpObj.SetActive (false);
		//初始化状态
		timeUpObj.transform.localPosition = new Vector3 (0, 90, 0);
		timeUpObj.transform.localScale = new Vector3 (3, 3, 3);
		
		
		Config.CurGameStatusMode = GameStatusMode.GameOver;
		gameOverObj.SetActive (true);
		// Once the time-up banner is gone, the round ends: status becomes GameOver, the game-over
		// panel scales in, the shooting page is hidden and the results are filled in.
		TweenScale.Begin (gameOverObj, 0.5f, new Vector3(683, 683, 683));
		GameObject.Find ("ToulanjiPage").SetActive(false);
		gameOverObj.GetComponent<ToulanjiGameOverUI> ().DataShow ();
				

		// Bumps toulanAds past a multiple of 3, e.g. 3 becomes 4; 4 is left as it is.
		if (Config.toulanAds % 3 == 0) {
			Config.toulanAds = Config.toulanAds + 1;
		}
	}

	/// <summary>
	/// Plaies the sound.
	/// </summary>
	/// <param name="indexClip">Index clip.</param>
	private void PlaySound(int indexClip){

		//管理端播放声音
		if(GameData.GetBool(DataKey.Sound.ToString())){
			// Index 0 is the countdown tick, 1 the time-up voice and 2 the start sound; any other
			// index, or sound switched off, plays nothing.
			switch (indexClip) {
			case 0:
				audioSource.PlayOneShot(timeupClip);
				break;
			case 1:
				audioSource.PlayOneShot(timeuprenshengClip);
				break;
			case 2:
				audioSource.PlayOneShot(startTimeClip);
				break;
			default:
				break;
			}
		}
		
	}


}

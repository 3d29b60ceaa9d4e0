using UnityEngine;
using System.Collections;

/// <summary>
/// 描述：三分球的篮球。投出几秒后（已经可能进球之后）销毁
/// </summary>
public class BasketballDestory : MonoBehaviour {

	//本投篮点的第几个球（从1开始），第5个为彩球
	public int curIndex;

	public AudioClip shootClip;
	//投出后到销毁的时间
	public float destoryDelay = 4f;

	void Update () {
		// Solid again on the way down, so the ball can hit the rim.
		if (rigidbody.useGravity && rigidbody.velocity.y < 0) {
			GetComponent<SphereCollider>().isTrigger = false;
		}
	}

	public void PlaySound(int indexClip){
		if (GameData.GetBool (DataKey.Sound.ToString ())) {
			switch (indexClip) {
			case 0:
				GetComponent<AudioSource>().PlayOneShot(shootClip);
				break;
			}
		}
	}

	public void DestoryTime(){
		StartCoroutine (DestoryBall ());
	}

	IEnumerator DestoryBall(){
		yield return new WaitForSeconds (destoryDelay);
		Destroy (gameObject);
	}
}

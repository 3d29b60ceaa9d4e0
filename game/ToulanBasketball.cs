using UnityEngine;

/// <summary>
/// 描述：投篮机的篮球。投出后落回篮球架的高度时回到原位并固定，等待下一次投篮
/// </summary>
public class ToulanBasketball : MonoBehaviour {

	//已投出，尚未回到篮球架
	public bool isHitButtom;
	//本次投出已进球计分
	public bool isInLanwang;

	public AudioClip shootClip;

	//篮球在篮球架上的位置
	private Vector3 rackPosition;

	void Start () {
		rackPosition = transform.position;
	}

	void Update () {
		if (!isHitButtom || rigidbody.velocity.y >= 0) {
			return;
		}
		// Solid again on the way down, so the ball can hit the rim.
		GetComponent<SphereCollider>().isTrigger = false;
		if (transform.position.y <= rackPosition.y) {
			isHitButtom = false;
			rigidbody.useGravity = false;
			rigidbody.velocity = Vector3.zero;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			transform.position = rackPosition;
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
}

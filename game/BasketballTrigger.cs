using UnityEngine;

/// <summary>
/// 描述：进球判定，挂在篮筐下的"Into"触发器上（IntoHuan在球从上方进入时开启它）
/// A ball entering counts once, then pulls the net down; the trigger turns itself off when the ball
/// has left, so the next ball must arm it again from above.
/// </summary>
public class BasketballTrigger : MonoBehaviour {

	public GameObject netObject;
	//篮网下拉的距离
	public float netPull = 0.1f;

	// False while a ball is in the net; OutTrigger swings the net back only once it is true again.
	public static bool isRestore = true;

	void Start () {
		// The net's rest shape, which OutTrigger swings back to.
		OutTrigger.originalNetMeshvertices = netObject.GetComponent<MeshFilter>().mesh.vertices;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag != ElementTag.basketball.ToString()) {
			return;
		}
		ToulanBasketball toulanBall = col.gameObject.GetComponent<ToulanBasketball>();
		if (toulanBall != null) {
			//投篮机：每次投出只计一次
			if (toulanBall.isInLanwang) {
				return;
			}
			toulanBall.isInLanwang = true;
			Data.Current.goalsNum++;
			Data.Current.scoreNum++;
			Data.Current.progressNum++;
		} else {
			//三分球：第五个球为彩球，计2分
			Data.Current.goalsNum++;
			if (col.gameObject.GetComponent<BasketballDestory>().curIndex == 5) {
				Data.Current.shootColorNum++;
				Data.Current.scoreNum += 2;
			} else {
				Data.Current.shootNormalNum++;
				Data.Current.scoreNum += 1;
			}
		}
		isRestore = false;
		PullNet();
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == ElementTag.basketball.ToString()) {
			isRestore = true;
			GetComponent<BoxCollider>().enabled = false;
		}
	}

	void PullNet()
	{
		Mesh netMesh = netObject.GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = (Vector3[])OutTrigger.originalNetMeshvertices.Clone();
		for (int i = 0; i < vertices.Length; i++) {
			vertices[i] = new Vector3(vertices[i].x, vertices[i].y - netPull, vertices[i].z);
		}
		netMesh.vertices = vertices;
	}
}

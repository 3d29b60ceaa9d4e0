using UnityEngine;

public class IntoHuan : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        print("enter==> " + col.gameObject.name);
        // Matches only if the tag equals the enum member's name exactly.
        if (col.gameObject.tag == ElementTag.basketball.ToString())
        {
            print("2222");
            // Throws if the parent has no child named Into or it has no BoxCollider.
            this.transform.parent.FindChild("Into").GetComponent<BoxCollider>().enabled=true;
        }
    }
}

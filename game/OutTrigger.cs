/*
 * Animates a net mesh after a basketball enters this trigger. Entering captures the net's current
 * vertices as a target. Update then pulls the vertices back toward the shared rest pose in
 * originalNetMeshvertices and out again toward a shrinking fraction of that target. Swinging runs
 * only while isSwing and BasketballTrigger.isRestore are both true. originalNetMeshvertices must
 * be set before a swing and be at least as long as the captured target.
 */
using UnityEngine;

public class OutTrigger : MonoBehaviour {

    public GameObject netObject;
    public float netSwing = 5;

    Vector3[] targetNetMeshvertices;
    public static Vector3[] originalNetMeshvertices = null;
    public static bool isSwing = false;

    int totalCount = 5;
    int curCount = 1;

    float restoreRate1=0.0f;
    float restoreRate2 = 0.0f;
    Vector3[] vertices;

    // Update is called once per frame
    void Update()
    {
        if (isSwing&&BasketballTrigger.isRestore)
        {
            // After five swings, the net only settles toward the rest pose, reusing the vertices
            // array from the last regular frame.
            if (curCount > totalCount)
            {
                if (SwingFirstCompleteIn())
                {
                    isSwing = false;
                }
                netObject.GetComponent<MeshFilter>().mesh.vertices = vertices;
                return;
            }
            Mesh netMesh = netObject.GetComponent<MeshFilter>().mesh;
            vertices = netMesh.vertices;
            // Because && short-circuits, the outward pull starts only once the inward rate passes
            // 0.9. When both pass, the rates reset and curCount grows, so the outward targets are
            // 1, 1/2, 1/3, 1/4 and 1/5 of the captured displacement.
            if (SwingFirstCompleteIn() && SwingFirstCompleteOut())
            {
                restoreRate1 = 0.0f;
                restoreRate2 = 0.0f;
                curCount++;
            }
            netMesh.vertices = vertices;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == ElementTag.basketball.ToString())
        {
            Mesh netMesh = netObject.GetComponent<MeshFilter>().mesh;
            targetNetMeshvertices = netMesh.vertices;
            totalCount = 5;
            curCount = 1;
            isSwing = true;
        }
    }

    bool SwingFirstCompleteIn()
    {
        // The rate accumulates as 1-(1-s)^n. With s = 0.12 + 0.02*5 = 0.22 per frame, it passes
        // 0.9 after 10 frames.
        restoreRate1 = restoreRate1 + (1.0f - restoreRate1) * SwingNetIn();
        if (restoreRate1 > 0.9f)
        {
            return true;
        }
        return false;
    }

    bool SwingFirstCompleteOut()
    {
        restoreRate2 = restoreRate2 + (1.0f - restoreRate2) * SwingNetOut();
        if (restoreRate2 > 0.9f)
        {
            return true;
        }
        return false;
    }
    float SwingNetOut()
    {
        float restoreRate = 0.12f + Time.deltaTime * netSwing;
        if (targetNetMeshvertices != null)
        {
            for (int i = 0; i < targetNetMeshvertices.Length; i++)
            {
                Vector3 differ1 = targetNetMeshvertices[i] - originalNetMeshvertices[i];
                Vector3 tar = originalNetMeshvertices[i] + differ1/curCount;
                vertices[i] = Vector3.Lerp(vertices[i], tar, restoreRate);
            }
        }
        return restoreRate;
    }
    float SwingNetIn()
    {
        float restoreRate = 0.12f + Time.deltaTime * netSwing;
        if (targetNetMeshvertices != null)
        {
            for (int i = 0; i < targetNetMeshvertices.Length; i++)
            {
                vertices[i] = Vector3.Lerp(vertices[i], originalNetMeshvertices[i], restoreRate);
            }
        }
        return restoreRate;
    }
}

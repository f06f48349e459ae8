using UnityEngine;

public class SetMaterial : MonoBehaviour {
    public Material mat;
	// Use this for initialization
	void Start () {
        // This object and its active children; inactive children keep their materials.
        MeshRenderer[] meshRenderers = gameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer meshRenderer in meshRenderers) {
            meshRenderer.material = mat;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

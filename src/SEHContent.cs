using UnityEngine;

public class SEHContent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Copies only the world position; rotation and scale stay unchanged.
    /// </summary>
    public void changeContent( Transform _rt )
    {
        transform.position= _rt.position;
    }
}

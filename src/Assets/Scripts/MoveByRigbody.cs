using UnityEngine;

public class MoveByRigbody : MonoBehaviour {
	Rigidbody2D myRig;
	// Use this for initialization
	void Start () {
		myRig = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
		{
				// GetAxis runs from -1 to 1, so a negative value mirrors the sprite and 0
				// collapses its width.
				transform.localScale = new Vector3( Input.GetAxis("Horizontal") , 1, 1);
			
			myRig.MovePosition(myRig.position + Vector2.right * Input.GetAxis("Horizontal"));
		}
	}
}

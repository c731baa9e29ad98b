using UnityEngine;

[System.Serializable]
public class DestroyOnLastFrameAnimation : MonoBehaviour {
	public string animationName="Default";
	public float deleteOnTime=1;
	
	public void Update () {
		// The 0.1 s margin catches the end even when a frame skips past deleteOnTime.
		if(gameObject.GetComponent<Animation>()[animationName].time >= deleteOnTime-0.1f){ //we use greater to make sure we capture the end frame
			Destroy(gameObject);
		}		
	}

	public void Main () {
	
	}
}

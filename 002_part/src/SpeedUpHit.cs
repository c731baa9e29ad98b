/*
 * On entering a trigger collider tagged pinRight or pinLeft, calls
 * MouseControll.instance.faceRight2 or faceLeft2, but only while Config.SUPER_SPEED is true.
 */
using UnityEngine;

public class SpeedUpHit : MonoBehaviour
{
	public void OnTriggerEnter(Collider hit)
	{
		// A collider has one tag, so at most one of these two calls runs per contact.
		if(hit.tag.Equals("pinRight")&& Config.SUPER_SPEED)MouseControll.instance.faceRight2();
		if (hit.tag.Equals("pinLeft") && Config.SUPER_SPEED)MouseControll.instance.faceLeft2();
	}

}

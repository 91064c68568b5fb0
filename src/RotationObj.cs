using UnityEngine;

/// <summary>
/// Spins at speed degrees per second; after a Change or an outside edit, speed eases back to
/// defspeed at 30% of its size per second.
/// </summary>
public class RotationObj : MonoBehaviour {

	bool isChange;
	public float speed;
	float defspeed;
	// Use this for initialization
	void Start () {
		defspeed = speed;
	}
	
	// Update is called once per frame
	void Update () {
		speed = Mathf.MoveTowards (speed, defspeed, Mathf.Abs(defspeed) * 0.3f * Time.smoothDeltaTime);
		transform.Rotate (new Vector3 (0, 0, speed * Time.smoothDeltaTime));
	}
	public void Change(){
		isChange = !isChange;
		defspeed=-defspeed;
	}
}

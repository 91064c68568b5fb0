/*
 * Base enemy: Unity's Start and Update forward to the overridable DoStart and DoUpdate hooks.
 */
using UnityEngine;

public class EControl : MonoBehaviour {
	public float[] ListPos;
	void Start(){
		DoStart ();
	}
	void Update(){
		DoUpdate ();
	}
	protected virtual void DoStart(){
	}
	protected virtual void DoUpdate(){
	}
	public virtual void hit(){
	}
	public virtual void hited(){
	}

}

/*
 * Moves an object toward endpos while isMove is true and toward startpos otherwise, at speed units
 * per second. It shifts the HingeJoint2D's connectedAnchor when _joint is set, and the local
 * position when it is not. With autoMove on, arriving at a point flips isMove, so the object
 * shuttles between the two points.
 */
using UnityEngine;

public class MoveObjControl : MonoBehaviour {
	public Vector2 startpos;
	public Vector2 endpos;
	public bool changeToAutoMove;
	public bool isMove;
	public float speed;
	public HingeJoint2D _joint;
	public bool autoMove;
	void Update () {


		if(_joint!=null){
			if(isMove){
				_joint.connectedAnchor=Vector2.MoveTowards(_joint.connectedAnchor, endpos, speed * Time.smoothDeltaTime);
				if(autoMove && _joint.connectedAnchor == endpos){
					isMove=false;
				}
			}else{
				_joint.connectedAnchor=Vector2.MoveTowards(_joint.connectedAnchor, startpos, speed * Time.smoothDeltaTime);
				if(autoMove && _joint.connectedAnchor == startpos){
					isMove=true;
				}
			}
		}else{
			if(isMove){
				// endpos converts to a Vector3 with z = 0, so local z is also driven to 0, while
				// the arrival test checks only x and y with Mathf.Approximately.
				transform.localPosition=Vector3.MoveTowards (transform.localPosition, endpos, speed * Time.smoothDeltaTime);
				if(autoMove){
					if(Mathf.Approximately(transform.localPosition.x,endpos.x)){
						if(Mathf.Approximately(transform.localPosition.y,endpos.y)){
							isMove=false;
						}
					}
				}
			}else{
				transform.localPosition=Vector3.MoveTowards (transform.localPosition, startpos, speed * Time.smoothDeltaTime);
				if(autoMove){
					if(Mathf.Approximately(transform.localPosition.x,startpos.x)){
						if(Mathf.Approximately(transform.localPosition.y,startpos.y)){
							isMove=true;
						}
					}
				}
			}
		}
	}
}

/*
 * A hopping enemy that rolls at speed × direction, jumps 1.5 s after start and after each landing,
 * and dies on its second hit. DoStart schedules the first Jump, and OnCollisionEnter2D reschedules
 * it on touchdown, so each jump waits for a landing. Death spawns EfDes, adds 300 score and
 * notifies Boss2Control when one exists.
 */
using UnityEngine;

public class E3Control : EControl {



	public float speed;
	public Rigidbody2D rb2d;
	public int direction;
	public SpriteRenderer render;
	public GameObject EfDes;
	public float hightJump;
	private float hp;
	private bool isGround = true;
	protected override void DoStart(){
		base.DoStart ();
		if (isGround) {
			Invoke ("Jump", 1.5f);
		}
		hp = 2f;
	}
	protected override void DoUpdate(){
		base.DoUpdate();
		rb2d.angularVelocity = speed * direction;
		if (ListPos.Length > 0) {
			// Bounds reverse direction only while grounded; the clamp applies in the air too.
			if (isGround) {
				if (transform.position.x <= ListPos [0]) {
						direction = -1;
				} else if (transform.position.x >= ListPos [1]) {
						direction = 1;
				}
			}
				transform.position = new Vector3 (Mathf.Clamp (transform.position.x, ListPos [0], ListPos [1]), transform.position.y, transform.position.z);
		}
	}
	public override void hit(){
		base.hit ();
		hp--;
		if (hp <= 0) {
			Destroy (gameObject);
			Instantiate (EfDes, transform.position, transform.rotation);
			AudioControl.Instance.OpenSound ("e1die");
			GameManagerDemo.Instance.ChangeScore (300);

			if(Boss2Control.Instance != null){
				
				Boss2Control.Instance.EnenCheck();
			}


		}
	}
	void Jump(){
		rb2d.velocity = new Vector2 (direction * -1.5f, hightJump);
		isGround = false;
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.enabled) {
			if (!Mathf.Approximately (col.contacts [0].normal.y, 1f)) {
				direction = -(int)Mathf.Sign (col.contacts [0].normal.x);
			} else if (!isGround) {
				// A landing counts only when the body is not rising; CancelInvoke prevents a
				// second pending Jump.
				if (rb2d.velocity.y <= 0.1f) {
					isGround = true;
					CancelInvoke ("Jump");
					Invoke ("Jump", 1.5f);
				}
			}
			if (col.gameObject.tag == "cua") {
				// Setting hp to 1 makes this hit fatal.
				hp = 1;
				hit ();
			}
		}
	}
}

/*
 * A rolling enemy that spins its Rigidbody2D at speed × direction each frame and patrols between
 * the ListPos bounds. When it finds something on layer mask 256 within 3.5 units sideways, it
 * speeds up, turns toward it and explodes three seconds later through hited. A call to hit from
 * outside instead stops the roll and starts the same fuse. Once isattack is set, detection and
 * patrolling stop.
 */
using UnityEngine;

public class E2Control :EControl {

	private bool isattack;
	public float speed;
	public Rigidbody2D rb2d;
	public int direction;
	public SpriteRenderer render;
	public GameObject EfDes;
	public GameObject  effNo;
	protected override void DoUpdate(){
		base.DoUpdate();
		if (isattack) {
			rb2d.angularVelocity = speed * direction;
		} else {
			rb2d.angularVelocity = speed * direction;
			if (direction != 0) {
				// Casts along x opposite the sign of direction; when direction is 0, the branch
				// below tries left, then right.
				RaycastHit2D hit = Physics2D.Raycast (transform.position, new Vector2 (-1 * Mathf.Sign (direction), 0), 3.5f, 256);
				if (hit.collider != null) {
					isattack = true;

					if (speed != 0) {
						// Speed triples, so 200 becomes 600; a stopped body gets 600 outright.
						speed *= 3;
					} else {
						speed = 600;
					}
					// Faces the hit: a target to the right (own x ≤ its x) gives direction -1.
					if (transform.position.x <= hit.transform.position.x) {
						direction = -1;
					} else if (transform.position.x >= hit.transform.position.x) {
						direction = 1;
					}
					Invoke ("hited", 3f);
					             
				}
			}else{
				RaycastHit2D hit = Physics2D.Raycast (transform.position, new Vector2 (-1, 0), 3.5f, 256);
				if (hit.collider != null) {
					isattack = true;
				
					if (speed != 0) {
						speed *= 3;
					} else {
						speed = 600;
					}
					if (transform.position.x <= hit.transform.position.x) {
						direction = -1;
					} else if (transform.position.x >= hit.transform.position.x) {
						direction = 1;
					}
					Invoke ("hited", 3f);

				}else{
					RaycastHit2D hit2 = Physics2D.Raycast (transform.position, new Vector2 (1, 0), 3.5f, 256);
					if (hit2.collider != null) {
						isattack = true;

						if (speed != 0) {
							speed *= 3;
						} else {
							speed = 600;
						}
						if (transform.position.x <= hit2.transform.position.x) {
							direction = -1;
						} else if (transform.position.x >= hit2.transform.position.x) {
							direction = 1;
						}
						Invoke ("hited", 3f);

					}
				}
			}
			// Needs both ListPos[0] (min x) and ListPos[1] (max x); reaching either end reverses
			// direction, and the clamp keeps the body inside.
			if (ListPos.Length > 0) {
				if (transform.position.x <= ListPos [0]) {
						direction = -1;
				} else if (transform.position.x >= ListPos [1]) {
						direction = 1;
				}
				transform.position = new Vector3 (Mathf.Clamp (transform.position.x, ListPos [0], ListPos [1]), transform.position.y, transform.position.z);
			}
		}

	}
	public override void hit(){
		base.hit ();
		if (!isattack) {
			isattack = true;
			rb2d.angularVelocity = speed * direction;
			// With speed zeroed, the attack branch of DoUpdate sets angular velocity to 0 while
			// the fuse runs.
			speed = 0;
			direction = 0;
			Invoke ("hited", 3f);
		}
	}
	public override void hited(){
		base.hited ();
		Collider2D col = Physics2D.OverlapCircle(transform.position, 0.8f, 256);
		if(col != null)
		{	
			PlayerControl.Instance.hp = 1;
			PlayerControl.Instance.Die();

		}
		// Destroy takes effect after this frame, so transform.position is still valid for the
		// effect spawned below.
		Destroy (gameObject);
		Instantiate(effNo, transform.position, Quaternion.identity);
		AudioControl.Instance.OpenSound ("eexplo");
		GameManagerDemo.Instance.ChangeScore (300);
		if(Boss1Control.Instance != null){
			Boss1Control.Instance.invokeMoveOut();
			Collider2D col2 = Physics2D.OverlapCircle(transform.position, 0.8f, 1024);
			if(col2 != null)
			{	
				
				Boss1Control.Instance.CallHit();
				
			}
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.enabled) {
			// A contact normal that is not straight up means a side hit; direction takes the
			// opposite sign of the normal's x.
			if (!Mathf.Approximately(col.contacts[0].normal.y, 1f)){
				direction = -(int)Mathf.Sign(col.contacts[0].normal.x);
			}
			if (col.gameObject.tag == "cua") {
			
				hited ();
			}
		}
	}
}

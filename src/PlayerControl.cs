/*
 * Drives the player ball. Update reads the arrow keys or the on-screen button flags, applies
 * horizontal force through MoveMent, and damages the ball when its center overlaps a
 * "ground"-tagged collider. Collision callbacks set isGround, StayObj, the parent transform and
 * Pushvelocity, which MoveMent and OnJumpBt then read. Damage goes through hit or Die, which lower
 * hp and update HpControl. At zero hp they either call Hs once when isFreeHs is set or play the
 * death animation. PosHs holds the respawn point, set in Start and moved by checkpoint triggers.
 */
using UnityEngine;
using Spine.Unity;
public class PlayerControl: MonoBehaviour {
	public static PlayerControl Instance;
	public SkeletonAnimator _skeani;
	public Animator animator;
	int indexAni;
	public RuntimeAnimatorController[] animatorController;
	public SkeletonDataAsset[] skeletonData;
	Rigidbody2D rb2d;
	float SpeedX;
	float maxX;
	public float clampX, ScaleRotation, velocity, hightJump;
	public GameObject EffDie,effStar;
	public int hp;
	private bool isMoveLeft, isMoveRight;
	public bool isGround;
	private Vector3 PosHs;
	GameObject StayObj;
	public Vector2 Pushvelocity;
	public GameObject tim;
	bool isFreeHs;
	bool canDoubleJump;
	bool isDouble;
	void Awake(){
		rb2d = GetComponent <Rigidbody2D>();
		// Set in Awake so it is assigned before any Start method in the scene runs.
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		hp = 3;
		// The stored "slnv" value picks per-character stats here and, below, the skeleton and
		// animator assets; values without a case keep the inspector settings.
		switch(PlayerPrefs.GetInt ("slnv")){
		case 0:
			break;
		case 1:
			clampX=4.8f;
			break;
		case 2:
			hightJump=5.1f;
			break;
		case 3:
			hp=2;
			isFreeHs=true;
			break;
		case 4:
			hp=4;
			break;
		case 5:
			canDoubleJump=true;
			break;
		case 6:
			hp=5;
			break;
		case 7:
			isFreeHs=true;
			break;
		}
		// HpControl gets hp after the switch, so case 3 starts with 2 points and case 6 with 5.
		HpControl.Instance.CreateHp (hp, tim);
		indexAni = PlayerPrefs.GetInt ("slnv");
		PosHs = transform.position;
		// Half-width of the band allowed around the camera; an orthographicSize of 6 gives 6 * 12
		// / 7.2 = 10 units either side.
		maxX = Camera.main.orthographicSize * 12 / 7.2f;
		// The same index must be valid in both skeletonData and animatorController.
		_skeani.skeletonDataAsset = skeletonData [indexAni];
		animator.runtimeAnimatorController = animatorController [indexAni];
		_skeani.Initialize (true);
		animator.Play ("BallIdle",0,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(hp>0 && Time.time!=0){
			// The mask ~((1<<8)|(1<<9)) checks every layer except 8 and 9; each overlapping
			// "ground" collider calls hit, so two in one frame cost two points.
			Collider2D[] objcheck = Physics2D.OverlapCircleAll (this.transform.position, 0.15f, ~((1<<8)|(1<<9)));
			if(objcheck.Length>0){
				for(int i=0; i<objcheck.Length; i++){
					if (objcheck [i].gameObject.tag == "ground") {
						hit ();
					}
				}
			}
		}
		// Falling faster than 0.1 with no supporting object recorded clears isGround, so rolling
		// off a ledge removes the normal jump.
		if(rb2d.velocity.y<-0.1f && StayObj==null){
			isGround=false;
		}
		// Keyboard input wins over the on-screen button flags, and left wins over right.
		if(Input.GetKey(KeyCode.LeftArrow)){
			SpeedX=-1f;
		}else if(Input.GetKey(KeyCode.RightArrow)){
			SpeedX=1f;
		}else if(isMoveLeft){
			SpeedX=-1;
		}else if(isMoveRight){
			SpeedX=1;
		}else{
			SpeedX=0;
		}
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			OnJumpBt ();
		}
		MoveMent (SpeedX);
	}
	void MoveMent(float speedx){
		if (hp > 0) {
			// Speed builds by speedx * velocity each frame, then is clamped to a band shifted by
			// Pushvelocity.x; clampX 4.8 and Pushvelocity.x 2 give -2.8 to 6.8.
			rb2d.velocity += new Vector2 (speedx * velocity, 0);
			rb2d.velocity = new Vector2 (Mathf.Clamp (rb2d.velocity.x, -clampX + Pushvelocity.x, clampX + Pushvelocity.x), rb2d.velocity.y);
			if (speedx != 0) {
				rb2d.angularVelocity = (rb2d.velocity.x * ScaleRotation);
			} else {
				if(StayObj!=null){
					// With no input while resting on an object, velocity eases toward Pushvelocity
					// at 1 unit per second, so a "xichdua" surface carries the ball.
					rb2d.velocity=Vector2.MoveTowards(rb2d.velocity,Pushvelocity,1*Time.smoothDeltaTime);
				}
			}
			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, Camera.main.transform.position.x - maxX, Camera.main.transform.position.x + maxX), transform.position.y, transform.position.z);
		}
	}
	public void OnJumpBt(){
		if (hp > 0) {
			// A grounded jump sets vertical speed to hightJump; with canDoubleJump, one airborne
			// jump of 2.6 is allowed until landing or a bounce clears isDouble.
			if(isGround){
				isGround=false;
				AudioControl.Instance.OpenSound ("jump");
				rb2d.velocity = new Vector2 (rb2d.velocity.x, hightJump);		
			}else if(canDoubleJump && isDouble==false){
				isDouble=true;
				AudioControl.Instance.OpenSound ("jump");
				rb2d.velocity = new Vector2 (rb2d.velocity.x, 2.6f);		
			}
		}
	}
	public void OnLeftBt(){
		isMoveLeft=true;
	}
	public void OutLeftBt(){
		isMoveLeft=false;
	}
	public void OnRightBt(){
		isMoveRight=true;
	}
	public void OutRightBt(){
		isMoveRight=false;
	}
	/// <summary>
	/// Unlike hit, Die lowers hp even at zero, and while hp stays above zero it returns ball and
	/// camera to PosHs.
	/// </summary>
	public void Die(){
		hp--;
		if(hp>=0){
			HpControl.Instance.ChangeHp (hp);
			AudioControl.Instance.OpenSound ("hitpl");
		}
		if(hp<=0){
			if (isFreeHs) {
				isFreeHs=false;
				Hs ();
			} else {
				AudioControl.Instance.OpenSound ("diepl");
				rb2d.isKinematic = true;
				rb2d.velocity = Vector2.zero;
				rb2d.angularVelocity = 0;
				transform.eulerAngles = Vector2.zero;
				animator.Play ("BallDie", 0, 0);
			}
		}else{
			// Setting both the smoothing target and the camera makes the view jump to the respawn
			// point rather than slide there.
			DeadzoneCamera.Instance.smoothPos = new Vector3 (PosHs.x, PosHs.y, -10);
			Camera.main.transform.position = new Vector3 (PosHs.x, PosHs.y, -10);
			transform.position = PosHs;
			rb2d.velocity = Vector2.zero;
			GameManagerDemo.Instance.CheckBi ();
		}
	}
	public void OnIdle(){
		// Integer Random.Range excludes the upper bound, so "Balldau" plays on about one call in
		// three.
		if(UnityEngine.Random.Range(0,3)==0){
			animator.Play ("Balldau",0,0);
		}
	}
	public void CallEndDie(){
		gameObject.SetActive (false);
		Instantiate (EffDie, transform.position, Quaternion.identity);
	}
	public void hit(){
		// The hp > 0 guard makes hits after death do nothing.
		if(hp>0){
			hp--;
			if(hp>=0){
				HpControl.Instance.ChangeHp (hp);
				AudioControl.Instance.OpenSound ("hitpl");
				animator.Play ("Hitted", 0, 0);
			}
			if(hp<=0){
				if (isFreeHs) {
					isFreeHs=false;
					Hs ();
				} else {
					AudioControl.Instance.OpenSound ("diepl");
					rb2d.isKinematic = true;
					rb2d.angularVelocity = 0;
					transform.eulerAngles = Vector2.zero;
					rb2d.velocity = Vector2.zero;
					animator.Play ("BallDie", 0, 0);
				}
			}
		}
	}
	/// <summary>
	/// Restores the starting hp for "slnv" as Start does (2 for 3, 4 for 4, 5 for 6, otherwise 3),
	/// then reactivates the ball, clears kinematic mode and resets it to PosHs.
	/// </summary>
	public void Hs(){
		hp = 3;
		if (PlayerPrefs.GetInt ("slnv") == 3) {
			hp=2;
		}else if (PlayerPrefs.GetInt ("slnv") == 4) {
			hp=4;
		}else if(PlayerPrefs.GetInt ("slnv") == 6){
			hp=5;
		}
		gameObject.SetActive (true);
		rb2d.isKinematic = false;
		HpControl.Instance.ChangeHp (hp);
		DeadzoneCamera.Instance.smoothPos = new Vector3 (PosHs.x, PosHs.y, -10);
		Camera.main.transform.position = new Vector3 (PosHs.x, PosHs.y, -10);
		transform.position = PosHs;
		rb2d.velocity = Vector2.zero;
		GameManagerDemo.Instance.CheckBi ();
	}
	void OnCollisionEnter2D(Collision2D col){
		if(col.enabled){
			// A single contact more than 0.05 below the ball's center counts as landing, and the
			// ball is parented to the other object's parent.
			if(col.contacts.Length==1){
				
				if(col.contacts[0].point.y < transform.position.y -0.05f){
					transform.parent=col.transform.parent;
					isGround=true;
					isDouble=false;
					if(col.gameObject.tag=="dungdua"){
						// Mass drops to 1 on "dungdua", and OnCollisionExit2D restores it to 6.
						rb2d.mass=1;
					}
					if(col.gameObject.tag=="xichdua"){
						Pushvelocity=col.transform.right*20*col.gameObject.GetComponent<xichMeshControl> ().speed;
					}else{
						Pushvelocity=Vector2.zero;
					}
					// StayObj keeps the first supporting object until OnCollisionExit2D sees that
					// same object leave.
					if(StayObj==null){
						StayObj=col.gameObject;
					}
				}
			}
			if(col.gameObject.tag=="enemy"){
				// Coming down on an enemy from more than 0.11 above its center, rising no faster
				// than 1, damages it and bounces at 4; otherwise the ball is hit and knocked 1.2
				// sideways away.
				if(transform.position.y-0.11f > col.transform.position.y){
					if (rb2d.velocity.y <= 1f) {
						col.gameObject.GetComponent<EControl> ().hit ();
						rb2d.velocity = new Vector2 (rb2d.velocity.x, 4f);
						isGround = false;
						isDouble=false;
					} else {
						isGround = false;
						rb2d.velocity = new Vector2 (Mathf.Sign (transform.position.x - col.transform.position.x) * 1.2f, 4f);
						hit ();
						col.gameObject.GetComponent<EControl> ().hited ();
						isDouble=false;
					}
				}else{
					isGround=false;
					isDouble=false;
					rb2d.velocity=new Vector2(Mathf.Sign (transform.position.x-col.transform.position.x)*1.2f,4f);
					hit ();	
					col.gameObject.GetComponent<EControl> ().hited ();
				}
			}
			if(col.gameObject.tag=="boss1"){
				col.gameObject.GetComponent<BControl> ().hit ();
				rb2d.velocity = new Vector2 (rb2d.velocity.x, 4f);
				isGround = false;
				isDouble=false;
			}
			// Setting hp to 1 makes the following hit lethal, leaving only the isFreeHs revival.
			if (col.gameObject.tag == "cua") {
				hp=1;
				hit ();
			}
		}
	}
	void OnCollisionStay2D(Collision2D col){
		if(col.enabled){
			if(col.contacts.Length==1){
				// Ground is re-confirmed only while vertical speed is under 0.1, so rising after a
				// jump does not set isGround again.
				if(rb2d.velocity.y<0.1f){
					if(col.contacts[0].point.y < transform.position.y -0.05f){
						isGround=true;
						isDouble=false;
						if(StayObj==null){
							StayObj=col.gameObject;
						}
						if(col.gameObject.tag=="xichdua"){
							Pushvelocity=col.transform.right*20*col.gameObject.GetComponent<xichMeshControl> ().speed;
						}else{
							Pushvelocity=Vector2.zero;
						}
					}
				}
			}
		}
	}
	void OnCollisionExit2D(Collision2D col){
		if(col.gameObject.tag=="dungdua"){
			transform.parent=null;
			rb2d.mass=6;
		}
		if(StayObj==col.gameObject){
			StayObj=null;
		}
		// Clears parenting when the object being left is the current parent.
		if(this.transform.parent!=null && col.gameObject==this.transform.parent.gameObject){
			this.transform.parent=null;

		}
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Finish"){
			GameManagerDemo.Instance.WinCall ();
			AudioControl.Instance.OpenSound ("win");
		}
		if(col.gameObject.tag=="checkpoin"){
			// Later Die and Hs calls respawn the ball here.
			PosHs=col.transform.position;
			col.gameObject.GetComponent<Animator> ().Play ("flagmove");
			AudioControl.Instance.OpenSound("checkpoint");
		}
		if(col.gameObject.tag=="die"){
			Die ();
			AudioControl.Instance.OpenSound ("diedie");
		}
		if(col.gameObject.tag=="star"){
			Destroy (col.gameObject);
			AudioControl.Instance.OpenSound ("star");
			Instantiate (effStar,col.transform.position,Quaternion.identity);
			GameManagerDemo.Instance.ChangeScore (100);
		}
	}
}

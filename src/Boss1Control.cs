/*
 * Runs the first boss as a jump, attack and roll cycle. Start schedules Attack, which makes the
 * boss jump, and the landing collision calls CallAttack. Above 3 hp a landing plays the CallDapCao
 * plate sweep, and at 3 hp or less the first landing plays the longer CallDapThap pattern. Both of
 * these then start a roll one second later through invokeMoveOut, and once Attack3First is set a
 * landing spawns an E2 instead. Update rolls the boss while isRun is true, wraps it across the
 * edges and stops it near the middle to schedule the next Attack. bossState decides whether hit()
 * hurts the player or costs the boss a point of hp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss1Control : BControl
{
    public dapControl[] _dap;
    /// <summary>
    /// Assigned in Awake, so it points at whichever Boss1Control woke last.
    /// </summary>
    public static Boss1Control Instance;
    public int hp;
    public Animator _ani;
    public Rigidbody2D rb2d;
    public float hightJump;
    bool isJump = false;
    bool Attack3First = false; //cho luc con 3 hp
    public GameObject E2;
    float direction;
    public float speed;
    bool isCheck = false; // dang kiem tra gia tri X; 
    bool isRun = false; // cho phep Boss chay ngang
    public hpBossControl _hpb;
    public GameObject EffDes;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Only the first jump is scheduled here; every later Attack is invoked by Update when a
        // roll stops near the centre.
        Invoke("Attack", 1f);
        _hpb.ChangeHp(hp);
    }

    // Update is called once per frame
    void Update()
    {
        // The roll goes on until one of the stop checks below clears isRun, and angularVelocity is
        // set again each frame.
        if (isRun)
        {
            // The boss travels by spinning its body.
            rb2d.angularVelocity = speed * direction;
            // Only at exactly 3 hp before Attack3First is set: the roll halts once |x| passes 5.3,
            // so the boss waits near an edge without scheduling an Attack, and CallDapThap's final
            // isRun restarts it.
            if (hp == 3 && !Attack3First)
            {
                if (Mathf.Abs(this.transform.position.x) > 5.3f)
                {
                    Attack3First = true;
                    isRun = false;
                }
            }
            // Wraps the boss to the opposite side. Leaving past -6 puts it at 5.8 and leaving past
            // 6 puts it at -5.8, and isCheck turns on the stop test.
            if (this.transform.position.x < -6f)
            {
                this.transform.position = new Vector2(5.8f, this.transform.position.y);
                if (hp > 3) _ani.Play("yellow");
                isCheck = true;
            }
            else if (this.transform.position.x > 6f)
            {
                this.transform.position = new Vector2(-5.8f, this.transform.position.y);
                if (hp > 3) _ani.Play("yellow");
                isCheck = true;
            }
            // After a wrap the boss keeps rolling inward. For example, reappearing at -5.8 it
            // stops on the first frame with x above -3.2, and Attack follows 1.5 s later.
            if (isCheck)
            {
                if (this.transform.position.x > 0f)
                {
                    if (this.transform.position.x < 3.2f)
                    {
                        isRun = false;
                        isCheck = false;
                        rb2d.angularVelocity = 0;
                        Invoke("Attack", 1.5f);
                    }
                }
                else if (this.transform.position.x < 0f)
                {
                    if (this.transform.position.x > -3.2f)
                    {
                        isRun = false;
                        isCheck = false;
                        rb2d.angularVelocity = 0;
                        Invoke("Attack", 1.5f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only idle and canhit states react here: idle hurts the player, canhit costs the boss one hp
    /// and moves it to the hit state, and other states do nothing.
    /// </summary>
    public override void hit()
    {
        base.hit();
        if (bossState == BossState.idle)
        {
            // mat mau bi danh vao
            PlayerControl.Instance.hit();
        }
        else if (bossState == BossState.canhit)
        {

            // Layer 0 and normalized time 0 restart the clip even if it is already playing.
            _ani.Play("hit", 0,0);
            hp--;
            _hpb.ChangeHp(hp);
            bossState = BossState.hit;

            if (hp <= 0)
            {
                bossState = BossState.die;
                // Destroy takes effect at the end of the frame, so the transform can still be read
                // for the effect spawned on the next line.
                Destroy(this.gameObject);
                Instantiate(EffDes, this.transform.position, this.transform.rotation);
            }
        }
    }
    
    /// <summary>
    /// Applies the same damage as the canhit branch of hit(), but without checking bossState.
    /// </summary>
    public void CallHit()
    {
        _ani.Play("hit", 0, 0);
        hp--;
        _hpb.ChangeHp(hp);
        bossState = BossState.hit;

        if (hp <= 0)
        {
            bossState = BossState.die;
            Destroy(this.gameObject);
            Instantiate(EffDes, this.transform.position, this.transform.rotation);
        }
    }
    /// <summary>
    /// These three only set bossState, which is the value hit() tests to pick between hurting the
    /// player and taking damage.
    /// </summary>
    void OnIdle()
    {
        bossState = BossState.idle;
    }

    void OnCanHit()
    {
        bossState = BossState.canhit;
    }

    void OnHit()
    {
        bossState = BossState.hit;
    }
    void Attack()
    {
        _ani.Play("idle");
        // Keeps the horizontal velocity and sets the vertical speed to hightJump. isJump makes the
        // next collision count as a landing.
        rb2d.velocity = new Vector2(rb2d.velocity.x, hightJump);
        isJump = true;
        
    }
    /// <summary>
    /// Any collision while isJump is true counts as a landing, and clearing isJump first makes it
    /// trigger CallAttack only once per jump.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (isJump)
        {
            isJump = false;
            CallAttack();
        }
    }
    /// <summary>
    /// Picks the attack by hp. For example, hp 5 gives the plate sweep, hp 3 before Attack3First
    /// gives CallDapThap, and hp 3 after it gives an E2 spawn with no roll scheduled.
    /// </summary>
    void CallAttack()
    {
        if (hp > 3)
        {
            StartCoroutine(CallDapCao());
            invokeMoveOut();
        }
        else
        {
            if (Attack3First == false)
            {
                StartCoroutine(CallDapThap());
                invokeMoveOut();
            }
            else
            {
                CallEnemyCon();
            }
        }
    }
    public void invokeMoveOut()
    {
        Invoke("CallMoveOut", 1f);
    }
    /// <summary>
    /// The direction sign comes from the side of x = 0 the boss is on, and Update's wrap checks
    /// bring it back in from the other side.
    /// </summary>
    public void CallMoveOut()
    {
        if (this.transform.position.x > 0f)
        {
            direction = -1f;
        }
        else
        {
            direction = 1f;
        }
        isRun = true;
    }
    /// <summary>
    /// E2 appears on the side opposite the boss relative to the camera: at x 5.58 with direction 1
    /// when the boss is left of the camera, otherwise at -5.58 with direction -1.
    /// </summary>
    void CallEnemyCon()
    {
        GameObject _E2 = Instantiate(E2);
        if(this.transform.position.x < Camera.main.transform.position.x)
        {
            _E2.transform.position = new Vector3(5.58f, -0.6f);
            _E2.GetComponent<E2Control>().direction = 1;
        }
        else
        {
            _E2.transform.position = new Vector3(-5.58f, -0.6f);
            _E2.GetComponent<E2Control>().direction = -1;
        }
    }
    /// <summary>
    /// Left of the camera the plates fire from the last index down to 1, otherwise from 0 up to
    /// Length-2. Each one runs Change, then Outchange 0.1 s later, with 0.2 s before the next, so
    /// eight plates take about 2.1 s.
    /// </summary>
    IEnumerator CallDapCao()
    {
        if(this.transform.position.x < Camera.main.transform.position.x)
        {
            for (var i = _dap.Length - 1; i > 0; i--)
            {
                yield return new WaitForSeconds(.2f);
                _dap[i].Change();
                yield return new WaitForSeconds(.1f);
                _dap[i].Outchange();
            }
        }
        else
        {
            for (var i = 0; i < _dap.Length -1; i++)
            {
                yield return new WaitForSeconds(.2f);
                _dap[i].Change();
                yield return new WaitForSeconds(.1f);
                _dap[i].Outchange();
            }
        }
    }

    /// <summary>
    /// Uses fixed indices up to 7, so _dap needs at least eight entries. The waves go: plates 4 and
    /// 3, then even indices, then odd indices, then 0 to 2 and 5 to 7. Each wave pulses for 0.1 s
    /// and is followed by a 2.9 s pause, for about 12.5 s in total.
    /// </summary>
    IEnumerator CallDapThap()
    {
        yield return new WaitForSeconds(0.5f);
        _dap[4].Change();
        _dap[3].Change();
        yield return new WaitForSeconds(0.1f);
        _dap[4].Outchange();
        _dap[3].Outchange();
        yield return new WaitForSeconds(2.9f);


        for (var i = 0; i < _dap.Length; i++)
        {
            if (i % 2 == 0)
            {
                _dap[i].Change();
            }
        }
        yield return new WaitForSeconds(0.1f);
        for (var i = 0; i < _dap.Length; i++)
        {
            if (i % 2 == 0)
            {
                _dap[i].Outchange();
            }
        }
        yield return new WaitForSeconds(2.9f);

        for (var i = 0; i < _dap.Length; i++)
        {
            if (i % 2 == 1)
            {
                _dap[i].Change();
            }
        }
        yield return new WaitForSeconds(0.1f);
        for (var i = 0; i < _dap.Length; i++)
        {
            if (i % 2 == 1)
            {
                _dap[i].Outchange();
            }
        }
        yield return new WaitForSeconds(2.9f);

        _dap[0].Change();
        _dap[1].Change();
        _dap[2].Change();
        _dap[5].Change();
        _dap[6].Change();
        _dap[7].Change();
        yield return new WaitForSeconds(0.1f);
        _dap[0].Outchange();
        _dap[1].Outchange();
        _dap[2].Outchange();
        _dap[5].Outchange();
        _dap[6].Outchange();
        _dap[7].Outchange();
        yield return new WaitForSeconds(2.9f);
        // Restarts the roll that the hp == 3 check in Update parked near the edge.
        isRun = true;
    }
}

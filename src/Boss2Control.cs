/*
 * Runs the second boss as a state machine in bossState. DoStart calls Callrun, which sets the run
 * state and schedules a hop. While running, DoUpdate rolls the boss until it reaches the LimitPos
 * bound for its direction, then calls Attack, or sets canAttack if it is still airborne. Every
 * landing goes through EndAttack. During a run it schedules the next hop or fires the deferred
 * Attack. After an Attack it opens CuaPhai or CuaTrai objects (hp 6 to 4) or spawns E clones (hp 3
 * or less), counts them in countEnemy, and makes the boss hittable. EnenCheck counts enemies down
 * and calls Callrun again when none remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss2Control : BControl
{
    public static Boss2Control Instance;
    public hpBossControl _hpb;
    public int hp;
    public float[] LimitPos;
    public GameObject[] CuaPhai;
    public GameObject[] CuaTrai;
    int countEnemy; //so luong enemy con tren man hinh
    int CountCreateE; // khi hp ==3, 3 con tu sat
    bool IsJump;
    bool canAttack; // canh de dong bo voi attack dang lai
    bool callJump;// bien tranh CancelInvoke khi dang goi Jump
    public Rigidbody2D rb2d;
    public Animator _ani;
    public float hightJump;
    public GameObject E; // prefab quai tu` sat
    public GameObject EffDes;
    private void Awake()
    {
        Instance = this;
    }

    public float speed;
    public float direction;
    #region
    /// <summary>
    /// Callrun schedules the first hop one second after start and picks the roll direction.
    /// </summary>
    protected override void DoStart()
    {
        base.DoStart();
        Callrun();
        _hpb.ChangeHp(hp);
    }

    protected override void DoUpdate()
    {
        base.DoUpdate();
        // With direction 1 the stop bound is LimitPos[0], and with -1 it is LimitPos[1]. Reaching
        // it in mid-air sets canAttack, so EndAttack fires the Attack on landing instead of here.
        if (bossState == BossState.run)
        {
            rb2d.angularVelocity = speed * direction;
            if (direction == 1)
            {
                if (this.transform.position.x <= LimitPos[0])
                {
                    if (IsJump)
                    {
                        canAttack = true;
                    }
                    else
                    {
                        Attack();
                        
                    }
                }
            }
            else
            {
                if (this.transform.position.x >= LimitPos[1])
                {
                    if (IsJump)
                    {
                        canAttack = true;
                    }
                    else
                    {
                        Attack();
                    }
                }
            }

        }
        // Runs every frame in every state, so x never leaves [LimitPos[0], LimitPos[1]]. LimitPos
        // needs at least two entries.
        this.transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, LimitPos[0], LimitPos[1]), this.transform.position.y, this.transform.position.z);
    }
    #endregion
    /// <summary>
    /// Switching to idle ends the run state, so the next landing takes the hp-based branch of
    /// EndAttack rather than the hop branch.
    /// </summary>
    void Attack()
    {
        if (!IsJump)
        {
            bossState = BossState.idle;
            IsJump = true;
            rb2d.velocity = new Vector2(rb2d.velocity.x, hightJump);
        }
        
    }
    /// <summary>
    /// Clears callJump so EndAttack may schedule another hop after this one lands.
    /// </summary>
    void CallJump()
    {
        callJump = false;
        IsJump = true;
        rb2d.velocity = new Vector2(rb2d.velocity.x, hightJump);
    }
    /// <summary>
    /// Idle and run hurt the player. Canhit costs one hp and moves the boss to hit, and at 0 hp the
    /// boss dies with EffDes spawned at its last position.
    /// </summary>
    public override void hit()
    {
        base.hit();
        if (bossState == BossState.idle || bossState == BossState.run)
        {
            // mat mau bi danh vao
            PlayerControl.Instance.hit();
        }
        else if (bossState == BossState.canhit)
        {
            callJump = false;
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
        else if (bossState == BossState.run)
        {
            direction *= -1;
        }
    }

    /// <summary>
    /// Returns the boss to idle with the idle clip restarted, and re-enters the run only when hp is
    /// 3 or less and CountCreateE is above 3.
    /// </summary>
    void OutTho()
    {
        bossState = BossState.idle;
        _ani.Play("idle", 0, 0);
        if (hp <= 3 && CountCreateE >3)
        {
            Callrun(); 
        }
    }
    /// <summary>
    /// Landings with IsJump false are ignored. The run branch returns early, so the hp branches
    /// below only run for a landing after Attack.
    /// </summary>
    void EndAttack()
    {
        if (IsJump)
        {
            // A landing during a run either performs the Attack deferred through canAttack or, if
            // no hop is pending, queues CallJump in 1 s. For example, a bound reached mid-air
            // gives an Attack on touchdown.
            if (bossState == BossState.run)
            {
                IsJump = false;
                if(canAttack) { canAttack = false; Attack(); }
                else  if (!callJump)
                {
                    callJump = true;
                    Invoke("CallJump", 1f);
                }
                return;
            }
            // At 6 hp one object opens on the boss's side, CuaPhai when x > 0 and CuaTrai
            // otherwise, and it adds one to countEnemy.
            if (hp == 6)
            {
                if (this.transform.position.x > 0)
                {
                   
                    CuaPhai[0].SetActive(true);
                    countEnemy++;
                    IsJump = false;
                }
                else
                {
                    CuaTrai[0].SetActive(true);
                    countEnemy++;
                    IsJump = false;
                }
                CallCanHit();
            }
            else if (hp == 5 || hp == 4)
            {
                // The coroutine opens two objects 4 s apart, and countEnemy rises by 2 over that
                // time.
                StartCoroutine(createCua());
                IsJump = false;
                CallCanHit();
            }
            else if (hp <= 3)
            {
                // While fewer than three E clones have been made, each landing spawns one. After
                // that the landing only makes the boss hittable.
                if (CountCreateE < 3)
                {
                    CreateE();
                }
                else CallCanHit();
            }
        }
    }
    /// <summary>
    /// Spawns one E above the player at y 3. Both counters rise together, so countEnemy only falls
    /// behind CountCreateE through EnenCheck.
    /// </summary>
    void CreateE()
    {
        CountCreateE++;
        countEnemy++;
        GameObject clone = Instantiate(E);
        clone.transform.position = new Vector2(PlayerControl.Instance.transform.position.x, 3f);
        // Random.Range with int bounds excludes 2, so the result is 0 or 1 and maps to 1 or -1.
        clone.GetComponent<E3Control>().direction = Random.Range(0, 2) == 1 ? -1 : 1;
        IsJump = false;
        OutTho();
        // If an enemy is already gone (say CountCreateE 2 but countEnemy 1), the count is lowered
        // and another Attack follows 0.8 s later.
        if (countEnemy < CountCreateE)
        {
            Invoke("Attack", 0.8f);
            CountCreateE--;
        }
    }
    /// <summary>
    /// Only contacts whose Collision2D.enabled is true count as landings.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.enabled)
        {
            EndAttack();
        }
    }

    /// <summary>
    /// Canhit is the only state in which hit() takes hp from this boss.
    /// </summary>
    void CallCanHit()
    {
        _ani.Play("yellow", 0, 0);
        bossState = BossState.canhit;
    }

    /// <summary>
    /// The direction is 1 when x &gt; 0 and -1 otherwise, and DoUpdate turns it into the sign of
    /// angularVelocity and the choice of stop bound.
    /// </summary>
    void Callrun()
    {
        bossState = BossState.run;
        Invoke("CallJump", 1f);
        if (this.transform.position.x > 0)
        {
            direction = 1;
        }
        else
        {
            direction = -1;
        }
    }
    /// <summary>
    /// Which array is used is decided once at the start from x, so both objects open on the same
    /// side even if the boss moves during the 4 s wait.
    /// </summary>
    IEnumerator createCua()
    {
        if (this.transform.position.x > 0)
        {
            CuaPhai[0].SetActive(true);
            countEnemy++;
            yield return new WaitForSeconds(4f);
            CuaPhai[1].SetActive(true);
            countEnemy += 1;
        }
        else
        {
            CuaTrai[0].SetActive(true);
            countEnemy++;
            yield return new WaitForSeconds(4f);
            CuaTrai[1].SetActive(true);
            countEnemy += 1;
        }
    }
    /// <summary>
    /// Each call lowers countEnemy by one. On reaching 0 the boss starts running again.
    /// </summary>
    public override void EnenCheck()
    {
        base.EnenCheck();
        countEnemy--;
        if(countEnemy == 0)
        {
            Callrun();
            if (CountCreateE == 3)
            {
                // Set right after Callrun once three E clones have been made.
                countEnemy = 4;
            }
        }
    }
}

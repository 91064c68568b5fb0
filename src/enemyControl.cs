/*
 * Enemy that rolls by setting angular velocity to speed times direction, kept between ListPos[0]
 * and ListPos[1] when bounds exist. Side contacts turn it around, and touching an object tagged
 * cua kills it: destroyed, an effect spawned, a sound played and 300 score added.
 */
using UnityEngine;

public class enemyControl : EControl {
    public float speed;
    public Rigidbody2D rb2d;
    public int direction;
    public SpriteRenderer render;
    public GameObject EfDes;
    protected override void DoUpdate()
    {
        base.DoUpdate();
        rb2d.angularVelocity = speed * direction;
        // A non-empty ListPos must hold at least two entries, since both ListPos[0] and ListPos[1]
        // are read.
        if(ListPos.Length > 0)
        {
            if(transform.position.x <= ListPos[0])
            {
                direction = -1;
            }else if(transform.position.x >= ListPos[1])
            {
                direction = 1;
            }
            transform.position = new Vector3(Mathf.Clamp(transform.position.x,ListPos[0],ListPos[1]), transform.position.y, transform.position.z);
        }//end kiem tra check
    }//uodate
    public override void hit()
    {
        base.hit();
        Destroy(gameObject);
        Instantiate(EfDes, transform.position, transform.rotation);
        AudioControl.Instance.OpenSound("e1die");
        GameManagerDemo.Instance.ChangeScore(300);
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.enabled)
        {
            // A normal y of 1 means ground below and leaves direction alone; otherwise normal x of
            // -1 gives direction 1.
            if (!Mathf.Approximately(col.contacts[0].normal.y, 1))
            {
                direction = -(int)Mathf.Sign(col.contacts[0].normal.x);
            }//end huong
            if (col.gameObject.tag == "cua")
            {
                hit();
            }
        }
    }
}

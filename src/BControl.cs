using UnityEngine;

/// <summary>
/// Base for both bosses. Unity's Start and Update only forward to DoStart and DoUpdate, so
/// subclasses override those instead.
/// </summary>
public class BControl : MonoBehaviour
{
    public enum BossState { idle = 0, canhit = 1, hit = 2, die = 3, run = 4 }
    protected BossState bossState;
    // Start is called before the first frame update
    void Start()
    {
        DoStart();
    }

    // Update is called once per frame
    void Update()
    {
        DoUpdate();
    }

    protected virtual void DoStart()
    {

    }

    protected virtual void DoUpdate()
    {

    }

    public virtual void hit()
    {

    }

    public virtual void EnenCheck()
    {

    }

    public virtual void InitCheck()
    {

    }
}

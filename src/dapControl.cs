/*
 * Moves trs back and forth between StartPos and EndPos in local space, outward at startSpeed and
 * back at endSpeed, but only while isdelay is set. Without congtac, motion starts after delay
 * seconds through Invoke and then loops for good. With congtac it waits for Change, which sets
 * isdelay and isOnCt; after Outchange clears isOnCt, the current cycle finishes and motion stops
 * once trs is back at StartPos.
 */
using UnityEngine;

public class dapControl : MonoBehaviour
{
    public Vector3 StartPos,EndPos;
    public float startSpeed,endSpeed;
    private bool isStart;
    public Transform trs;
    public float delay;
    private bool isdelay;
    public bool congtac;
    private bool isOnCt;
    void Start(){
        trs.localPosition = StartPos;
        isStart = true;
        if (!congtac)
        {
            // Invoke finds calldelay by its name string, so renaming the method silently stops the
            // start.
            Invoke("calldelay", delay);
        }
        else {
            isdelay = false;
        }

    }
    void Update(){
        if (isdelay)
        {
            if (isStart) {
                trs.localPosition = Vector3.MoveTowards(trs.localPosition,EndPos,startSpeed * Time.smoothDeltaTime);
                if (trs.localPosition == EndPos) {
                    isStart = false;
                }
            } else
            {
                trs.localPosition = Vector3.MoveTowards(trs.localPosition, StartPos, endSpeed * Time.smoothDeltaTime);
                if (trs.localPosition == StartPos)
                {
                    isStart = true;
                    if(!isOnCt && congtac) isdelay = false;
                }//if end
            }//else end
        }
    }//update end

    private void calldelay() {
        isdelay = true;
    }
    public void Change() {
        isdelay = true;
        isOnCt = true;
    }
    public void Outchange() {
        isOnCt = false;
    }
   

}

/*
 * Acts as a switch: when a collider tagged "congtac" enters this trigger, every linked mechanism
 * that is assigned is switched on, and when one exits they are switched off.
 */
using UnityEngine;

public class ContacControl : MonoBehaviour
{
    public MoveObjControl _move;
    public xichMeshControl _mesh;
    public RotationObj _rotation;
    public dapControl dap;
    public LazerControl _lazer;
    public TilingObject _tiling;
    public rotationContacControl _roll;
    public TilingObject[] Listtiling;
    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "congtac")
        { 
            if (_move != null)
            {
                // changeToAutoMove picks which flag of _move is toggled, autoMove or isMove, and
                // the exit handler applies the same choice.
                if (_move.changeToAutoMove)
                {
                    _move.autoMove = true;
                }
                else
                {
                    _move.isMove = true;
                }
            }
            if(_tiling != null) _tiling.isMove = true;
            // Listtiling is read without a null check, so it must be assigned, even if empty.
            if(Listtiling.Length > 0)
            {
                for (var i = 0; i < Listtiling.Length; i++)
                {
                    Listtiling[i].isMove = true;
                }
            }
            // _mesh is only changed on enter, and the exit handler leaves it alone.
            if (_mesh != null)
            {
                _mesh.Change();
            }
            if (_rotation != null)
            {
                // _rotation and _roll get Change on both enter and exit, so one enter and exit
                // pair calls it twice.
                _rotation.Change();
            }
            if (dap != null) dap.Change();
            if (_lazer != null) _lazer.checkRayCast = true;
            if (_roll != null)
            {
                _roll.Change();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Each exit acts by itself, with no count of how many congtac colliders are still inside.
        if (col.gameObject.tag == "congtac")
        {
            if (_move != null)
            {
                if (_move.changeToAutoMove)
                {
                    _move.autoMove = false;
                }
                else
                {
                    _move.isMove = false;
                }
            }
            if (_rotation != null)
            {
                _rotation.Change();
            }
            if (_tiling != null) _tiling.isMove = false;
            if (Listtiling.Length > 0)
            {
                for (var i = 0; i < Listtiling.Length; i++)
                {
                    Listtiling[i].isMove = false;
                }
            }
            if (_lazer != null) _lazer.checkRayCast = false;
            // dap gets Outchange here to match the Change it received on enter.
            if (dap != null) dap.Outchange();
            if (_roll != null)
            {
                _roll.Change();
            }
        }
    }
}

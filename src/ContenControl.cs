/*
 * Slides contnetView so that child number index lands where child 0 started. next and previous
 * step through indices 0 to 4 with wraparound and play the "bt" sound.
 */
using UnityEngine;

public class ContenControl : MonoBehaviour
{
    public int index = 0;
    public Transform contnetView;
    Vector3 StartPos;
    // Start is called before the first frame update
    void Start()
    {
        StartPos = contnetView.localPosition;

    }

    // Update is called once per frame
    void Update()
    {
        // Moving 0.5 of the way each frame halves the gap. For example, if child 2 sits 800 units
        // past child 0, the view eases toward StartPos minus 800.
        contnetView.localPosition = Vector3.Lerp(contnetView.localPosition, StartPos - (contnetView.GetChild(index).localPosition - contnetView.GetChild(0).localPosition), 0.5f);
    }
    public void next()
    {
        index++;
        AudioControl.Instance.OpenSound("bt");
        // Wraps after 4, so contnetView needs at least five children.
        if (index > 4)
        {
            index = 0;
        }
    }
    public void previous()
    {
        index--;
        AudioControl.Instance.OpenSound("bt");
        if (index < 0)
        {
            index = 4;
        }
    }
}

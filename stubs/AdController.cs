// Stand-in for the ad network's controller (not here), on the object tagged "UI": it logs the
// state it is told of and shows no ad.
using UnityEngine;

public class AdController : MonoBehaviour
{
    public void ChangeState()
    {
        Debug.Log("AdController: " + AdConstants.currentState);
    }
}

using UnityEngine;

/// <summary>
/// The store menu. Its purchases go through a billing service that is not part of this project.
/// </summary>
public class StoreMenuListener : MonoBehaviour
{
    public enum StoreMenuState
    {
        SELF_BUY
    }

    public static StoreMenuState state;
}

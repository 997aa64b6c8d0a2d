using UnityEngine;

/// <summary>
/// The item numbers that the menu player is rebuilt from.
/// </summary>
public class SetupMyPlayerScript : MonoBehaviour
{
    public static int beardNo;
    public static int moustacheNo;
    public static int hairNo;
    public static int gloveNo;
    public static int shortNo;
    public static int tattooNo;
    public static int skinNo;
}

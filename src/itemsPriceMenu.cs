using UnityEngine;

/// <summary>
/// Prices of the customization items: item n costs the value at index n-1, and item 1 is free.
/// Each pack holds 8 items.
/// </summary>
public class itemsPriceMenu : MonoBehaviour
{
    public static int[] glovePrice = { 0, 100, 150, 200, 250, 300, 400, 500 };
    public static int[] beardPrice = { 0, 150, 200, 250, 300, 350, 400, 500 };
    public static int[] hairPrice = { 0, 150, 200, 250, 300, 350, 400, 500 };
    public static int[] moustachePrice = { 0, 100, 150, 200, 250, 300, 350, 400 };
    public static int[] shortsPrice = { 0, 100, 150, 200, 250, 300, 400, 500 };
    public static int[] skinPrice = { 0, 200, 300, 400, 500, 600, 700, 800 };
    public static int[] tattoosPrice = { 0, 250, 300, 350, 400, 450, 500, 600 };
}

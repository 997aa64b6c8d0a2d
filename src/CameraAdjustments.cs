/*
 * Moves the attached camera toward a fixed close-up point picked by the static customization menu
 * state on editPlayerMenuListener, and back toward where it started in any other state. Start
 * records the start position. LateUpdate then eases toward the target each frame by a fraction of
 * the remaining distance, so the motion slows as it closes in and never lands exactly.
 */
using UnityEngine;

public class CameraAdjustments : MonoBehaviour
{
    public bool shouldTrack;

    Vector3 initialCameraPosition;
    Vector3 currentCameraPosition;
    Vector3 initialCameraAngles;

    public float distance = 1.0f;
    public float height = 0.04f;
    public float heightDamping = 1;

    // Use this for initialization
    void Start()
    {
        // Captured once, before the first LateUpdate; every state without its own point drifts
        // back here.
        initialCameraPosition = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {
        if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU ||
            editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU ||
            editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU)
        {
            currentCameraPosition = new Vector3(0.26f, 2.72f, 1.26f);
            // The Lerp factor is heightDamping × deltaTime × 4. For example, 1 × 0.02 × 4 = 0.08
            // moves 8% of the gap per frame. Lerp clamps the factor to 1, so a long frame snaps
            // straight to the point.
            transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime * 4);
        }
        else if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU)
        {
            currentCameraPosition = new Vector3(0.53f, 2.24f, 2.92f);
            transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime * 4);
        }
        else if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU)
        {
            currentCameraPosition = new Vector3(0.43f, 1.41f, 2.19f);
            transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime * 4);
        }
        else if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU)
        {
            currentCameraPosition = new Vector3(0.64f, 2.25f, 2.62f);
            transform.position = Vector3.Lerp(transform.position, currentCameraPosition, heightDamping * Time.deltaTime * 4);
        }
        else {
            // Uses a quarter of the close-up rate, so at heightDamping 1 and 50 fps it covers 2%
            // of the gap per frame.
            transform.position = Vector3.Lerp(gameObject.transform.position, initialCameraPosition, heightDamping * Time.deltaTime);
        }


    }
}

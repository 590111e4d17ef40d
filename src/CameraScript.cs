/*
 * Keeps the camera at x 0 and two units below the player, following only vertically, and shakes it
 * briefly on request. ShakeCamera only arms a timer. Update applies the jitter while that timer is
 * not negative and otherwise eases back to the follow position.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{

    [SerializeField]
    private GameObject playerGO;
    private float shakeTime;
    private bool resetBool;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Once the player object is destroyed, this check fails and the camera stays where it is.
        if (playerGO != null)
        {
            Vector3 idlePos = new Vector3(0, playerGO.transform.position.y - 2, -10);
            shakeTime -= Time.deltaTime;
            // A shake lasts 0.7 seconds, with offsets of at most 0.2 sideways and 0.1 vertically.
            if (shakeTime >= 0)
            {
                resetBool = true;
                idlePos.x += Random.insideUnitSphere.x * 0.2f;
                idlePos.y += Random.insideUnitSphere.y * 0.1f;
                transform.position = idlePos;
            }
            else
            {
                if (playerGO != null)
                {
                    Vector3 locationIdle = new Vector3(0, playerGO.transform.position.y - 2, -10);
                    transform.position = Vector3.Lerp(transform.position, locationIdle, 10 * Time.deltaTime);
                }
            }
           

        }

        
    }

    public void ShakeCamera()
    {
        shakeTime = 0.7f;
    }
}

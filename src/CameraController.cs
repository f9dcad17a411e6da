/*
 * The scroll wheel moves the object along its local z axis within camZMin..camZMax, and held arrow
 * keys pan it 0.1 units per frame in x or y. Each frame starts by re-reading the position, so the
 * pan steps build on any scroll move made earlier in the same frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private float zOffset = -10.0f;
    private float camX, camY, camZ;
    public float camZMax = 5.0f;
    public float camZMin = -20.0f;

    private void Update()
    {
        camX = transform.position.x;
        camY = transform.position.y;
        camZ = transform.position.z;

        if(Input.GetAxis("Mouse ScrollWheel") != 0.0f)
        {
            // The step is the scroll delta times five, e.g. a delta of 0.1 gives a 0.5 step;
            // ZOffset returns this last step.
            zOffset = Input.GetAxis("Mouse ScrollWheel") * 5.0f;
            if(camZ >= camZMin && camZ <= camZMax)
            {
                transform.Translate(0.0f, 0.0f, zOffset);
            }
            else
            {
                // Outside the range z is not moved but snapped to a bound by its sign: -21 becomes
                // camZMin and 6 becomes camZMax.
                transform.localPosition = new Vector3(camX, camY, (camZ < 0.0f) ? camZMin : ((camZ > 0.0f) ? camZMax : camZ));
            }
            // The pan below writes camZ back.
            camZ = transform.position.z;
        }

        if(Input.GetKey(KeyCode.UpArrow))
        {
            camY += 0.1f;
            transform.localPosition = new Vector3(camX, camY, camZ);
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            camY -= 0.1f;
            transform.localPosition = new Vector3(camX, camY, camZ);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            camX += 0.1f;
            transform.localPosition = new Vector3(camX, camY, camZ);
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            camX -= 0.1f;
            transform.localPosition = new Vector3(camX, camY, camZ);
        }
    }

    public float ZOffset
    {
        get
        {
            return zOffset;
        }
    }
}

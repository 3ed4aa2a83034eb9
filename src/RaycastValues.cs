/*
 * Holds default sensor settings in a lazily created shared object. The Instance getter creates it
 * on first access, and the public instance field can also be read or replaced directly.
 */
using UnityEngine;

public class RaycastValues
{

    public static RaycastValues instance;

    public float distanceFromBody = 2.6f;

    public float SensorLength = 20.0f;

    public float RightAngle = 14.8f;

    public float Leftangle = 13.5f;

    public float Rightsensorlength = 0.72f;

    public float leftSensorlength = 0.78f;

    public static RaycastValues Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RaycastValues();
            }
            return instance;
        }
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// On the main camera: shakes it in place.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance;

    private Vector3 shakeOrigin;
    private float shakeIntensity;
    private float shakeTimeLeft;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// After delayTime the camera jitters by up to intensity for time, then is back where it was.
    /// </summary>
    public void Shake(float intensity, float time, float delayTime)
    {
        StartCoroutine(IEShake(intensity, time, delayTime));
    }

    IEnumerator IEShake(float intensity, float time, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // A shake that starts during another keeps the first one's origin.
        if (shakeTimeLeft <= 0)
        {
            shakeOrigin = transform.localPosition;
        }
        shakeIntensity = intensity;
        if (time > shakeTimeLeft)
        {
            shakeTimeLeft = time;
        }
    }

    void FixedUpdate()
    {
        if (shakeTimeLeft <= 0)
            return;
        shakeTimeLeft -= Time.deltaTime;
        if (shakeTimeLeft > 0)
        {
            transform.localPosition = shakeOrigin + new Vector3((Random.value * 2 - 1) * shakeIntensity, (Random.value * 2 - 1) * shakeIntensity, 0);
        }
        else
        {
            transform.localPosition = shakeOrigin;
        }
    }
}

/*
 * Coroutine helpers that move or rotate a Transform over time with eased interpolation. Callers
 * reach them through the static use field and wait on them with StartCoroutine. Awake sets use, so
 * it is available only after this component has woken.
 */
using System.Collections;
using UnityEngine;

public class MoveObject : MonoBehaviour 
{
    
    public enum MoveType { Time, Speed}

    public static MoveObject use = null;

    private void Awake()
    {
        // The first instance to wake keeps the static reference; any later instance only logs a
        // warning.
        if (use)
            Debug.LogWarning("Only one instance of the MoveObject script in a scene is allowed");
        else
            use = this;

    }

	public IEnumerator TranslateTo(Transform thisTransform, Vector3 endPos, float value, MoveType moveType)
    {
        yield return Translation(thisTransform, thisTransform.position, endPos, value, moveType);
    }

	public IEnumerator Translation(Transform thisTransform, Vector3 endPos, float value, MoveType moveType)
    {
        // endPos here is an offset added to the current position, not a target.
        yield return Translation(thisTransform, thisTransform.position, thisTransform.position + endPos, value, moveType);
    }

	public IEnumerator Translation(Transform thisTransform, Vector3 startPos, Vector3 endPos, float value, MoveType moveType)
    {
        // In Time mode value is a duration: 0.5 gives rate 2, so t reaches 1 after about 0.5
        // seconds. In Speed mode value is units per second divided by the distance.
        float rate = (moveType == MoveType.Time)?
            1 / value: 1 / Vector3.Distance(startPos, endPos) * value;

        float t = 0;

		while (t < 1)
        {
            t += Time.deltaTime * rate;
            // SmoothStep clamps t, so the final frame lands exactly on endPos even if t passes 1.
            thisTransform.position = Vector3.Lerp(startPos, endPos, Mathf.SmoothStep(0, 1, t));
            yield return null;
        }
    }

    public IEnumerator Rotation(Transform thisTransform, Vector3 degrees, float time)
    {
        Quaternion startRotation = thisTransform.rotation;
        // degrees are applied relative to the starting rotation; Slerp clamps t, so it ends on
        // endRotation.
        Quaternion endRotation = thisTransform.rotation * Quaternion.Euler(degrees);

        float rate = 1 / time;

        float t = 0;

        while(t<1)
        {
            t += Time.deltaTime * rate;
            thisTransform.rotation = Quaternion.Slerp(startRotation, endRotation, t);
            yield return null;
        }
    }
}

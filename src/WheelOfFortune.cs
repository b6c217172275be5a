using System.Collections;
using UnityEngine;

/// <summary>
/// The prize wheel: ten sectors of 36 degrees, sector n holding prize n of
/// StaticData.FortunePrizes. Run draws the prize, spins and slows down to stop on its sector.
/// </summary>
public class WheelOfFortune : MonoBehaviour
{
    [SerializeField]
    private float spinTime = 4f;
    [SerializeField]
    private int turns = 5;

    public System.Action OnStopped;

    private int result = 1;

    public void Run()
    {
        result = Random.Range(1, 11);
        StartCoroutine(Spin());
    }

    public int GetResult()
    {
        return result;
    }

    public void SetDefault()
    {
        StopAllCoroutines();
        transform.localRotation = Quaternion.identity;
    }

    IEnumerator Spin()
    {
        float endAngle = turns * 360f + (result - 1) * 36f;
        for (float t = 0; t < spinTime; t += Time.deltaTime)
        {
            // Eased out: fast at first, slowing to a stop.
            float k = t / spinTime;
            transform.localRotation = Quaternion.Euler(0f, 0f, -endAngle * k * (2f - k));
            yield return null;
        }
        transform.localRotation = Quaternion.Euler(0f, 0f, -endAngle);
        if (OnStopped != null)
            OnStopped();
    }
}

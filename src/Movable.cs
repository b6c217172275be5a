/*
 * Moves its object along world z by 0.1 each physics step until it reaches targetPos.z; SetDefault
 * puts it back at initialPos as a local position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Movable : MonoBehaviour {

    public Vector3 initialPos;
	public Vector3 targetPos;

	public void Move()
	{
		StartCoroutine (DoMove());
	}

    public void SetDefault()
    {
        this.transform.localPosition = initialPos;
    }

	IEnumerator DoMove()
	{
        var _step = new Vector3(0, 0, 0.1f);
		while (true)
		{
            // Only z is compared, so an object already at or past the target stops at once. Going
            // from z 0 to 1 takes 10 steps, and each Move call starts a separate coroutine.
            if (gameObject.transform.position.z >= targetPos.z)
				break;

            gameObject.transform.position += _step;

			yield return new WaitForFixedUpdate ();
		}
	}
}

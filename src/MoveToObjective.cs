/*
 * Moves this object toward a target each frame, following it if it moves, and calls Complete once
 * within _accuracy on x and y.
 */
using UnityEngine;
using System.Collections;

public class MoveToObjective : BaseObjective
{
	public float _speed = 2;
	public float _accuracy = 0.025f;

	public void Move (Transform target)
	{
		StartCoroutine (MoveTo (target));
	}

	IEnumerator MoveTo (Transform target)
	{
		var targetPosition = target.position;
		float distance = Mathf.Sqrt (Mathf.Pow (targetPosition.x - transform.position.x, 2) + Mathf.Pow (targetPosition.y - transform.position.y, 2));

		while (distance > _accuracy) {
			// Eases in: each frame covers deltaTime*_speed of the remaining gap, about 3.3% at
			// speed 2 and 60 fps.
			transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * _speed);
			targetPosition = target.position;
			distance = Mathf.Sqrt (Mathf.Pow (targetPosition.x - transform.position.x, 2) + Mathf.Pow (targetPosition.y - transform.position.y, 2));

			yield return new WaitForEndOfFrame ();
		}

		Complete ();
	}
}

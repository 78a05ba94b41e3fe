/*
 * Each frame, completes once every listed object's active state equals _state; an empty list
 * counts as met at once.
 */
using UnityEngine;
using System.Linq;

public class StateChecKObjective : BaseObjective
{
	[SerializeField]
	private bool _state;

	[SerializeField]
	private GameObject[] _objects;

	private void Update ()
	{
		if (CheckIfCompleted () && !IsComplete) {
			Complete ();
		}
	}

	private bool CheckIfCompleted ()
	{
		if (!_state) {
			return _objects.All (t => !t.activeSelf);
		}

		return _objects.All (t => t.activeSelf);
	}
}

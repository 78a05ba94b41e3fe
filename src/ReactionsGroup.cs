/*
 * After storing its own activation state on the base, passes each change on to every reaction in
 * _reactions.
 */
using UnityEngine;

public class ReactionsGroup : Reaction {

	public Reaction[] _reactions;
	public override bool ActiveState {
		get {
			return base.ActiveState;
		}
		set {
			base.ActiveState = value;
			SetActive (_isActive);
		}
	}

	void SetActive (bool state){
		foreach (Reaction reaction in _reactions) {
			reaction.ActiveState = _isActive;
		}
	}
}

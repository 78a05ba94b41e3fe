/*
 * Tracks whether the bun has been cut. IsObjectCut swaps the uncut bun for the cut one and shows
 * the next button, but only after CutObject has run.
 */
using UnityEngine;

public class Cut : MonoBehaviour 
{
	public GameObject nextButton;
	public GameObject bunCut;
	public GameObject bunUncut;

	private bool isCut;

	public void IsObjectCut()
	{
		if(isCut) 
		{
			nextButton.SetActive(true);
			bunCut.SetActive(true);
			bunUncut.SetActive(false);
		}
	}

	public void CutObject()
	{
		isCut = true;
	}
}

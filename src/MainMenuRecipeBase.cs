/*
 * Menu entry base whose Start, Reset and Clicked forward to hooks overridden per recipe.
 */
using UnityEngine;

public class MainMenuRecipeBase : MonoBehaviour
{
	public GameObject dummy;
	public GameObject complete;
	public GameObject tick;

	// Use this for initialization
	void Start ()
	{
		OnLoad ();
	}

	/// <summary>
	/// Unity also calls Reset when the component is reset in the editor.
	/// </summary>
	public void Reset ()
	{
		OnReset ();
	}

	public void Clicked ()
	{
		OnClicked ();
	}

	protected virtual void OnLoad ()
	{
	}

	protected virtual void OnReset ()
	{
	}

	protected virtual void OnClicked ()
	{
	}
}

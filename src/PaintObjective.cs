/*
 * Colouring objective. Touching a PaintColor object loads the brush image with its colour.
 * Touching a collider whose name matches a _toPaint target paints that target through PaintObject,
 * and the arrows switch by which named part was hit. Alpha 0.99 marks an unpainted target, and
 * Update calls Complete every frame once no target is left at exactly 0.99.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PaintObjective : BaseObjective {

	#region variables

	[SerializeField] private Image _paint;
	[SerializeField] private List<Image> _toPaint;
    public GameObject[] arrows;
    #endregion
	#region properties
	#endregion
	#region methods

	private void Start()
	{
		for(int i = 0; i < _toPaint.Count; i++)
		{
			var p = _toPaint[i].gameObject.GetComponent<PaintObject>();

			if(p != null)
			{
				// Targets that are not fully opaque get alpha 0.99 through PaintObject, the marker
				// Painted looks for; fully opaque ones count as done from the start.
				if(_toPaint[i].color.a != 1)
				{
					p.SetColor(new Color(1, 1, 1, 0.99f));
				}
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.GetComponent<PaintColor>() != null)
		{
			_paint.color = other.gameObject.GetComponent<PaintColor>().color;
		}

        // Turn off arrowsPoint
        if( other.gameObject.name.ToString() != "mid" && other.gameObject.name.ToString() != "bot" && other.gameObject.name.ToString() != "top" && other.gameObject.name.ToString() != "1.1" &&
            other.gameObject.name.ToString() != "1.2" && other.gameObject.name.ToString() != "1.3" && other.gameObject.name.ToString() != "2.1" && other.gameObject.name.ToString() != "2.2" &&
            other.gameObject.name.ToString() != "2.3" && other.gameObject.name.ToString() != "3.1" && other.gameObject.name.ToString() != "3.2" && other.gameObject.name.ToString() != "3.3")
        {
            // The two name checks are exact opposites, so each trigger sets one state: a listed
            // part name turns arrows[0] on and arrows[1] off, and any other name does the reverse.
            // arrows needs at least two entries.
            arrows[0].SetActive(false);
            arrows[1].SetActive(true);
        }
        // Trun on arrowsPoint
        if (other.gameObject.name.ToString() == "mid" || other.gameObject.name.ToString() == "bot" || other.gameObject.name.ToString() == "top" || other.gameObject.name.ToString() == "1.1" ||
          other.gameObject.name.ToString() == "1.2" || other.gameObject.name.ToString() == "1.3" || other.gameObject.name.ToString() == "2.1" || other.gameObject.name.ToString() == "2.2" ||
          other.gameObject.name.ToString() == "2.3" || other.gameObject.name.ToString() == "3.1" || other.gameObject.name.ToString() == "3.2" || other.gameObject.name.ToString() == "3.3")
        {
            arrows[1].SetActive(false);
            arrows[0].SetActive(true);
        }

        for (int i = 0; i < _toPaint.Count; i++)
		{
			var p = _toPaint[i].gameObject.GetComponent<PaintObject>();
			// Matching is by GameObject name, so every target sharing the collider's name is
			// painted by one hit.
			if(p != null && other.gameObject.name == _toPaint[i].gameObject.name)
			{
				p.SetColor(_paint.color);
			}
		}
	}

	private void Update()
	{
		if(Painted())
		{
			Complete();
		}
	}

	private bool Painted()
	{
		print(_toPaint[0].color.a);
		for(int i = 0; i < _toPaint.Count; i++)
		{
			if(_toPaint[i].color.a == 0.99f)
			{
				return false;
			}
		}
		return true;
	}



	#endregion
}

/*
 * Turns a held touch or mouse press into PlayerController moves by viewport position on every
 * frame: the right 30% calls RightTouch, the left 30% calls LeftTouch, and the bottom 15% of the
 * middle calls DownTouch.
 */
using UnityEngine;

public class TouchInputScript : MonoBehaviour
{

	private PlayerController pControl;

	private Vector3 mousePos;

	void Start()
	{
		pControl = FindObjectOfType(typeof(PlayerController)) as PlayerController;
	}

	void Update()
	{
		if(Input.GetMouseButton(0))
		{
			mousePos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
			if(mousePos.x > 0.7f)
			{
				pControl.RightTouch();
			}

			if(mousePos.x < 0.3f)
			{
				pControl.LeftTouch();
			}

			if(mousePos.y < 0.15f && mousePos.x < 0.7f && mousePos.x > 0.3f)
			{
				pControl.DownTouch();
			}
		}
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawWireCube(transform.position, new Vector3(1f, 1f, 1f));
	}

}

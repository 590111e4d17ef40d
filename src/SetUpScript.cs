/*
 * Clears the fade overlay as the scene opens, switches it to a fade to black after one second, and
 * loads MainMenu once FadeManager reports fadeDone 1.2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetUpScript : MonoBehaviour
{
	
	private FadeManager fdMng;

	void Start()
	{
		fdMng = FindObjectOfType(typeof(FadeManager)) as FadeManager;
		fdMng.state = FadeManager.states.fadeToClear;
		StartCoroutine("Fade", 1f);
	}

	void Update()
	{
		if (fdMng.fadeDone == true)
		{
			Application.LoadLevel("MainMenu");
		}
	}

	IEnumerator Fade(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		fdMng.state = FadeManager.states.fadeToBlack;
	}
}

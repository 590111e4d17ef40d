/*
 * Runs a character-select screen: each selection method moves the ring onto that character's
 * button, writes its description, and shows the start button only for the PickMan entry while
 * hiding it for every "???" entry. StartFade asks the shared FadeManager to fade, and Update polls
 * its fadeDone flag each frame, loading GameScene once the fade has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class CharacterSelectManager : MonoBehaviour
{
	[SerializeField]
	private Text charInfoText;

	[SerializeField]
	private GameObject selectRing;

	private FadeManager fdMng;

	[SerializeField]
	private Button startbutton;
	[SerializeField]
	private Button pickManButton;
	[SerializeField]
	private Button seagurdButton;
	[SerializeField]
	private Button cawkaButton;
	[SerializeField]
	private Button gunborgButton;
	[SerializeField]
	private Button hedgieButton;
	[SerializeField]
	private Button rustyButton;


	private void Start()
	{
		// Takes the first active FadeManager found; Update reads it every frame, so the scene must
		// contain one.
		fdMng = (FadeManager)FindObjectOfType (typeof(FadeManager));
		// Selects PickMan by default so the start button is visible on entry.
		PickMan (); 
	}

	private void Update()
	{
		if (fdMng.fadeDone)
		{
			Application.LoadLevel ("GameScene"); 
		}
	}

	private void PickMan()
	{
		selectRing.transform.position = pickManButton.transform.position; 
		charInfoText.text = "WHILE COMBO IS OVER 60 YOU DESTROY HARDER BLOCKS IN ONE HIT.";
		startbutton.gameObject.SetActive (true);
	}

	private void	Seagurd()
	{
		selectRing.transform.position = seagurdButton.transform.position; 
		charInfoText.text = "???";
		startbutton.gameObject.SetActive (false); 
	}

	private void Cawka()
	{
		selectRing.transform.position = cawkaButton.transform.position; 
		charInfoText.text = "???";
		startbutton.gameObject.SetActive (false);
	}

	private void Gunborg()
	{
		selectRing.transform.position = gunborgButton.transform.position; 
		charInfoText.text = "???";
		startbutton.gameObject.SetActive (false);
	}

	private void Hedgy()
	{
		selectRing.transform.position = hedgieButton.transform.position; 
		charInfoText.text = "???";
		startbutton.gameObject.SetActive (false);
	}

	private void Rusty()
	{
		selectRing.transform.position = rustyButton.transform.position; 
		charInfoText.text = "???";
		startbutton.gameObject.SetActive (false);
	}

	private void StartFade()
	{
		fdMng.StartFade ();
	}
}

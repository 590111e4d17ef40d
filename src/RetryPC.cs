/*
 * Shows a game-over menu once Died is called; until then Update does nothing, and the title,
 * options and arrow stay hidden. After death the arrow follows the vertical axis with a 0.2-second
 * repeat delay, and Submit starts one fade. When the fade finishes, option 0 reloads the PC game
 * scene with game music, and any other option returns to the PC main menu with title music.
 */
using UnityEngine;
using UnityEngine.UI;

public class RetryPC : MonoBehaviour
{
	[SerializeField]
	private Text[] options;
	[SerializeField]
	private Text gameOverText;

	private bool died = false;
	private bool pressed = false;

	[SerializeField]
	private Image arrow;

	private int arrowInt = 0; 

	private float delay;
	private FadeManager fdMng;

	private string vertical = "Vertical";
	private string submitButton = "Submit";

	private void Start()
	{
		fdMng = (FadeManager)FindObjectOfType (typeof(FadeManager));
		// Parks the arrow far off screen at y 5000 until Update starts placing it after death.
		arrow.transform.position =
			new Vector2(arrow.transform.position.x, 5000); 

		gameOverText.gameObject.SetActive (false);

		foreach (Text obj in options) 
		{
			obj.gameObject.SetActive (false);
		}

	}

	private void Update()
	{
		if (died) 
		{
			if (arrowInt >= 0 && arrowInt < options.Length) 
			{
				arrow.transform.position =
					new Vector2 (arrow.transform.position.x, options [arrowInt].transform.position.y); 
			}


			delay -= Time.deltaTime;

			if (Input.GetAxisRaw (vertical) > 0 && arrowInt > 0 && delay < 0 && !pressed) 
			{
				arrowInt -= 1; 
				delay = 0.2f; 
			}

			if (Input.GetAxisRaw (vertical) < 0 && arrowInt < options.Length - 1 && delay < 0 && !pressed) 
			{
				arrowInt += 1; 
				delay = 0.2f; 
			}

			if (Input.GetButtonDown (submitButton) && delay < 0 && !pressed) 
			{
				fdMng.StartFade ();
				delay = 0.2f;
				// Locks the choice: from here on, navigation and further submits are ignored while
				// the fade runs.
				pressed = true; 
			}

			if (fdMng.fadeDone) 
			{
				if (arrowInt == 0) 
				{
					AudioManager.audioMng.GameSong ();
					Application.LoadLevel ("GameScene_PC"); 
				} 
				else {
					AudioManager.audioMng.TitleSong ();
					Application.LoadLevel ("MainMenu_PC"); 
				}
			}
		}
	}

	public void Died()
	{
		gameOverText.gameObject.SetActive (true);

		foreach (Text obj in options) 
		{
			obj.gameObject.SetActive (true);
		}
		died = true;
	}
}

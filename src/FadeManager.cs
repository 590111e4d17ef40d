/*
 * Fades a full-screen overlay Image through a state machine run in Update, where each state moves
 * the alpha at a fixed rate per second and can switch to a follow-up state. Other scripts call
 * StartFade or FadeToInfo, or write state directly, and then poll the public flags: fadeDone turns
 * true 1.2 seconds into a fade to black and stays set, and they use it to load the next scene.
 * Every state works on the shared imageColor, so each fade continues from the alpha the previous
 * one left.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour
{
    [SerializeField]
    private Image fadeScreen;
    private bool startFading, gotMessage;
    private float fadeDelay;
    private Color imageColor, originalFadeColor;
    [SerializeField]
    private Color infoColor;
    public bool fadeDone, fadeInfoBool;
	public states state;

    public enum states
    {
        fadeToClear,
        idle,
        fadeToBlack,
        fadeToInfo,
        fadeToClearFade,
        infoIdle,
    };

	private void Start()
	{
        fadeScreen.gameObject.SetActive(true);
        imageColor = fadeScreen.color;
        originalFadeColor = imageColor;
	}
	void Update()
    {
		switch (state)
		{
            case states.fadeToClear:
                // From full alpha this takes just over half a second, after which idle hides the
                // overlay.
                imageColor.a -= 2.0f * Time.deltaTime;
                fadeScreen.color = imageColor;
                if(fadeScreen.color.a < 0)
                {
                    state = states.idle;
                }
                break;

            case states.idle:
                fadeScreen.gameObject.SetActive(false);
                fadeInfoBool = false;
                break;

            case states.infoIdle:
                fadeInfoBool = false;
                fadeDelay = 0.0f;
                break;

            case states.fadeToBlack:
                fadeDelay += Time.deltaTime;
                fadeScreen.gameObject.SetActive(true);
                imageColor.a += 2.0f * Time.deltaTime;
                fadeScreen.color = imageColor;
                if (fadeDelay > 1.2f)
                {
                    fadeDone = true;
                }
                break;

            case states.fadeToInfo:
                fadeDelay += Time.deltaTime;
                fadeScreen.gameObject.SetActive(true);
                imageColor.a += 2.0f * Time.deltaTime;
                fadeScreen.color = imageColor;
                if (fadeDelay > 1.2f)
                {
                    // fadeInfoBool stays true only until the next frame, when infoIdle clears it.
                    fadeInfoBool = true;
                    state = states.infoIdle;
                }
                break;

            case states.fadeToClearFade:
                imageColor.a -= 4.0f * Time.deltaTime;
                fadeScreen.color = imageColor;
                if (fadeScreen.color.a < 0)
                {
                    fadeScreen.gameObject.SetActive(false);
                    state = states.infoIdle;
                }
                break;
                
		}
    }

	public void StartFade()
	{
        // gotMessage is never cleared, so only the first call on this instance starts a fade.
        if(!gotMessage)
        {
            state = states.fadeToBlack;
            imageColor = originalFadeColor;
            gotMessage = true;
        }
	}

    public void FadeToInfo()
    {
        state = states.fadeToInfo;
        // The fade rises from infoColor's own alpha.
        imageColor = infoColor;
    }
}

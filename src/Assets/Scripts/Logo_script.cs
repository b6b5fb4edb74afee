/*
 * Shows the splash scene. Start fades the blur overlay to transparent and parks it off screen,
 * while a coroutine waits three seconds, brings the overlay back and fades it to opaque. It then
 * records this scene in SCENEBEFORE and loads the main screen.
 */
using UnityEngine;
using System.Collections;

public class Logo_script : MonoBehaviour 
{
	public UIButtonMaxi blur;
	
    // Use this for initialization
    void Start()
    {
        getStarted();
        nextScreen();
    }

    // Update is called once per frame
    void Update() 
    {
    }

    void getStarted()
    {
        FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 0f), EZAnimation.linear, 1.0f, 0, null, focusToScreen);
    }

    void focusToScreen(EZAnimation anim)
    {
        // Moving the overlay to x -3000 keeps it out of view once its fade-out has finished.
        blur.transform.position = new Vector3(-3000, 0, 500);
    }

    void nextScreen()
    {
        if (this != null)
        {
            StartCoroutine(delayNextScreen());
        }
    }

    IEnumerator delayNextScreen()
    {
        yield return new WaitForSeconds(3.0f);

        blur.transform.position = new Vector3(0, 0, 500);
        FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), EZAnimation.linear, 1.0f, 0, null, toMainScreen);
    }

    void toMainScreen(EZAnimation anim)
    {
        GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
        Application.LoadLevel("Main - Screen");
    }
}

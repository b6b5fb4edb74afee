/*
 * Shows a full-screen logo image loaded from StreamingAssets. Start loads global settings, applies
 * fullscreen and reads the image through WWW, and OnGUI then draws it tinted by alphaFadeValue
 * while a sequence state moves on. State 0 starts standby, which sets 10 after two seconds. State
 * 10 fades in, then FadeOut is invoked after waitingTime to switch to 150, and state 300 loads the
 * next scene once alpha reaches 0.
 */
using UnityEngine;
using System.Collections;

public class publisher_script : MonoBehaviour 
{
    public exSprite logoPublisher;
	private float fadeTime = 2.0f;
	private float waitingTime = 3.0f;
    
    private Texture2D getTexture;
    private float alphaFadeValue = 0f;
    private int sequence = 0;

	// Use this for initialization
	IEnumerator Start () 
    {
        SaveValue.Instance.loadGlobalSetting();
        if (SaveValue.Instance.FULLSCREEEN)
        {
            Screen.fullScreen = true;
        }

        WWW www;
        // Outside the OS X player StreamingAssets sits directly under dataPath; on OS X the path
        // runs through Data/.
        if (Application.platform != RuntimePlatform.OSXPlayer)
        {
            www = new WWW("file://" + Application.dataPath + "/StreamingAssets/LogoPublisher/logo_pellara.jpg");
        }
        else
        {
            www = new WWW("file://" + Application.dataPath + "/Data/StreamingAssets/LogoPublisher/logo_pellara.jpg");
        }
        yield return www;
        getTexture = www.texture;
        logoPublisher.renderer.material.mainTexture = getTexture;
        logoPublisher.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);

        sequence = 0;
	}

    void OnGUI()
    {
        GUI.color = new Color(alphaFadeValue, alphaFadeValue, alphaFadeValue, alphaFadeValue);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), getTexture, ScaleMode.StretchToFill);

        switch (sequence)
        {
            case 0: if (this != null) StartCoroutine(standby());
                sequence = 5;
                break;
            case 5:
                break;
            // Alpha changes by deltaTime / fadeTime per OnGUI call, so with fadeTime 2 a full fade
            // needs deltaTime summing to 2. States 5 and 100 just wait on the coroutine or Invoke.
            case 10: alphaFadeValue = Mathf.Clamp01(alphaFadeValue + Time.deltaTime / fadeTime);
                if (alphaFadeValue >= 1)
                {
                    alphaFadeValue = 1f;
                    Invoke("FadeOut", waitingTime);
                    sequence = 100;
                }
                break;
            case 100:
                break;
            case 150:
                alphaFadeValue = Mathf.Clamp01(alphaFadeValue - Time.deltaTime / fadeTime);
                if (alphaFadeValue == 0)
                {
                    sequence = 300;
                }
                break;
            case 300:
                Application.LoadLevel("Logo - Maximize"); 
                break;
        }
    }

    IEnumerator standby()
    {
        yield return new WaitForSeconds(2.0f);
        sequence = 10;
    }

    void FadeOut()
    {
        sequence = 150;
    }
}

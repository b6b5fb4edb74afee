/*
 * Runs each frame to award one achievement after 30 minutes of real time and, on Escape, to show a
 * quit-confirm dialog. The achievement goes through SaveValue: IDAch[7] maps to index 6, whose
 * target of 1 set by newGame is met by a single checkRequired call.
 */
using UnityEngine;

public class check_time_script : MonoBehaviour
{
    UIButtonMaxi yesButton;
    UIButtonMaxi noButton;
    UIButtonMaxi blur;
    SpriteText txt;
    bool clicked = false;

    bool isPC()
    {
        return true;
    }

    void Start () {
        
        

    }

    // Update is called once per frame
    void Update()
    {
        // realtimeSinceStartup counts seconds and ignores timeScale, so 1800 is 30 minutes even
        // while the dialog pauses the game; once the flag is set the check stops calling.
        if (!SaveValue.Instance.ACHIEVEMENT[SaveValue.Instance.IDAch[7]] && Time.realtimeSinceStartup > 1800)
        {

            SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[7]);
            SaveValue.Instance.TIME_NOW = null;
        }
        // clicked stops a second Escape from opening another dialog until klikNo closes this one.
        if (Input.GetKeyDown(KeyCode.Escape) && !isPC() && !clicked)
        {
            // The overlay is placed around the camera's position, with the blur at depth 500 and
            // the text and buttons at 450.
            float posX = GameObject.Find("Main Camera").transform.position.x;
            float posY = GameObject.Find("Main Camera").transform.position.y;
            clicked = true;
            blur = Instantiate(Resources.Load("option/blur", typeof(UIButtonMaxi)), new Vector3(0 + posX, 0 + posY, 500), Quaternion.identity) as UIButtonMaxi;
            FadeSprite.Do(blur, EZAnimation.ANIM_MODE.To, new Color(1, 1, 1, 0.5f), EZAnimation.linear, 0, 0, null, null);

            txt = Instantiate(Resources.Load("other/text40", typeof(SpriteText)), new Vector3(0 + posX, 0 + posY, 450), Quaternion.identity) as SpriteText;
            txt.anchor = SpriteText.Anchor_Pos.Middle_Center;
            txt.maxWidth = 700;
            txt.SetCharacterSize(30);
            txt.Text = "Are you sure want to exit the game?";

            yesButton = Instantiate(Resources.Load("other/yes", typeof(UIButtonMaxi)), new Vector3(-120 + posX, -60 + posY, 450), Quaternion.identity) as UIButtonMaxi;
            yesButton.SetValueChangedDelegate(klikYes);

            noButton = Instantiate(Resources.Load("other/no", typeof(UIButtonMaxi)), new Vector3(120 + posX, -60 + posY, 450), Quaternion.identity) as UIButtonMaxi;
            noButton.SetValueChangedDelegate(klikNo);

            // timeScale 0 stops scaled game time until klikNo restores 1.
            Time.timeScale = 0;
        }
    }


    void klikYes(IUIObject obj)
    {
        Application.Quit();
    }

    void klikNo(IUIObject obj)
    {
        Time.timeScale = 1;
        // Destroys the four dialog objects and clears clicked so Escape can open the dialog again.
        Destroy(blur.gameObject);
        Destroy(txt.gameObject);
        Destroy(yesButton.gameObject);
        Destroy(noButton.gameObject);
        clicked = false;
    }
}

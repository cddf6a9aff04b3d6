using UnityEngine;

public class stagemenu_charlie : stagemenu_base
{
    public void Awake()
    {
        isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt(13.ToString())))
        {
            isEnabled = true;
        }
    }

    public override void OnMouseDown()
    {
        if (GameManager.loading)
        {
            return;
        }

        Load(13, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0f, true);
    }
}

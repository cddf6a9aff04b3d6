/// <summary>
/// Phone base whose first click plays a voicemail and whose later clicks show the dead phone
/// message; overriding PlayerClicked skips the delegate and the highlight reset.
/// </summary>
public class interaction_player_phonebase : interaction_player_object 
{
    private bool played;

    private void OnEnable()
    {
        cHighlightColor = cObjectiveColor;
    }
    public override void PlayerClicked()
    {
        if (played == false)
        {
            audioEngine.crvoicemail.Play(1f, gameObject);
            played = true;
        }
        else
            gamegui.InitializeGUI("deadphone", 3, GUIManager.displayanimations.FADEINOUT);
    }
}

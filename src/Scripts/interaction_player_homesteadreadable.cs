/// <summary>
/// Shows the homestead tape readable. In a game session with controls not paused, it closes the
/// door behind the player. If KateTape is already held, it shows a two-tapes message and skips the
/// display; otherwise it adds HomesteadTape. Closing the display shows a tape message.
/// </summary>
public class interaction_player_homesteadreadable : interaction_player_readable
{
    public override void StartDisplay()
    {    
        if (Game.values != null)
        {
            if (!controls.isPaused())
                interaction_player_vhstape.CloseDoorBehindPlayer();

            if (!controls.isPaused() && inventory_player_manager.HasItem("KateTape"))
            {
                Game.gamegui.InitializeGUI("twotapes", 3, GUIManager.displayanimations.FADEINOUT);
                return;
            }
            else
                inventory_player_manager.AddItem("HomesteadTape");
        }

        base.StartDisplay();
    }

    public override void StopDisplay()
    {
        if (Game.values != null)
            gamegui.InitializeGUI("homesteadtape", 3, GUIManager.displayanimations.FADEINOUT);

        base.StopDisplay();
    }
}

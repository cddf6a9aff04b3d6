/*
 * Collectible page. In the intro level a click only plays the pickup sound and moves the page 100
 * units below the view. Elsewhere it records a stat, adds Page to the inventory and advances view
 * progress. At low progress it schedules or enables slender; on reaching necessaryprogress it
 * starts a finale that places slender behind the player and sets view.caught.
 */
using UnityEngine;

public class interaction_player_page : interaction_player_object 
{

    private SpawnController spawnController;
    private gameObjectOnOff cleanup;

    private void Awake()
    {
        base.Awake();
        spawnController = GameObject.Find("Game Logic").GetComponentInChildren<SpawnController>();
        cleanup = GameObject.Find("Game Logic").GetComponentInChildren<gameObjectOnOff>();
    }

    private void OnEnable()
    {
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
    }

    private void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked)
        {
            if (Application.loadedLevel == GameManager.lvl_intro)
            {
                audioEngine.pagePickup.Play();
                transform.position = view.transform.position + new Vector3(0,-100,0);
                return;
            }

            LeaderboardManager.UpdateStat("PAGES_COLLECTED", 1);
            audioEngine.pagePickup.Play();
            slender.willbeEnabled = true;

            // The branches below read view.progress after this call.
            view.ProgressChange(view.progress + 1, view.level - 1);
            gamegui.InitializeGUI("page", 3, GUIManager.displayanimations.FADEINOUT);

            pickupObject("Page");

            if (view.progress < view.necessaryprogress)
            {
                if (view.progress <= 1)
                {
                    ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDPAGES, false);
                    cleanup.ToggleGameObjects(false);
                    // The delay is a random 10 to 30 seconds; if the next page arrives first,
                    // CancelInvoke drops this pending call and slender is enabled at once.
                    Invoke("EnableSlender", Random.Range(10f, 30f));

                    if (spawnController != null) spawnController.CloseGate();
                }
                else if (view.progress <= 2)
                {
                    CancelInvoke();
                    slender.isEnabled(true);
                }
            }
            else
            {
                audioEngine.music4.Stop();
                fog.targetfog = 0.01f;

                if (view.cansee)
                    glitch.GlitchEffect(0.12f, 100);

                view.minrange = 3;
                view.maxrange = 6;   
                slender.isEnabled(false);

                // Random.Range(8, 12) gives a whole number from 8 to 11, and dividing by 1f turns
                // it into float seconds for Invoke.
                Invoke("FinalAppearance", Random.Range(8, 12) / 1f);
            }

            // The page is only hidden and moved, not destroyed, so the Invoke calls this script
            // scheduled can still fire; FinalAppearance destroys it at the end.
            renderer.enabled = false;

            transform.position = view.transform.position + new Vector3(0,-100,0);
        }
    }

    /// <summary>
    /// Unlike the base version, this one keeps the GameObject alive.
    /// </summary>
    private void pickupObject(string psItem)
    {
        if (Debug.isDebugBuild) Debug.Log("~Added " + psItem + " to Inventory.");
        inventory_player_manager.AddItem(psItem);
    }

    private void EnableSlender() { slender.isEnabled(true); }
  
    private void FinalAppearance()
    {
        slender.isEnabled(true);
        // Puts slender three units behind the player, opposite the direction they face.
        slender.transform.position = player.transform.position - player.transform.forward * 3;
        slender.lookAtPlayer();
        view.caught = true;
        Destroy(transform.gameObject);
    }
}

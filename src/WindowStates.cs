/*
 * Sets up the house windows as objectives. Init shuffles every clickable window, opens special
 * windows, opens others at random up to a cap, and starts rain at each opened window, as loud as
 * the window is open. WindowsOpen counts the windows that are not closed right now.
 */
using UnityEngine;

public class WindowStates : BaseScript {
    interaction_player_clickwindow[] windows;
    int windowsOpen=0;
    public float windowOpenChance=0.5f;

    public void Init() {
        this.windows = SpawnController.ShuffleArrayObject(FindObjectsOfType(typeof(interaction_player_clickwindow))) as interaction_player_clickwindow[];
        for(var i=0; i<this.windows.Length; i++) {
            this.windows[i].bObjective = true;
            // Regular windows open at windowOpenChance while fewer than necessaryprogress-4 are
            // open; with 12 needed, at most 8 open at random.
            if(!this.windows[i].bSpecial && Random.value<this.windowOpenChance && this.windowsOpen<this.view.necessaryprogress-4) {
                this.OpenWindow(this.windows[i]);
            } else if (this.windows[i].bSpecial) {
                this.OpenWindow(this.windows[i]);
                // Special windows always open, but the count is lowered again so they don't use up
                // the cap.
                this.windowsOpen--;
            } else {
                // Windows left shut can't be highlighted.
                this.windows[i].bHighlightable = false;
            }
        }
    }

    private void OpenWindow(interaction_player_clickwindow window) {
        this.windowsOpen++;
        // The height is random, from half of fMaxOpen to all of it above fMinClosed.
        window.transform.localPosition = new Vector3(window.transform.localPosition.x, Random.Range(window.fMinClosed+window.fMaxOpen/2, window.fMinClosed+window.fMaxOpen), window.transform.localPosition.z);
        window.closedSoundID = "weatherw" + window.GetInstanceID();
        // The volume is the open fraction, so 0.5 to 1 given the height above.
        this.audioEngine.rainOutside.Play(Mathf.Lerp(0, 1, (window.transform.localPosition.y-window.fMinClosed)/window.fMaxOpen) , window.gameObject, window.closedSoundID);
    }

    public int WindowsOpen() {
        int open=0;
        foreach(interaction_player_clickwindow window in this.windows) {
            if(!window.isClosed())open++;
        }
        return open;
    }
}

/*
 * Builds a score table from LeaderboardManager results by cloning a hidden template row once per
 * shown entry and stacking the clones downward. ShowLeaderboard subscribes DisplayLeaderboard to
 * isReady and requests scores. DisplayLeaderboard unsubscribes and draws, and HideLeaderboard
 * destroys the clones and resets the stacking offset. Static fields expose the current key,
 * difficulty suffix, offset and busy flag to other scripts.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour
{
    public static string currentLeaderboard = string.Empty;
    public static string difficulty = string.Empty;
    public const int maxRowsPerPage = 10;
    /// <summary>
    /// Vertical gap in world units between rows; starting from offset 0, the third row sits 1.7
    /// below the template.
    /// </summary>
    public const float spacing = 0.85f;
    
    private Camera cam;
    private GameObject row;
    
    public static int playerRank;
    /// <summary>
    /// Offset of the next row below the template. It grows more negative while drawing and returns
    /// to 0 only in HideLeaderboard.
    /// </summary>
    public static float depthPosition;
    public static float currentScroll;
    
    public static int entries;
    public static bool isBusy;
    
    private bool showOnlyFriends;

    /// <summary>
    /// Looks up the camera by scene path on first use and disables it, so the board stays hidden
    /// until ShowLeaderboard enables it.
    /// </summary>
    private Camera Cam
    {
        get
        {
            if (cam == null)
            {
                cam = GameObject.Find("Stats Menu/Leaderboard/Camera").camera;
                cam.enabled = false;
            }
            
            return cam;
        }
    }
    
    /// <summary>
    /// The template row is found once and deactivated. It is never destroyed and serves as both the
    /// clone source and the message line.
    /// </summary>
    private GameObject Row
    {
        get
        {
            if (row == null) {
                row = GameObject.Find ("Stats Menu/Leaderboard/ScrollableBox/Row");
                row.SetActive(false);
            }
            
            return row;
        }
    }

    /// <summary>
    /// Keeps one Leaderboard by destroying every other Leaderboard component; only the component is
    /// removed, not its GameObject.
    /// </summary>
    private void Awake()
    {
        Leaderboard[] leaderboards = FindObjectsOfType<Leaderboard>();
        
        foreach (Leaderboard leaderboard in leaderboards)
        {
            if (leaderboard != this)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log ("Found a dirty dupe leaderboard, let's kill it.");
                }
                Destroy(leaderboard);
            }
        }
    }
    
    public void HideLeaderboard()
    {
        foreach (Transform child in Row.transform.parent)
        {
            if (child.gameObject != Row)
            {
                Destroy(child.gameObject);
            }
        }
        
        Cam.enabled = false;
        depthPosition = 0;
        LeaderboardManager.isReady -= DisplayLeaderboard;
    }

    public void ShowLeaderboard(string leaderboard, bool playerCentric = false, bool friendsonly = false)
    {
        // Removing before adding keeps a single subscription if ShowLeaderboard is called twice
        // before results arrive.
        LeaderboardManager.isReady -= DisplayLeaderboard;
        LeaderboardManager.isReady += DisplayLeaderboard;
        currentLeaderboard = leaderboard;  
        showOnlyFriends = friendsonly;    
        Cam.enabled = true;
        DisplayMessage("Please Wait...");
        isBusy = true;
        // The request key is the leaderboard name plus the difficulty suffix, the same pair
        // label_leaderboardname reads.
        LeaderboardManager.GetScores(currentLeaderboard + difficulty, playerCentric, friendsonly);
    }
    
    public void DisplayLeaderboard()
    {
        LeaderboardManager.isReady -= DisplayLeaderboard;
        Row.SetActive(false);
        if (LeaderboardManager.scores == null) {
        	entries = 0;
        } else {
        	entries = LeaderboardManager.scores.Length;
        }
        
        
        if (entries == 0)
        {
            DisplayMessage("The leaderboard is empty");
            isBusy = false;
            return;
        }
        
        if (Debug.isDebugBuild)
        {
            Debug.Log ("Displaying " + LeaderboardManager.scores.Length + " rows");
        }

        int count = 0;
        foreach (LeaderboardEntry score in LeaderboardManager.scores)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log ("Draw Row");
            }
            // count rises before the friends filter, so playerRank is the player's 1-based
            // position in the scores array; a player in the fourth entry gets 4.
            count++;

            if (showOnlyFriends && !score.isFriend && !score.isPlayer)
            {
                continue;
            }
            
            GameObject newRow = Instantiate (Row, Row.transform.position + new Vector3 (0, depthPosition, 0), Row.transform.rotation) as GameObject;
            TextMesh rank = newRow.transform.FindChild ("Rank").GetComponent<TextMesh>();
            TextMesh name = newRow.transform.FindChild ("Name").GetComponent<TextMesh>();
            TextMesh scoretext = newRow.transform.FindChild ("Score").GetComponent<TextMesh>();
                
            rank.text = score.rank.ToString ();
            name.text = score.name.ToUpper ();

            // Keys containing Pause hold plain counts and show the raw number; other boards hold
            // seconds formatted by GetTime, with 0 shown as N/A.
            if (currentLeaderboard.IndexOf("Pause") != -1)
            {
                scoretext.text = score.score.ToString();
            }
            else if (score.score != 0)
            {
                scoretext.text = GetTime(score.score);
            }
            else
            {
                scoretext.text = "N/A";
            }
            
            if (score.isPlayer)
            {
                name.color = new Color(0.55f,0.75f,0.75f,1f);
                rank.color = new Color(0.55f,0.75f,0.75f,1f);  
                scoretext.color = new Color(0.55f,0.75f,0.75f,1f);
                playerRank = count;
            }
            
            depthPosition -= spacing;
            
            newRow.transform.parent = Row.transform.parent;
            newRow.SetActive (true);
        }
        
        isBusy = false;
    }
    
    public void DisplayMessage(string message)
    {
        // Reuses the template itself to show a message in the Rank column; DisplayLeaderboard
        // deactivates it again before cloning.
        Row.SetActive(true);
        TextMesh rank = Row.transform.FindChild ("Rank").GetComponent<TextMesh>();
        TextMesh name = Row.transform.FindChild ("Name").GetComponent<TextMesh>();
        TextMesh scoretext = Row.transform.FindChild ("Score").GetComponent<TextMesh>();
            
        rank.text = message.ToUpper ();
        name.text = string.Empty;
        scoretext.text = string.Empty;
    }

    /// <summary>
    /// For example, 3725 gives 1H 2M 5S, while 125 gives 2M 5S with the hour part left out.
    /// </summary>
    protected string GetTime(int seconds)
    {
        int minutes = seconds / 60;
        int hours = minutes / 60;
        seconds %= 60;
        minutes %= 60;

        if (hours > 0)
        {
            return hours + "H " + minutes + "M " + seconds + "S";
        }
        
        return minutes + "M " + seconds + "S"; 
    }
}

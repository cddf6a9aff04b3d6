/*
 * Scrapbook viewer that pages through collectable prefabs: Awake loads them with the page sounds
 * and keeps only those with a nonzero save entry (all of them in editor or debug builds). OnEnable
 * shows the current item or an empty marker, and Next/Prev slide the old copy out toward one arrow
 * while a new copy slides in from the other. The copy on display is focused; busy blocks paging
 * until the outgoing copy's tween finishes and Gone destroys it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class scrapbook_manager : MonoBehaviour
{
    [NonSerialized] 
    public Object[] left;
    [NonSerialized] 
    public Object[] right;
    [NonSerialized] 
    public Object[] disp;
    /// <summary>
    /// Found items only, packed in their original order after Awake; index points into it.
    /// </summary>
    private Object[] collectables;
    /// <summary>
    /// Same array as the full load; after packing every slot is null, but its Length still gives
    /// the total shown in the info text.
    /// </summary>
    private Object[] collectablescache;
    private interaction_player_readable item;
    [NonSerialized] 
    public GameObject center;
    private Vector3 centerCache = new Vector3(0f, 0f, 0f);
    [NonSerialized] 
    public GameObject focused;
    [NonSerialized] 
    public GameObject gone;
    [NonSerialized] 
    public GameObject view;
    [NonSerialized] 
    public GameObject info;
    private TextMesh infotext;
    [NonSerialized] 
    public AudioSource sound;
    private Transform arrowleft;
    private Transform arrowright;
    [NonSerialized] 
    public GameObject ovrtheatre;
    [NonSerialized] 
    public GameObject movietheatre;
    /// <summary>
    /// Current position in collectables, kept within 0 to Length - 1 by Next and Prev.
    /// </summary>
    private int index;
    /// <summary>
    /// Set by Remove and cleared by Gone, so a click during the 0.2 s slide is ignored.
    /// </summary>
    private bool busy;

    public int GetCurrentIndex()
    {
        return index;
    }

    /// <summary>
    /// Last valid index, not the count; -1 when nothing was found.
    /// </summary>
    public int GetCollectableCount()
    {
        return collectables.Length - 1;
    }

    public void Awake()
    {
        // On a repeated call, puts the center marker back at the position cached last time,
        // undoing the downward shift OnEnable applies on every enable.
        if (center != null)
        {
            center.transform.position = centerCache;
        }

        ovrtheatre = GameObject.Find("OVRTheatre");
        movietheatre = GameObject.Find("MovieTheatre");
        arrowleft = transform.FindChild("Button - ArrowLeft");
        arrowright = transform.FindChild("Button - ArrowRight");
        view = transform.FindChild("Button - View").gameObject;
        info = transform.FindChild("Info").gameObject;
        center = transform.FindChild("Empty").gameObject;
        centerCache = center.transform.position;

        infotext = info.GetComponent<TextMesh>();
        sound = GetComponent<AudioSource>();

        left = Resources.LoadAll("Sounds/Player/Effects/PageLeft", typeof(AudioClip));
        right = Resources.LoadAll("Sounds/Player/Effects/PageRight", typeof(AudioClip));
        disp = Resources.LoadAll("Sounds/Player/Effects/PageGrab", typeof(AudioClip));
        collectables = Resources.LoadAll("Prefabs/Collectable", typeof(GameObject));
        var length = collectables.Length;

        for (var i = 0; i < collectables.Length; i++)
        {
            // Editor and debug builds keep every collectable, found or not.
            if (Debug.isDebugBuild || Application.isEditor)
            {
                continue;
            }

            // Instance names may carry the Clone suffix; the save key is the bare name.
            if (SaveManager.GetInt(collectables[i].name.Replace("(Clone)", string.Empty)) == 0)
            {
                length--;
                collectables[i] = null;
            }
        }

        // Packing example: with five prefabs and items 1 and 3 unfound, length is 3 and the loops
        // copy items 0, 2 and 4 in that order, nulling each one taken so the next scan skips it.
        collectablescache = collectables;
        collectables = new Object[length];

        for (var k = 0; k < collectables.Length; k++)
        {
            for (var m = 0; m < collectablescache.Length; m++)
            {
                if (collectablescache[m] != null)
                {
                    collectables[k] = collectablescache[m];
                    collectablescache[m] = null;
                    break;
                }
            }
        }

        if (focused != null)
        {
            Destroy(focused);
        }
    }

    void OnEnable()
    {
        if (collectables.Length > 0)
        {
            info.renderer.enabled = true;
            view.renderer.enabled = true;
            view.transform.GetChild(0).renderer.enabled = true;
            center.renderer.enabled = false;
            center.transform.position += new Vector3(0f, -1.15f, 0f);

            // Keeps an existing copy when reenabled, so the viewed page survives.
            if (focused == null)
            {
                Create(false, center.transform);
            }

            Positioned();
        }
        else
        {
            center.renderer.enabled = true;
            view.transform.GetChild(0).renderer.enabled = false;
            view.renderer.enabled = false;
            info.renderer.enabled = false;
        }
    }

    void OnDisable()
    {
        iTween.StopByName("focused");

        if (focused != null)
        {
            focused.transform.rotation = Quaternion.Euler(Vector3.zero);
        }
    }

    /// <summary>
    /// Completion callback of the moveout tween started in Remove.
    /// </summary>
    void Gone()
    {
        busy = false;
        Destroy(gone);
    }

    void Positioned()
    {
        focused.transform.localEulerAngles = item.scrapbookRotation;
        var collider = focused.collider as BoxCollider;
        collider.center = new Vector3(0f, 0f, 0f);
        collider.enabled = false;
        collider.enabled = true;
    }

    bool Create(bool anim, Transform target)
    {
        // Counts 1-based against all loaded collectables, e.g. index 1 of ten prefabs reads FOUND
        // ITEM 2 OF 10.
        infotext.text = "FOUND ITEM " + (index + 1) + " OF " + collectablescache.Length;
        var collectable = collectables[index] as GameObject;

        if (collectable == null)
        {
            return false;
        }

        item = collectable.GetComponent<interaction_player_readable>();

        // default to non-menu position/scale
        Vector3 temppos = item.scrapbookPosition;

        // The main menu uses a separate offset from the item.
        if (Application.loadedLevel == GameManager.lvl_mainMenu)
        {
            temppos = item.scrapbookPositionMenu;
        }

        focused = Instantiate(collectable, target.position + temppos, Quaternion.Euler(item.scrapbookRotation)) as GameObject;

        // main menu is at a different scale somehow, so this is neccessary
        if (Application.loadedLevel != GameManager.lvl_mainMenu)
        {
            focused.layer = 15;
            focused.transform.localScale = (focused.transform.localScale + item.scrapbookScale) * 0.14f;
		
            if (anim)
            {
            	iTween.MoveTo(focused, iTween.Hash("name", "movein", "x", center.transform.position.x, "islocal", false, "time", 0.2f, "oncomplete", "Positioned", "oncompletetarget", gameObject, "ignoretimescale", true));
            }
        }
        else
        {
            focused.transform.localScale = focused.transform.localScale + item.scrapbookScale;
			
            if (anim)
            {
            	iTween.MoveTo(focused, iTween.Hash("name", "movein", "x", center.transform.localPosition.x, "islocal", true, "time", 0.2f, "oncomplete", "Positioned", "oncompletetarget", gameObject));
            }
        }
		
        // The prefab's collider is replaced at once by a fresh trigger BoxCollider, which
        // Positioned later recenters.
        DestroyImmediate(focused.collider);
        focused.AddComponent<BoxCollider>();
        focused.collider.isTrigger = true;
        focused.transform.parent = transform;
        focused.renderer.material.SetColor("_Color", new Color(0.2f, 0.2f, 0.2f, 1f));

        return true;
    }

    void Remove(Transform dir)
    {
        // The outgoing copy has its collider disabled and is destroyed by Gone after the 0.2 s
        // slide to the arrow's x.
        busy = true;
        iTween.StopByName("focused");
        gone = focused;
        gone.collider.enabled = false;
        iTween.MoveTo(gone, iTween.Hash("name", "moveout", "x", dir.localPosition.x, "islocal", true, "time", 0.2f, "oncomplete", "Gone", "oncompletetarget", gameObject, "ignoretimescale", true));
    }

    public void Next()
    {
        // Next slides the old copy out toward the left arrow and brings the new one in from the
        // right; Prev mirrors this.
        if (index >= collectables.Length - 1 || busy)
        {
            return;
        }

        sound.PlayOneShot((AudioClip)left[UnityEngine.Random.Range(0, left.Length)]);
        Remove(arrowleft);
        index++;
        Create(true, arrowright);
    }

    public void Prev()
    {
        if (index <= 0 || busy)
        {
            return;
        }

        sound.PlayOneShot((AudioClip)right[UnityEngine.Random.Range(0, right.Length)]);
        Remove(arrowright);
        index--;
        Create(true, arrowleft);
    }
}

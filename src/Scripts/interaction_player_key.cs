/*
 * Pickup key: a click adds Key to the inventory, plays its sound, moves the object to the world
 * origin and shows a key message. If charlie is set, charlie is activated 1 to 4 seconds later and
 * the key object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class interaction_player_key : interaction_player_object 
{
    public GameObject charlie;

    private void OnEnable()
    {
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
    }

    protected virtual void OnObjectClicked(bool pbClicked)
    {
        if (pbClicked)
        {
            if (charlie != null) StartCoroutine(ActivateCharlie());

            audioEngine.key.Play();
            inventory_player_manager.AddItem("Key");
            transform.position = Vector3.zero;

            gamegui.InitializeGUI("key", 3, GUIManager.displayanimations.FADEINOUT);
        }
    }

    private IEnumerator ActivateCharlie()
    {
        yield return new WaitForSeconds(Random.Range(1, 5));
        charlie.SetActive(true);
        Destroy(gameObject);
    }
}

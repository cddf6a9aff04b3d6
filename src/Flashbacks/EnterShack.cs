/*
 * On any trigger entry, activates the House object found in Awake, then disables this component.
 */
using UnityEngine;

public class EnterShack : MonoBehaviour
{
    private GameObject house;
    
    void Awake()
    {
        house = GameObject.Find("House");
    }

    void OnTriggerEnter()
    {
        house.SetActive(true);
        enabled = false;
    }
}

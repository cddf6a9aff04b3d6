/*
 * Burns the player while they stay inside this trigger. Entry counts a burn, records the entry
 * distance, and starts a flame flash with sound that reschedules every fireTickTime seconds. Awake
 * disables the component, so FixedUpdate and OnGUI only run between entry and cancellation.
 */
using UnityEngine;

public class FireVolume : MonoBehaviour
{
    public Texture fire_texture;
    public float fireDamage;
    public float fireTickTime;

    public float alphaTickDown = 0.05f;
    public float max_Alpha = 1f;
    public float current_Alpha = 1f;
    private float minDist;

    public void Awake()
    {
        enabled = false;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.collider.gameObject == Game.player)
        {
            GameManager.timesBurned++;
            enabled = true;

            minDist = Vector3.Distance(Game.player.transform.position, transform.position);

            FireEffect();
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.collider.gameObject == Game.player)
            CancelFireEffect();
    }

    private void OnGUI()
    {
        current_Alpha = Mathf.Clamp(current_Alpha, 0f, 1f);
        GUI.color = new Color(1, 1, 1, current_Alpha);
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), fire_texture, ScaleMode.StretchToFill);
    }

    public void FixedUpdate()
    {
        // Damage applies only while the player is no farther from the centre than on entry; moving
        // outward or losing ends the effect. Hardcore multiplies the damage, so a fireDamage of
        // 0.5 removes 2 sanity per fixed step.
        if (!Game.view.lost && Vector3.Distance(Game.player.transform.position, transform.position) <= minDist)
        {
            current_Alpha -= alphaTickDown;
            if (GameManager.isHardcore())
                Game.view.Sanity -= fireDamage * 4f;
            else
                Game.view.Sanity -= fireDamage;
        }
        else
            CancelFireEffect();
    }


    void FireEffect()
    {
        current_Alpha = max_Alpha;

        Game.audioEngine.fireEffect.Play();

        if (!IsInvoking("FireEffect"))
            Invoke("FireEffect", fireTickTime);
    }

    void CancelFireEffect()
    {
        CancelInvoke();
        enabled = false;

        if (Game.view.lost)
            gameObject.SetActive(false);
    }
}

/*
 * Plays the death ending the first time this object collides: a full-screen black overlay, a death
 * sound and a knock-back, then timed glitch bursts and a load of the credits level. OnGUI only
 * draws while the component is enabled, so the enabled flag switches the overlay on at impact, off
 * 0.5 s later, and on again just before the credits.
 */
using UnityEngine;

public class EndHitGround : MonoBehaviour
{
    private Texture2D texture;
    private bool collided;

    void Start()
    {
        enabled = false;
        // A 2x2 opaque black texture, stretched over the whole screen by OnGUI.
        texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        texture.SetPixel(0, 0, new Color(0, 0, 0, 1));
        texture.SetPixel(1, 0, new Color(0, 0, 0, 1));
        texture.SetPixel(0, 1, new Color(0, 0, 0, 1));
        texture.SetPixel(1, 1, new Color(0, 0, 0, 1));
        texture.Apply();
    }

    void OnCollisionEnter()
    {
        if (!collided)
        {
            enabled = true;
            Game.audioEngine.death.Play(1f, gameObject);
            collided = true;
            Game.glitch.GlitchEffect(0f, 0f);
            Game.glitch.scaredsound = false;

            rigidbody.velocity = new Vector3(0, 0, 0);
            rigidbody.AddExplosionForce(175f, transform.position + new Vector3(-1, -1, 0), 5f);

            Invoke("Glitch1", 0.5f);
        }
    }

    void Glitch1()
    {
        enabled = false;
        Game.audioEngine.fallImpact.Play();
        Game.glitch.GlitchEffect(0.5f, 5f);
        Invoke("Glitch2", 1f);
    }

    void Glitch2()
    {
        Game.audioEngine.fallImpact.Play();
        Game.glitch.GlitchEffect(1f, 10f);
        // Chain timing after impact: 0.5 + 1 + 4 + 0.2 = 5.7 s until the credits load.
        Invoke("Finale", 4f);
    }

    void Finale()
    {
        Game.glitch.GlitchEffect(0.16f, 500f);
        Invoke("Credits", 0.2f);
    }

    void Credits()
    {
        enabled = true;
        Application.LoadLevel(GameManager.lvl_credits);
    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), texture, ScaleMode.StretchToFill);
    }
}

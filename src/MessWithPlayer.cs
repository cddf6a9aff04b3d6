/*
 * Drives random scare effects: SpawnEffect schedules AddEffect after a delay, and AddEffect picks
 * one of four effects not already running, records it and starts it. RemoveEffect stops a given
 * effect and removes it from the record. The numbers are 0 piano, 1 radio, 2 chimes and 3 door
 * knocking, and activeEffects is the shared list that keeps an effect from being added twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessWithPlayer : MonoBehaviour {
    public GameObject piano;
    public GameObject radio;
    public GameObject[] largeKnockdowns;
    public GameObject[] smallKnockdowns;
    public GameObject[] doors;
    public GameObject[] chimes;
    /// <summary>
    /// Numbers of running effects; AddEffect checks it for duplicates and RemoveEffect clears
    /// entries.
    /// </summary>
    private List<int> activeEffects;
    private interaction_player_radio radioscript;

    void Start() {
        this.activeEffects = new List<int>();
        this.radioscript = this.radio.GetComponent<interaction_player_radio>();
    }

    public void SpawnEffect(bool canBeSilent=true) {
        // When canBeSilent is true, half of the calls do nothing.
        if(canBeSilent && Random.value>0.5f) {
            return;
        }
        // The int range excludes the maximum, so the delay is 1 to 9 whole seconds.
        this.Invoke("AddEffect", Random.Range(1, 10));
    }

    public void AddEffect() {
        int rand;
        int attempts = 0;
        do {
            // Picks 0 to 3; after 10 picks that all hit running effects it uses 2, even if chimes
            // are already running, so 2 can be listed twice.
            rand = Random.Range(0, 4);
            attempts++;
            if(attempts>10) {
                rand = 2;
                break;
            }
        } while(EffectIsActive(rand));
        this.activeEffects.Add(rand);

        switch(rand) {
            case 0:
                Game.audioEngine.jarringpiano.Play(1.0f, this.piano);
                break;
            case 1:
                // Clicks the radio only if it is off, so it ends up on.
                if(!this.radioscript.on) {
                    this.radioscript.OnObjectClicked(true);
                }
                break;
            case 2:
                // Shuffling means the chimes play from a random one of the objects.
                this.chimes = SpawnController.ShuffleArrayGameObject(this.chimes);
                Game.audioEngine.jarringchimes.Play(0.7f, this.chimes[0]);
                break;
            case 3:
                // Knocking begins after 0 to 4 seconds and may repeat through Doors.
                this.Invoke("Doors", Random.Range(0, 5));
                break;
            default:
                break;
        }
    }

    public void RemoveEffect(int i) {
        // RemoveAll drops every copy of the number, including a repeated 2.
        this.activeEffects.RemoveAll(effect => effect==i);
        switch(i) {
            case 0:
                Game.audioEngine.jarringpiano.Stop();
                // Stopping the piano ends on a single hit note.
                Game.audioEngine.jarringpianohit.Play(1.0f, this.piano);
                break;
            case 1:
                if(this.radioscript.on) {
                    this.radioscript.OnObjectClicked(true);
                }
                break;
            case 2:
                Game.audioEngine.jarringchimes.Stop();
                break;
            case 3:
                Game.audioEngine.jarringknock.Stop();
                break;
            default:
                break;
        }
    }

    public bool EffectIsActive(int i) {
        foreach(int effect in this.activeEffects) {
            if(effect==i) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Knocks on a random door, then with 50% chance schedules itself again in 3 to 5 seconds, so
    /// the chain ends by chance. RemoveEffect(3) stops the sound but calls no CancelInvoke.
    /// </summary>
    public void Doors() {
        Game.audioEngine.jarringknock.Play(1.0f, this.doors[Random.Range(0, this.doors.Length)]);
        if(Random.value>0.5f) {
            this.Invoke("Doors", Random.Range(3, 6));
        }
    }
}

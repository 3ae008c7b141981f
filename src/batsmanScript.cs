/*
 * Plays the named shot state on the batsman's Animator.
 */
using UnityEngine;

public class batsmanScript : MonoBehaviour
{
    void BattingAnimations(string shot)
    {
        GetComponent<Animator>().Play(shot);
    }
}

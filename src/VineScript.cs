/*
 * Plays the VineIdle or VineWind state on the Animator cached at Start, skipping calls when none
 * was found.
 */
using UnityEngine;

public class VineScript : MonoBehaviour
{
private Animator anim;

void Start()
{
anim = GetComponent<Animator>();
}

void ReturnToIdle()
{
if (!anim) return;
anim.Play("VineIdle");
}

void StartWindAnimation()
{
if (!anim) return;
anim.Play("VineWind");
}
}

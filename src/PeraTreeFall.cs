/*
 * Two-stage tree fall. StartFall plays every particle system and the fall sound; EndFall fires
 * each dust animator's trigger and activates the collider's GameObject.
 */
using UnityEngine;

public class PeraTreeFall : MonoBehaviour {

    public ParticleSystem[] particles;
    public Animator[] dust;
    
    public BoxCollider2D boxCollider;
    public AudioSource fallSound;

    public void StartFall()
    {
        foreach (ParticleSystem ps in particles)
        {
            ps.Play();
        }
        fallSound.Play();
    }

    public void EndFall()
    {
        foreach (Animator animator in dust)
        {
            animator.SetTrigger("Dust");
        }
        boxCollider.gameObject.SetActive(true);
    }
}

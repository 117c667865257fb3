using UnityEngine;

/// <summary>
/// The player figure's animations, on its Animator.
/// </summary>
public class PlayerAnimator : MonoBehaviourSingleton<PlayerAnimator>
{
    public void playAnger()
    {
        GetComponent<Animator>().SetBool("Anger", true);
    }
}

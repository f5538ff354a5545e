using UnityEngine;

public class SetStartAnimation : MonoBehaviour
{
    private Animator anim;
    private int k;

    void Awake()
    {
        anim = GetComponent<Animator>();
        // Leaves out the last two clips, so idleState is drawn from 0 to k-1.
        k = anim.runtimeAnimatorController.animationClips.Length - 2;
    }

    void OnEnable()
    {
        anim.SetInteger("idleState", Random.Range(0, k));
    }
}

using UnityEngine;

public class SetStartAnimation : MonoBehaviour
{
    private Animator anim;
    private int idleStatesCount;

    void Awake()
    {
        anim = GetComponent<Animator>();
        // Leaves out the last two clips, so idleState is drawn from 0 to idleStatesCount-1.
        idleStatesCount = anim.runtimeAnimatorController.animationClips.Length - 2;
    }

    void OnEnable()
    {
        anim.SetInteger("idleState", Random.Range(0, idleStatesCount));
    }
}

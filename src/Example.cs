/*
 * Exposes one public method per animation, each firing a matching Animator trigger, so buttons or
 * other scripts can drive the character's animation states.
 */
using UnityEngine;

public class Example : MonoBehaviour
{
    public Animator anim;//声明Animator对象
    void Start()
    {
        // Replaces any Animator assigned in the Inspector, so the trigger methods depend on this
        // object having an Animator once Start has run.
        anim = GetComponent<Animator>();//获得Animator控件
    }

    void Update()
    {

    }
    public void Idle()
    {
        anim.SetTrigger("idle");
    }
    public void Walk()
    {
        anim.SetTrigger("walk");
    }
    public void Run()
    {
        anim.SetTrigger("run");
    }
    public void Ready()
    {
        anim.SetTrigger("ready");
    }
    public void Attack1()
    {
        anim.SetTrigger("attack1");
    }
    public void Attack2()
    {
        anim.SetTrigger("attack2");
    }
    public void Attack3()
    {
        anim.SetTrigger("attack3");
    }
    public void Jumpup()
    {
        anim.SetTrigger("jump");
    }

    public void Jump()
    {
    }
    public void Dash()
    {
        anim.SetTrigger("dash");
    }
    public void Slip()
    {
        anim.SetTrigger("slip");
    }
    public void Punch()
    {
        anim.SetTrigger("punch");
    }
    public void Die()
    {
        anim.SetTrigger("die");
    }
}

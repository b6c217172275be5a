/*
 * Show activates the object and rebinds the animator so OnShow plays from a clean state; Hide only
 * sets the OnHide trigger and does not deactivate.
 */
using UnityEngine;

public class InteractivePopup : MonoBehaviour
{
    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    
    public void Show()
    {
        gameObject.SetActive(true);
        anim.Rebind();
        anim.SetTrigger("OnShow");
    }
    
    public void Hide()
    {
        anim.SetTrigger("OnHide");
    }
}

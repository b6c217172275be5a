/*
 * An AlertDialog shown and hidden through Animator triggers instead of the base tint logic. Music
 * volume follows StaticData.Sound, and StopMusic is where OnHide fires and is cleared.
 */
using UnityEngine;

public class StockDialog : AlertDialog
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private AudioSource music;

    public override void Show()
    {
        gameObject.SetActive(true);
		music.volume = StaticData.Sound == 0 ? 0f : 0.3f;
        anim.SetTrigger("OnShow");
    }

    public override void Hide()
    {
        anim.SetTrigger("OnHide");
    }

    public void PlayMusic()
    {
        music.Play();
    }

    public void StopMusic()
    {
        music.Stop();
        if (OnHide != null)
            OnHide();
        OnHide = null;
    }

}

/*
 * Resets and starts the battle animation. Awake records each cat's anchored position, in array
 * order, before any animation moves them. SetDefault puts the scene back to its pre-fight state.
 * Run starts the fight animation, and Stop hands control back to BattleController.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleView : MonoBehaviour
{
    [SerializeField]
    private RectTransform[] catsTransform;
    [SerializeField]
    private GameObject fightButton;
    [SerializeField]
    private GameObject fightCloud;
    [SerializeField]
    private GameObject fightBall;
    private List<Vector2> catsDefaultPosition;
    private Animator fightAnim;

    private void Awake()
    {
        fightAnim = GetComponent<Animator>();
        catsDefaultPosition = new List<Vector2>();
        for (int i = 0; i < catsTransform.Length; i++)
        {
            // catsDefaultPosition is parallel to catsTransform by index, so SetDefault relies on
            // the array staying the same after Awake.
            catsDefaultPosition.Add(catsTransform[i].anchoredPosition);
        }
    }

    public void SetDefault()
    {
        // Disabling the Animator first stops it from overwriting the restored positions on the
        // next frame.
        fightAnim.enabled = false;
        fightButton.SetActive(true);
        fightCloud.SetActive(false);
        fightBall.SetActive(false);
        for (int i = 0; i < catsTransform.Length; i++)
        {
            catsTransform[i].anchoredPosition = catsDefaultPosition[i];
            catsTransform[i].gameObject.SetActive(true);
        }
    }

    public void Run()
    {
        fightAnim.enabled = true;
        // Rebind returns the Animator to its default state, so a second fight starts from the
        // beginning rather than where the last one stopped.
        fightAnim.Rebind();
        fightAnim.SetTrigger("fallBall");
    }

    public void Stop()
    {
        BattleController.GetInstance().OnBattleEnded();
    }
}

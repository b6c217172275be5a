using UnityEngine;

/// <summary>
/// One footer tab; its label's colour shows whether the tab is selected.
/// </summary>
public class FooterBarButton : MonoBehaviour
{
    [SerializeField]
    private ColoredSwitchText label;

    public void SetButtonActiveState(bool active)
    {
        label.SetActive(active);
    }
}

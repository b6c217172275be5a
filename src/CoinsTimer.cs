/*
 * Timer subclass that only adds a serialized UI Text reference to BaseTimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsTimer : BaseTimer
{
	[SerializeField] private Text timerText;
}

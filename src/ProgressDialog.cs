/*
 * Loading dialog that spins an image every frame and, when a title exists, cycles localized map_
 * texts in random order. Show starts both coroutines and Hide stops them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProgressDialog : Dialog
{
	public Text title;
	public Transform circleImg;

	List<int> textIds;

	public override void Show()
	{
		base.Show();
		SetDefaultText();
		if (title != null) {
			StartCoroutine(ChangeTitle());
		}
		StartCoroutine(Rotate());
	}

	public override void SetTitle(string msg) {
		title.text = msg;
	}

	public override void Hide()
	{
		if (gameObject.activeSelf) {
			StopAllCoroutines();
			base.Hide();
		}
	}

	public override void SetDefault()
	{

	}

	void SetDefaultText() {
		// Pool of ids: each one is drawn once before the pool is refilled, so titles do not repeat
		// within a cycle.
		textIds = new List<int>(){ 1, 2, 3, 4, 5, 6, 8, 9, 10 };
	}

	IEnumerator ChangeTitle() {
		int textId = 0;
		while (true) {
			if (textIds.Count == 0) {
				SetDefaultText();
			}
			textId = textIds[Random.Range(0, textIds.Count)];
			title.text = Localizator.GetTextValue("map_" + textId);
			textIds.Remove(textId);
			yield return new WaitForSeconds(Random.Range(4f, 8f));
		}
	}

	IEnumerator Rotate() {
		Vector3 rotationStep = new Vector3(0f, 0f, 5f);
		circleImg.localRotation = Quaternion.Euler(Vector3.zero);
		while (true) {
			Vector3 currRotation = circleImg.localRotation.eulerAngles;
			// Subtracting 5 degrees about z each frame turns the image clockwise.
			currRotation -= rotationStep;
			circleImg.localRotation = Quaternion.Euler(currRotation);
			yield return new WaitForEndOfFrame();
		}
	}
}

using UnityEngine;

public class SizeFiitter : MonoBehaviour
{
	[SerializeField]
	RectTransform container;
	
	public Vector2 cellSize;
	public float spacing;
	public int itemsInRowCount;
	
	public void Fit(){
		// Integer division drops a partial last row, and itemsInRowCount must not be 0.
		int rowsCount = container.childCount/itemsInRowCount;
		Vector2 lastSize = container.sizeDelta;
		container.sizeDelta = new Vector2(lastSize.x,cellSize.y*(rowsCount+itemsInRowCount));
	}
}

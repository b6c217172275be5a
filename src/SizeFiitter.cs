using UnityEngine;

public class SizeFiitter : MonoBehaviour
{
	[SerializeField]
	RectTransform container;
	
	public Vector2 cellSize;
	public float spacing;
	public int itemsInRowCount;
	
	public void Fit(){
		// A partial last row counts as a row, and itemsInRowCount must not be 0.
		int rowsCount = (container.childCount+itemsInRowCount-1)/itemsInRowCount;
		Vector2 lastSize = container.sizeDelta;
		container.sizeDelta = new Vector2(lastSize.x,(cellSize.y+spacing)*rowsCount);
	}
}

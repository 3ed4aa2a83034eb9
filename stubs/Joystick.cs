// A small replacement of the on-screen joystick asset that figherController reads: while a touch
// or mouse button 0 is inside area (screen pixels), position is its offset from the area's centre
// over half the area's size, each axis within -1..1; otherwise zero.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public Rect area;

	void Update()
	{
		Vector2 pointer = Input.mousePosition;
		if (!Input.GetMouseButton(0) || !area.Contains(pointer))
		{
			position = Vector2.zero;
			return;
		}
		position = new Vector2(Mathf.Clamp((pointer.x - area.x - area.width / 2) / (area.width / 2), -1, 1),
			Mathf.Clamp((pointer.y - area.y - area.height / 2) / (area.height / 2), -1, 1));
	}
}

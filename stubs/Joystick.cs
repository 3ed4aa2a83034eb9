// A small replacement of the on-screen joystick asset that figherController reads: a touch or mouse
// button 0 that began inside area (screen pixels) is followed while it is held, inside the area or
// past its edge; position is its offset from the area's centre over half the area's size, each axis
// clamped to -1..1; otherwise zero.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public Rect area;
	bool held;

	void Update()
	{
		Vector2 pointer = Input.mousePosition;
		held = Input.GetMouseButtonDown(0) ? area.Contains(pointer) : held && Input.GetMouseButton(0);
		if (!held)
		{
			position = Vector2.zero;
			return;
		}
		position = new Vector2(Mathf.Clamp((pointer.x - area.x - area.width / 2) / (area.width / 2), -1, 1),
			Mathf.Clamp((pointer.y - area.y - area.height / 2) / (area.height / 2), -1, 1));
	}
}

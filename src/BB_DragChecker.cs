/*
 * Relays this object's drag-start, drag and drag-end messages to public delegate fields, passing
 * the drag delta on.
 */
using UnityEngine;

public class BB_DragChecker : MonoBehaviour {

	public MyEventDelegate onDragStart = new MyEventDelegate();
	public MyEventDelegate<Vector2> onDrag = new MyEventDelegate<Vector2>();
	public MyEventDelegate onDragEnd = new MyEventDelegate();

	void OnDragStart(){
		onDragStart.execute();
	}

	void OnDrag(Vector2 delta){
		onDrag.execute(delta);
	}

	void OnDragEnd(){
		onDragEnd.execute();
	}
}

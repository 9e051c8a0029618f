/*
 * Drags whatever collider the press hits. The grab offset is kept, and only y and z follow the
 * pointer.
 */
using UnityEngine;

public class TouchMove : MonoBehaviour {

	private Transform obj;
	public Vector3 offSet;

	// Update is called once per frame
	void Update () {
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);

		if (Input.GetButtonDown("Fire1")) {
			RaycastHit hit;
			// The !obj check keeps the first grabbed object until release, and the offset stops
			// the object jumping to the pointer.
			if (!obj && Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				obj = hit.transform;
				offSet = obj.position - ray.origin;
			}
		} else if (Input.GetButtonUp("Fire1")) {
			obj = null;
		}

		if (obj) {
			obj.position = new Vector3(obj.position.x, ray.origin.y + offSet.y, ray.origin.z + offSet.z);
		}
	}
}

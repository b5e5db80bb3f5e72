// Replacement for the Easy Joystick asset: a stick whose offset the host sets, and Rotate, which turns a
// transform toward that offset.
using System;
using UnityEngine;

public class EasyJoystick : MonoBehaviour {
	public Vector2 stick;

	public void Rotate(Transform target, float speed) {
		if (stick.x == 0 && stick.y == 0) return;
		Quaternion toward = Quaternion.Euler(0, 0, MathF.Atan2(stick.y, stick.x) * 180 / MathF.PI);
		target.rotation = Quaternion.Slerp(target.rotation, toward, speed * Time.deltaTime);
	}
}

/*
 * Pushes the rigidbody forward in its own frame below a speed cap: Acceleration mode pushes each
 * physics step while the key is held, Impulse mode adds one jump per press.
 */
using UnityEngine;

public class VehicleNitro : MonoBehaviour
{
	public enum Mode
	{
		Acceleration,
		Impulse
	}
	
	public Mode mode;
	private Rigidbody m_rigidbody;

	public float value = 10;
	public float maxVelocity = 50;

	public KeyCode key = KeyCode.N;

	private void OnEnable ()
	{
		m_rigidbody = GetComponent <Rigidbody> ();
	}
	
	private void Update ()
	{
		if (mode == Mode.Impulse && Input.GetKeyDown (key))
		{
			// The cap is checked before the kick, so at speed 45 with value 10 and cap 50 the
			// result is about 55.
			if (m_rigidbody.velocity.magnitude < maxVelocity) m_rigidbody.AddRelativeForce (Vector3.forward * value, ForceMode.VelocityChange);
		}
	}

	private void FixedUpdate ()
	{
		if (mode == Mode.Acceleration && Input.GetKey (key))
		{
			if (m_rigidbody.velocity.magnitude < maxVelocity) m_rigidbody.AddRelativeForce (Vector3.forward * value, ForceMode.Acceleration);
		}
	}
}

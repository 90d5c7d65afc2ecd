using UnityEngine;

// The velocity of the moving frame the physics runs in; a part's true velocity is its
// rigidbody's plus this. It stays zero until the frame is shifted.
public static class Krakensbane
{
	public static Vector3d FrameVel;

	public static Vector3d GetFrameVelocity()
	{
		return Krakensbane.FrameVel;
	}

	public static Vector3 GetFrameVelocityV3f()
	{
		return (Vector3)Krakensbane.FrameVel;
	}
}

using UnityEngine;

namespace DigitalRuby.PyroParticles
{
	/// <summary>
	/// Receives the collisions that FireCollisionForwardScript forwards.
	/// </summary>
	public interface ICollisionHandler
	{
		void HandleCollision(GameObject obj, Collision col);
	}
}

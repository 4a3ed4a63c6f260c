/*
 * Passes every 3D collision on this object to the assigned CollisionHandler.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
	public class FireCollisionForwardScript : MonoBehaviour
	{
		public ICollisionHandler CollisionHandler;

		public void OnCollisionEnter(Collision col)
		{
			CollisionHandler.HandleCollision(this.gameObject, col);
		}
	}
}

/*
 * Maps physics materials to per-surface settings such as grip, drag, tire marks and particles,
 * found by a linear scan of the inspector-filled array.
 */
using UnityEngine;

namespace EVP
{
	[System.Serializable]
	public class GroundMaterial
	{
		public PhysicMaterial physicMaterial;
		public TireMarksRenderer marksRenderer;
		public TireParticleEmitter particleEmitter;

		public float grip = 1;
		
		public float drag = 0.1f;
	}

	public class GroundMaterialManager : MonoBehaviour 
	{
		public GroundMaterial[] groundMaterials = new GroundMaterial[0];

		public GroundMaterial GetGroundMaterial (PhysicMaterial physicMaterial)
		{
			for (int i = 0, c = groundMaterials.Length; i < c; i++)
			{
				// Returns the first match, so a later entry with the same material is never
				// returned; returns null when none match.
				if (groundMaterials [i].physicMaterial == physicMaterial) return groundMaterials [i];
			}
			
			return null;
		}
	}
}

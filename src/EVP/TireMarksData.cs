/*
 * Plain mutable record of tire mark and particle state; lastIndex and lastParticleTime start at
 * -1.
 */
namespace EVP
{
	using UnityEngine;
	using UnityEngine.Assertions;

	public class TireMarksData
	{
		public TireMarksRenderer lastRenderer;
		public float delta;
		public TireParticleEmitter lastEmitter;
		public float slipTime;
		public int lastIndex = -1;
		public float lastParticleTime = -1f;
	}
}

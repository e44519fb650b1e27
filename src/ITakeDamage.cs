/*
 * Contract for anything that takes integer damage from an instigating object.
 */
using UnityEngine;

public interface ITakeDamage {
	
	void TakeDamage (int damage, GameObject instigator);
}

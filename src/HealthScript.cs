/*
 * Tracks hit points, which Damage lowers by the amount passed.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour
{
	public int hp = 1;
	
	public void Damage(int damageCount)
	{
		hp -= damageCount;
		
		if(hp <= 0)
		{
			// Dead!
		}
	}
}

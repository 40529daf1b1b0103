/*
 * Shows health as the bar's x scale. Start records the health and width at that moment as full,
 * and each call sets width to full width times health over full health, so half health gives half
 * width. IncreaseHealth also raises StaticVariables.mHealth, capped at full.
 */
using UnityEngine;

public class HealthBarScript : MonoBehaviour
{
	private float fullHealth;
	private float fullWidth;

	void Start()
	{
		fullHealth = StaticVariables.mHealth;
		fullWidth = transform.localScale.x;
	}

	public void ReduceHealth()
	{
		ShowHealth(StaticVariables.mHealth);
	}

	public void ReduceHealth(float health)
	{
		ShowHealth(health);
	}

	public void IncreaseHealth(float amount)
	{
		StaticVariables.mHealth += amount;
		if(StaticVariables.mHealth > fullHealth)
		{
			StaticVariables.mHealth = fullHealth;
		}
		ShowHealth(StaticVariables.mHealth);
	}

	void ShowHealth(float health)
	{
		transform.localScale = new Vector3(fullWidth * health / fullHealth, transform.localScale.y, transform.localScale.z);
	}
}

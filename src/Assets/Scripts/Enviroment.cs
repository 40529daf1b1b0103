/*
 * Serializable holder for one track patch object and the hurdle and coin pack prefabs placed on
 * it.
 */
using UnityEngine;

[System.Serializable]
public class Enviroment 
{
	public GameObject Patch;
	public GameObject[] TestHurdles;
	public GameObject[] coinspack;
}

/*
 * Recycles two environment patches: when this object's trigger meets one patch's ScrollDetector,
 * the other patch jumps 518.44 further along z. Allow_moveEnv1 and Allow_moveEnv2 alternate so
 * each patch moves once per pass, and a moved patch may swap to a random hurdle and reshuffle its
 * coins across xpositions.
 */
using UnityEngine;

public class parallexScrolling : MonoBehaviour {
	private GameObject triggerer;
	private bool Allow_moveEnv1;
	private bool Allow_moveEnv2;
	public float[] xpositions;

	public Enviroment[] TestEnviroment;


	public GameObject[][] Hurdles = new GameObject[2][];


	/// <summary>
	/// Set true only on the first pass over patch 1's detector, so patch 1's first relocation keeps
	/// its hurdles.
	/// </summary>
	bool Allow_HurdleSwitch;

	// Use this for initialization
	void Start() {
		Allow_moveEnv1 = true;
		Allow_moveEnv2 = true;

	}

	void coinplacement(int patchindex) {
	
		// Needs at least ten coins in coinspack and three xpositions, since the int Random.Range
		// excludes its upper bound.
		for(int  i =0; i <=9; i++){
			int rand = Random.Range(0,3);
			TestEnviroment [patchindex].coinspack [i].transform.position = new Vector3(xpositions[rand],TestEnviroment [patchindex].coinspack [i].transform.position.y,TestEnviroment [patchindex].coinspack [i].transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnTriggerEnter( Collider other)
	{
		if (other.gameObject.name == "ScrollDetector" &&  other.gameObject.transform.parent.gameObject == TestEnviroment [0].Patch) {


			if( Allow_moveEnv2	)
			{
			// For example z 100 becomes 618.44; x and y are reset to fixed values.
			TestEnviroment [1].Patch.transform.position = new Vector3(269.8733f,13.86724f,(TestEnviroment [1].Patch.transform.position.z + 518.44f));
			SwitchHurdles(1);
			
			Allow_moveEnv2	 = false;
			Allow_moveEnv1 = true;
			
			}
			
			
		} 
		else if (other.gameObject.name == "ScrollDetector" &&  other.gameObject.transform.parent.gameObject == TestEnviroment [1].Patch  ) {
			if( Allow_moveEnv1 )
			{
				if(!Allow_HurdleSwitch)
				{
					Allow_HurdleSwitch = true;
				}
				TestEnviroment [0].Patch.transform.position = new Vector3(269.8733f,13.86724f,(TestEnviroment [0].Patch.transform.position.z + 518.44f));
				SwitchHurdles(0);
				
				
				Allow_moveEnv2	 = true;
				Allow_moveEnv1 = false;
				}
			
		} 

		
		triggerer = other.gameObject;
	}
	
	
	
	void OnTriggerExit( Collider other)
	{
	
			triggerer = null;
	
	}

	void SwitchHurdles(int patchIndex)
	{
		if(TestEnviroment [patchIndex].TestHurdles.Length >1  && Allow_HurdleSwitch)
		{
			for(int i =0; i< TestEnviroment [patchIndex].TestHurdles.Length;i++)
			{
				// Only the first active hurdle is replaced; with none active, neither hurdles nor
				// coins change.
				if(TestEnviroment [patchIndex].TestHurdles[i].activeSelf)
				{

					TestEnviroment [patchIndex].TestHurdles[i].SetActive(false);

					// May pick the hurdle just hidden, leaving it active again.
					int rand = Random.Range(0,TestEnviroment [patchIndex].TestHurdles.Length);
					TestEnviroment [patchIndex].TestHurdles[rand].SetActive(true);
					coinplacement(patchIndex);
					break;
				}

			
			
		
		
		}
		}
		else if(TestEnviroment [patchIndex].TestHurdles.Length <2 )
		{
			print(TestEnviroment [patchIndex].Patch.name + "  contains only one hurdle, cannot switch");
		}
	}
}

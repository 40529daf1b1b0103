/*
 * Runs one horse-racing session. Each frame it steers the horse from device tilt, moves its
 * CharacterController forward at `speed` and holds it inside a fixed x band, while a coroutine
 * adds score every 0.3 s and raises speed at score thresholds. Hurdle and opponent collisions
 * lower health through HealthDown, which at zero runs player_GameOver; Update then slows the horse
 * to a stop and only then shows the game-over panel. Score and health live in StaticVariables, and
 * the coins counted this run are added to the saved "UserCash" preference at game over. Button
 * events wired in Awake route to the jump, speed and pause handlers.
 */
using UnityEngine;
using System.Collections;

public class PlayerClickListener : MonoBehaviour 
{
	public TextMesh scoreText;
    public TextMesh ScorePopup_text;
    public TextMesh distance_TextMesh;
    public TextMesh GameplayTime_text;
    public TextMesh time_gameplay;
    public TextMesh Usercash_text;
	
	public GameObject JumpButton;
	public GameObject speedUpButton;
	public GameObject PauseObject;
	public GameObject PauseButton;
    public GameObject CashIcon;
    public GameObject healthBarObj;
    public GameObject GameOverObj;
    public GameObject Buttons;
	public GameObject SpeedUpPopup;
	public GameObject StartingPoint;
    public GameObject splash;
    public GameObject healthtip;

    /// <summary>
    /// Forward units per second passed to Move; SpeedUp and SpeedDown scale it, and after game over
    /// Update drains it by 30 per second.
    /// </summary>
    public float speed;
    private float Level_charSpeed;
	private float DecidedSpeed;
	private float Level_AnimSpeed = 1f;
	public float accelemeterFactor;

    private bool GameOver = false;
	private bool RotatedLeft =false;
	private bool RotatedRight = false;

	private Transform Path1_transform;
	private Transform Path2_transform;

	private bool IsPath1_transformed = false;
	private bool IsPath2_transformed = false;

	/// <summary>
	/// One flag per score threshold in UpdateScore, so each level-up fires only once.
	/// </summary>
	private bool IsThisLevel1 = false;
	private bool IsThisLevel2 = false;
	private bool IsThisLevel3 = false;
	private bool IsThisLevel4 = false;
	private bool IsThisLevel5 = false;

	private int GameplayCash;
	private float GameplayTime = 0f;

    private Transform HorsePrefab_transform;
	private CharacterController horsePrefab_controller;
    private BoxCollider[] Horse_colliders;
    private Material horsePrefab_material;
    private GameObject HorsePrefab_texture;

    private AnimationState horseGalloping_animation;
    private AnimationState horseJump_animation;

    private HealthBarScript HealthBar;
    /// <summary>
    /// Point the score popup eases toward while it fades in ScorePopup.
    /// </summary>
    private Vector3 ScorePopup_text_destination = new Vector3(-0.9976356f,-.5928202f,6.12638f);

    /// <summary>
    /// Blocks a second jump until OnJumpApprochingEnd clears it.
    /// </summary>
    bool IsHorseJumping = false;

    private AudioScript Audios;

    public GameObject coin_particle;
    /// <summary>
    /// Coins picked up in this run; player_GameOver adds them to the saved cash.
    /// </summary>
    public int coin_count = 0;

	void Awake () 
	{
		HorsePrefab_transform = transform;
		horsePrefab_controller = HorsePrefab_transform.GetComponent<CharacterController>();
		horsePrefab_material = HorsePrefab_transform.GetChild(0).renderer.material;
        HorsePrefab_texture = transform.GetChild(0).gameObject;
		JumpButton.GetComponent<DialogButton>().TouchDown_Click_Event += JumpButtonClickListener;
		// Speed button: touch down multiplies speed by 1.2 and touch up divides by 1.2, so a press
		// and release restores the earlier speed.
		speedUpButton.GetComponent<DialogButton>().TouchDown_Click_Event += SpeedButtonClickListener;
		speedUpButton.GetComponent<DialogButton>().TouchUp_Click_Event += SpeedUpButtonClickListener;
		PauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += PauseButtonClickListener;

        HealthBar =  healthBarObj.GetComponent<HealthBarScript>();

        horseGalloping_animation = animation["horse_galloping"];
        horseJump_animation = animation["horse_jump"];

        Audios = GameObject.Find("HUD Camera").GetComponent<AudioScript>();
        Horse_colliders = HorsePrefab_transform.GetComponents<BoxCollider>();

        // HorseID values 1 to 4 pick the horse texture; any other value keeps the material's
        // current texture.
        if(StaticVariables.HorseID  == 1)
        {
            HorsePrefab_texture.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_white", typeof(Texture)); 
        }
        else if(StaticVariables.HorseID  == 2)
        {
            HorsePrefab_texture.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_Black_Tobiano_pinto", typeof(Texture));
        }
        else if(StaticVariables.HorseID  == 3)
        {
            HorsePrefab_texture.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_brown", typeof(Texture));
        }
        else if(StaticVariables.HorseID  == 4)
        {
            HorsePrefab_texture.renderer.material.mainTexture = (Texture)Resources.Load("Horse_BAKED_Black 1", typeof(Texture));
        }

        // Runs after HorseID has been read for the texture above.
        StaticVariables.reset();
        Audios.playMusic(-1);
		Audios.PlayGalloping(1.22f);
	}

	// Use this for initialization
	void Start () 
	{
        AdMob.StopAdMob();
        horseGalloping_animation .speed = 1f;
        // UpdateScore keeps looping until GameOver becomes true.
        StartCoroutine(UpdateScore());
	}

	// Update is called once per frame
	void Update () 
	{
		GameplayTime += Time.deltaTime;

        // This window is true on many frames, so the tip is activated and a help coroutine started
        // on each of them; each coroutine hides the tip 2 s after it starts.
        if(GameplayTime >= 3f && GameplayTime <= 4f)
        {  
            healthtip.SetActive(true);
            StartCoroutine(help());
        }

        // After game over, speed falls by 30 per second, so a speed of 15 reaches 0 in 0.5 s. The
        // panel is shown only once it is 0, and the activeSelf check stops it being shown again.
        if(GameOver)
        {
            speed -= Time.deltaTime * 30;
            if(speed < 0 )
            {
                speed = 0;
                if(!GameOverObj.activeSelf)
                {
                    AdMob.StartAdMob();
                    ShowGameOver();
                }
            }
        }

        // Tilt maps to yaw at 22 degrees per unit, so an accelX of 0.5 gives 11 degrees.
        float accelX = Input.acceleration.x;

        if(HorsePrefab_transform.eulerAngles.y > (360 - 10) && HorsePrefab_transform.eulerAngles.y <( 360 - 8))
        {
            HorsePrefab_transform.eulerAngles = new Vector3(HorsePrefab_transform.eulerAngles.x , (360 - 8), HorsePrefab_transform.eulerAngles.z);
        }
        else if(HorsePrefab_transform.eulerAngles.y > 8 && HorsePrefab_transform.eulerAngles.y < 10)
        {
            HorsePrefab_transform.eulerAngles = new Vector3(HorsePrefab_transform.eulerAngles.x, 8, HorsePrefab_transform.eulerAngles.z);
        }
        
        HorsePrefab_transform.eulerAngles = new Vector3(HorsePrefab_transform.rotation.x,accelX * 22,
                                              HorsePrefab_transform.rotation.y);
        // TransformDirection turns local forward into world space, so the horse moves along its
        // current yaw.
        horsePrefab_controller.Move(HorsePrefab_transform.TransformDirection(Vector3.forward) * speed * Time.deltaTime);

        // Holds the horse between x 275.3727 and 279.0398 and straightens it whenever it reaches
        // either edge.
        if(HorsePrefab_transform.position.x < 275.3727f)
        {
            HorsePrefab_transform.position = new Vector3(275.3727f,
                                                         HorsePrefab_transform.position.y,
                                                         HorsePrefab_transform.position.z);
            HorsePrefab_transform.eulerAngles = new Vector3(0,0,0);
        }
        else if (HorsePrefab_transform.position.x > 279.0398f)
        {
            HorsePrefab_transform.position = new Vector3(279.0398f,
                                                         HorsePrefab_transform.position.y,
                                                         HorsePrefab_transform.position.z);
            HorsePrefab_transform.eulerAngles = new Vector3(0,0,0);
        }
    }

    /// <summary>
    /// Every 0.3 s adds 60 points, 200 per second, and refreshes the score and time texts. The
    /// else-if chain lets at most one threshold fire per tick. The first threshold, 4000, is passed
    /// on the 67th tick (4020), about 20 s in.
    /// </summary>
    IEnumerator UpdateScore()
    {
        while(!GameOver)
        {
            StaticVariables.mScore += 60;
            scoreText.text = StaticVariables.mScore + string.Empty; 
            time_gameplay.text = ToHoursMinutesSeconds(GameplayTime); 
            if(StaticVariables.mScore > 4000 && !IsThisLevel1)
            {
                LevelUp(1);
                IsThisLevel1 = true;
            }
            else if(StaticVariables.mScore > 8000 && !IsThisLevel2)
            {
                LevelUp(2);
                IsThisLevel2= true;
            }
            else if(StaticVariables.mScore > 12000 && !IsThisLevel3)
            {
                LevelUp(2);
                IsThisLevel3= true;
            } 
            else if(StaticVariables.mScore > 20000 && !IsThisLevel4)
            {
                LevelUp(2);
                IsThisLevel4= true;
            }
            else if(StaticVariables.mScore > 30000 && !IsThisLevel5)
            {
                LevelUp(2);
                IsThisLevel5= true;
            }

            yield return new WaitForSeconds(.3f);
        }

        yield return null;
    }

    /// <summary>
    /// Over about one second, i steps down from 1 by each frame's time, setting the text's alpha to
    /// i. Each frame, Lerp by deltaTime moves the text a small part of its remaining distance
    /// toward the destination. The start position is not reset here.
    /// </summary>
    IEnumerator ScorePopup()
    {
        if(!ScorePopup_text.gameObject.activeSelf)
        {
            ScorePopup_text.gameObject.SetActive(true);
        }
        
        ScorePopup_text.transform.position = Vector3.Lerp(ScorePopup_text.transform.position,ScorePopup_text_destination,
                                                          Time.deltaTime);

        for(float i = 1; i >= 0;i -= Time.deltaTime)
        {
            Color TextColor = ScorePopup_text.transform.GetComponent<MeshRenderer>().material.color;
            TextColor.a = i;
            ScorePopup_text.transform.GetComponent<MeshRenderer>().material.color = TextColor;
            ScorePopup_text.transform.position = Vector3.Lerp(ScorePopup_text.transform.position,ScorePopup_text_destination,
                                                              Time.deltaTime);
            yield return null;

        }
    } 
    
    /// <summary>
    /// The IsHorseJumping guard stops a second jump while one is running; inputJump on
    /// CharacterMotor starts the jump.
    /// </summary>
    public void JumpButtonClickListener(object Sender)
    {
        if(!IsHorseJumping)
        {
            IsHorseJumping = true;
            animation.Stop();
            animation.Blend("horse_jump");
            HorsePrefab_transform.GetComponent<CharacterMotor>().inputJump = true;
            Audios.stopGallopingSound();  
            print("horse id:"+StaticVariables.HorseID);  
        }
    }

    /// <summary>
    /// A timeScale of 0 freezes deltaTime-based movement and scaled WaitForSeconds waits until
    /// something sets it back.
    /// </summary>
    public void PauseButtonClickListener(GameObject sender)
    {
        AdMob.StartAdMob();
        Time.timeScale = 0;
        Audios.stopGallopingSound();
        PauseObject.SetActive(true); 
        AdMob.showInterstitial(); 
    }

    /// <summary>
    /// Clears the jump input and flag and resumes the galloping sound, so JumpButtonClickListener
    /// accepts a jump again.
    /// </summary>
    void OnJumpApprochingEnd()
    {
        print("jump approaxhed end");
        HorsePrefab_transform.GetComponent<CharacterMotor>().inputJump = false;
        IsHorseJumping = false;
        Audios.PlayGalloping(1.2f);
    }

    void OnJumpAnimEnd()
    {
        print("jump anim end");
        animation.Blend("horse_galloping");
    }

    /// <summary>
    /// Waits the length of the jump clip, then blends back to galloping.
    /// </summary>
    IEnumerator OnJumpAnimEnd_coRoutine()
    {
        yield return new WaitForSeconds(horseJump_animation.length);
        animation.Blend("horse_galloping");
        yield return null;
    }


    public void SpeedButtonClickListener(object Sender)
    {
        SpeedUp(1.2f);
    }

    public void SpeedUpButtonClickListener(object Sender)
    {
		SpeedDown(1.2f);
    }

	/// <summary>
	/// Scales movement and gallop animation together so the stride matches the speed; a speed of 10
	/// becomes 12 and an animation speed of 1 becomes 1.2.
	/// </summary>
	public void SpeedUp(float multiple)
	{
        speed *= multiple;
		horseGalloping_animation.speed*=multiple;
		print("speed :  "+ speed + " anim speed : "+horseGalloping_animation .speed);
	}
	
	public void SpeedDown(float Multiple)
	{
        speed /= Multiple;
        horseGalloping_animation.speed /= Multiple;
	}

    /// <summary>
    /// If health stays above 0 after the subtraction, only the bar shrinks. At 0 or below, the
    /// GameOver guard lets the bar-to-zero, idle and game-over steps run once. From 15, a hurdle
    /// (10) leaves 5, and an opponent (20) then leaves -15 and ends the run.
    /// </summary>
    public void HealthDown(float Decrement)
    {
        StaticVariables.mHealth -= Decrement;
		if(StaticVariables.mHealth > 0)
		{
			HealthBar.ReduceHealth();
		}
        else if(!GameOver)
        {
            HealthBar.ReduceHealth(0);
             animation.Play("horse_Idle"); 
             player_GameOver();
        }
    }

    /// <summary>
    /// Setting GameOver first ends the UpdateScore loop and starts the slowdown in Update. The
    /// saved cash becomes the old value plus this run's coins, so 120 stored and 7 collected save
    /// 127. The on-screen cash shows only this run's coins.
    /// </summary>
    void player_GameOver()
    {
        GameOver = true;
        Audios.playMusic(4);
        GameObject.Find("Camera").SendMessage("DisableSelf");
        int coins = PlayerPrefs.GetInt("UserCash",0);

        Usercash_text.text = coin_count + " ";
        PlayerPrefs.SetInt("UserCash",coin_count + coins);
        GameplayTime_text.text = ToHoursMinutesSeconds(GameplayTime);
        CalculateDistance();
        Audios.stopGallopingSound();
        animation.Play("horse_death");
        Audios.playMusic(4);
        Buttons.SetActive(false);
    }

    void ShowGameOver()
    {
        GameOverObj.SetActive(true);
        AdMob.showInterstitial();
    }

    void DisableColliders()
    { 
        horsePrefab_controller.enabled = false;
        foreach(BoxCollider item in Horse_colliders)
        {
            item.enabled = false;
        }
    }

	/// <summary>
	/// Formats seconds as MM:SS: 125.7 gives 2 minutes and 5 seconds, "02:05". Minutes are not
	/// capped at 59, so 3725 s gives "62:05".
	/// </summary>
	string ToHoursMinutesSeconds(float seconds) {
	
	    float remainingSeconds = seconds % 60f;

	    int remainingMinutes = (int)seconds / 60;
	
	    string delimiter = ":";
	    
	    return ToDualDigit(remainingMinutes) + delimiter + ToDualDigit((int)remainingSeconds);
	  }

	  /// <summary>
	  /// Adds a leading zero to single digits; values of 10 or more are unchanged.
	  /// </summary>
	  private string ToDualDigit(int value) 
		{
	    if(value < 10) {
	      return "0" + value;
	    } return string.Empty + value;
	  }

    /// <summary>
    /// Straight-line distance from StartingPoint divided by 1000, shown with one decimal; 2345
    /// units reads "2.3 kms".
    /// </summary>
    void CalculateDistance()
    {
        float distance = Vector3.Distance(StartingPoint.transform.position,HorsePrefab_transform.position) / 1000;
        distance_TextMesh.text =  distance.ToString("F1")+ " kms";
    }

    /// <summary>
    /// Returns 5% of the score, truncated: a score of 4030 gives 201.
    /// </summary>
    public int CalculateCash()
	{
	    int mCash =(int) (StaticVariables.mScore * 0.05f);
		print ("User got cash :     "+mCash + "    mScore:   "+ StaticVariables.mScore);
		return mCash;
	}

    /// <summary>
    /// Adds bonus points on top of the timed score and shows them as "+N" in the fading popup.
    /// </summary>
    public void ScoreUp ( int Points)
    {
        StaticVariables.mScore += Points;
        print(ScorePopup_text);
        ScorePopup_text.text = "+" + Points;
        StartCoroutine(ScorePopup());
    }

    /// <summary>
    /// Shows the speed-up popup; levels 1 and 2 each multiply speed by 1.2, and any other value
    /// only shows the popup.
    /// </summary>
    public void LevelUp ( int Level)
    {
        SpeedUpPopup.SetActive(true);
        SpeedUpPopup.animation.Play();

         switch (Level)
        {
            case  1:
                SpeedUp(1.2f);   
            break;

            case 2:
                SpeedUp(1.2f); 
            break;
        }
    }

    public void OnCollisionEnter(Collision other)
    {
        // The hurdle's local pose is captured before it is handled, so ResetPosition can put it
        // back 3 s later.
        Vector3 position = other.transform.localPosition;
        Vector3 rotation =  other.transform.localEulerAngles;


        if(other.gameObject.tag == "Hurdle")
        {
            Audios.playMusic(3);
            HealthDown(10);
            StartCoroutine(ResetPlayer());
        }
        else if(other.gameObject.tag == "Opponent")
        {     
            HealthDown(20);
            StartCoroutine(ResetPlayer());
            Audios.playMusic(5);
        }       

        // GameOver is read after HealthDown, so a hurdle hit that ends the run leaves that hurdle
        // where it was knocked.
        if(other.gameObject.tag == "Hurdle" && !GameOver)
        {
           StartCoroutine(ResetPosition(other.gameObject,position,rotation)); 
        } 

    }
       
    /// <summary>
    /// A coin raises the count, moves the particle effect to it, and hides it for 3 s. Grass plays
    /// the splash, restores 100 health and hides for a random 30 to 100 s.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "coin")
        {

            coin_count++;
            coin_particle.transform.position = other.transform.position;
            coin_particle.GetComponent<ParticleSystem>().Play();
            other.gameObject.SetActive(false);
            StartCoroutine(setactiveagain(other.gameObject,3));
        }

        if(other.gameObject.tag == "grass")
        {
            if(!splash.activeSelf)
            {
                splash.SetActive(true);
            }
            splash.animation.Play();
            // Hides the splash once its clip has played through.
            Invoke("SetSplashFalse",splash.animation["SplashScreenAnim"].length );
            HealthBar.IncreaseHealth(100);
            other.gameObject.SetActive(false);
            float random = Random.Range(30f,100f);
            StartCoroutine(setactiveagain(other.gameObject,random));
        }
    }

    void SetSplashFalse()
    {
        splash.SetActive(false);
    }

    /// <summary>
    /// Uses a scaled-time wait, so a pause also delays the pickup's return.
    /// </summary>
    IEnumerator setactiveagain(GameObject pickup,float seconds)
    {
        yield return new WaitForSeconds(seconds);
        pickup.SetActive(true);
        yield return null;
    }

    IEnumerator help()
    {
        yield return new WaitForSeconds(2);
        healthtip.SetActive(false);
        yield return null;
    }
       
    /// <summary>
    /// Pushes the horse 2.393 forward on z, then blinks its mesh off and on four times at 0.1 s
    /// each, about 0.8 s in all.
    /// </summary>
    IEnumerator ResetPlayer()
    {
        int times = 0;
        HorsePrefab_transform.position = new Vector3(HorsePrefab_transform.position.x,HorsePrefab_transform.position.y,
                                             HorsePrefab_transform.position.z + 2.393f);
        while(times < 4)
        {   
            setRenderer(false);
            yield return new WaitForSeconds(.1f);
            setRenderer(true);
            yield return new WaitForSeconds(.1f);
            times ++;
        }        
        yield return null;
    }

    IEnumerator ResetPosition(GameObject hurdle,Vector3 position,Vector3 rotation)
    {
        yield return new WaitForSeconds(3f);      
        hurdle.transform.localPosition = position;
        hurdle.transform.localEulerAngles = rotation;
        yield return null;
    }

    /// <summary>
    /// Shows or hides the horse's first child, the textured mesh.
    /// </summary>
    void setRenderer(bool on_off)
    {
        HorsePrefab_transform.GetChild(0).renderer.enabled = on_off;
    }
}

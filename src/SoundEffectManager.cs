using UnityEngine;

public class SoundEffectManager : MonoBehaviour {

	public AudioSource crowdSoundBG;											//crowd sound background while fight
	public AudioSource crowdCheeringVictory;									//crowd sound background when player wins

	public AudioSource heartBeatSound;											//heart beat sound when player has low life

	public AudioClip bellSoundClip;												//bell sound at end of match

	public AudioClip[] deathSoundClip;											//death  sound clips

	private static SoundEffectManager mInstance=null;

	public static SoundEffectManager instance
	{
		get
		{
			return mInstance;
		}
	}

	/// <summary>
	/// To ensure that the script instance is the only instance in the scene
	/// </summary>
	public void Awake()
	{
		if(mInstance == null)
		{
			mInstance = this;
		}else{
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		BackgroundMusicController.instance.stop();		//stop background music before playing
		playCrowdSoundBG ();							//play crowd background sound
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Plays the crowd sound BG.
	/// </summary>
	public void playCrowdSoundBG()
	{
		if(ControllerScript.isSoundOn())
		{
			crowdSoundBG.Play();
		}
	}

	/// <summary>
	/// Stops the crowd sound BG.
	/// </summary>
	public void stopCrowdSoundBG()
	{
		crowdSoundBG.Stop();
	}

	/// <summary>
	/// Plays the bell sound clip.
	/// </summary>
	public void playBellSoundClip()
	{
		if(ControllerScript.isSoundOn())
		{
			this.GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
		}
	}

	/// <summary>
	/// Plays the crowd cheering victory.
	/// </summary>
	public void playCrowdCheeringVictory()
	{
		if(ControllerScript.isSoundOn())
		{
			crowdCheeringVictory.Play();
		}
	}

	/// <summary>
	/// Plays the heart beat sound.
	/// </summary>
	public void playHeartBeatSound()
	{
		if(ControllerScript.isSoundOn())
		{
			heartBeatSound.Play();
		}
	}

	/// <summary>
	/// Stops the heart beat sound.
	/// </summary>
	public void stopHeartBeatSound()
	{
		if(heartBeatSound.isPlaying)
		{
			heartBeatSound.Stop();
		}
	}

	/// <summary>
	/// Plays the player death sound.
	/// </summary>
	public void playPlayerDeathSound()
	{
		if(ControllerScript.isSoundOn())
		{
			playCrowdCheeringSound ();
			int x = Random.Range(0,deathSoundClip.Length);
			this.GetComponent<AudioSource>().PlayOneShot(deathSoundClip[x]);
		}
	}

	/// <summary>
	/// Plays the crowd cheering sound.
	/// </summary>
	void playCrowdCheeringSound()
	{
		if(ControllerScript.isSoundOn())
		{
			crowdCheeringVictory.Play();
		}
	}
}

/*
 * Plays one of several assigned clips through the object's AudioSource. Each public method swaps
 * in its clip and restarts playback, so a new call cuts off whatever was playing.
 */
using UnityEngine;

public class sounds : MonoBehaviour {
	public AudioClip DestroySound,WonSound,HitSound,TrainStartSound,TrainEngineSound,TimerSound,ArrowTrackSound,TrainHorn;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void HornSound()
	{
		audio.clip = TrainHorn;
		audio.Play ();
	}
	public void Timer()
	{
		audio.clip = TimerSound;
		audio.Play ();
	}
	public void ArrowTrack()
	{
		audio.clip = ArrowTrackSound;
		audio.Play ();
	}
	public void LevelFail()
	{
		audio.clip = DestroySound;
		audio.Play ();
	}
	public void LevelCompleted()
	{
		audio.clip = WonSound;
		audio.Play ();
	}
	public void TrainHit()
	{
		audio.clip = HitSound;
		audio.Play ();
	}
	public void TrainStart()
	{
		audio.clip = TrainStartSound;
		audio.Play ();
	}
	public void TrainEngine()
	{
		audio.clip = TrainEngineSound;
		audio.Play ();
		
	}
	/// <summary>
	/// Stop halts the source whatever clip was assigned just before.
	/// </summary>
	public void TrainStop()
	{
		audio.clip = TrainStartSound;
		audio.Stop ();
		
	}
	
}

/*
 * Plays ljudKlipp through the object's AudioSource at a volume taken from GameManager, and
 * spelarLjud blocks a new play until clip length plus fördröjning has passed since the last start.
 */
using UnityEngine;

public class LjudUppspelare : MonoBehaviour
{
	public AudioClip ljudKlipp;
	public bool loping = true;
	public enum LjudTyp {Ambient, Musik};
	public LjudTyp ljudTyp;
	
	public float fördröjning;
	private bool spelarLjud = false;
	private bool körs = false;
	
	private float ljudKlippsTid;
	private float klippStartTid;
	
	private AudioSource ljudKälla;
		
	// Use this for initialization
	void Start ()
	{
		ljudKlippsTid = ljudKlipp.length;
		ljudKälla = gameObject.GetComponent<AudioSource>();
		Starta();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With loping and körs set, a new play starts on the first frame after the check below
		// clears spelarLjud; for a 3 s clip and fördröjning 2 that is about 5 s after the previous
		// start.
		if (loping && körs && !spelarLjud)
		{
			SpelaLjudklippVidPunkt(ljudKlipp);
		}
		if (Time.time > klippStartTid + ljudKlippsTid + fördröjning)
		{
			spelarLjud = false;
		}
	}
	
	void OnTriggerEnter(Collider _other)
	{
		if (!spelarLjud)
		{
			SpelaLjudklippVidPunkt(ljudKlipp);
		}
	}
	
	public void Starta()
	{
		körs = true;
		SpelaLjudklippVidPunkt(ljudKlipp);
	}	
	
	public void Stoppa()
	{
		körs = false;
		spelarLjud = false;
		ljudKälla.Stop();
	}
	
	public void SpelaLjudklippVidPunkt(AudioClip _ljudKlipp)
	{
		float volume = 0;
			
		// GameManager volumes are on a 0 to 100 scale, so 50 gives 0.5.
		if (ljudTyp == LjudTyp.Ambient)
			volume = GameManager.Instance.ambientVolume / 100f;
		else if (ljudTyp == LjudTyp.Musik)
			volume = GameManager.Instance.musicVolume / 100f;
		
		if(!spelarLjud)
		{	
			spelarLjud = true;
			klippStartTid = Time.time;
			ljudKälla.PlayOneShot(ljudKlipp, volume);
		}
	}
}

/*
 * Plays clips through public methods on this object's AudioSource components. The first source
 * plays effects and the second plays background sound.
 */
using UnityEngine;

public class Sonidos : MonoBehaviour {

	public AudioClip button;
	public AudioClip levelFailed;
	
	public AudioClip caidaObjetos;
	
	public AudioClip golpeo;
	public AudioClip madera;
	
	public AudioClip rueda;
	
	public AudioClip finalOK;
	
	public AudioClip progresoInicio;

	public AudioClip agarraSuelta;

	public AudioClip carrito;

	/// <summary>
	/// The play and stop methods do not use these fields; they fetch the components on every call.
	/// </summary>
	AudioSource soundBack = new AudioSource();
	AudioSource sonidosOne = new AudioSource();

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Needs at least two AudioSource components on this object, otherwise indexing sources[1] throws.
	/// </summary>
	public void StopAllSounds() {
		AudioSource[] sources = GetComponents<AudioSource>();
		sources[0].Stop();
		sources[1].Stop();
	}

	public void PlayCarrito() {
		PlaySound(carrito);
	}

	public void PlayAgarraSuelta() {
		PlaySound(agarraSuelta); 
	}
	public void PlayProgreso() {
		PlaySound(progresoInicio);
	}

	public void PlayButton() {
		PlaySound(button);
	}

	public void PlayLevelFailed() {
		PlaySound(levelFailed);
	}

	public void PlayCaidaObjetos() {
		PlaySound(caidaObjetos);
	}

	public void PlayLlegadaBienNivel() {
		PlaySound(finalOK);
	}

	public void PlayGolpeo() {
		PlaySound(golpeo);
	}

	public void PlayMadera() {
		PlaySound(madera);
	}

	public void PlayRueda() {
		PlaySoundBack(rueda);
	}



	/// <summary>
	/// Setting a new clip and calling Play restarts the first source, so a new effect cuts off the
	/// one that is playing. This needs at least one AudioSource.
	/// </summary>
	public void PlaySound(AudioClip sound) {
		AudioSource[] sources = GetComponents<AudioSource>();
		sources[0].clip = sound;
		sources[0].Play();
	}
	/// <summary>
	/// The rueda clip plays on a second source, so effects on the first one don't stop it. This
	/// needs at least two AudioSource components.
	/// </summary>
	public void PlaySoundBack(AudioClip sound) {
		AudioSource[] sources = GetComponents<AudioSource>();
		sources[1].clip = sound;
		sources[1].Play();
	}

	/// <summary>
	/// Stops only the second source; the first source keeps playing.
	/// </summary>
	public void StopSoundBack () {
		AudioSource[] sources = GetComponents<AudioSource>();
		sources[1].Stop();
	}
	// Update is called once per frame
	void Update () {

	}
}

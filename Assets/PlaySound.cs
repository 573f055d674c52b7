/*
 * Keeps the editor-assigned audio sources and plays one of them per call, so other scripts reach
 * every sound through the static instance. The fly and engine loops start only when they are
 * silent, and they are paused together.
 */
using UnityEngine;

/// <summary>
/// The game's sounds, one object kept across scenes; a second copy destroys itself.
/// </summary>
public class PlaySound : MonoBehaviour {
	public static PlaySound instance;
	public AudioSource buttonSound, storeBtnSound, dialogInSound, collectSound, starSound, completeSound, welldoneSound;
	public AudioSource failedSound, passThroughSound, followRouteSound, increaseSpeedSound, flySound, engineSound;

	/// <summary>
	/// Runs before Start, so the first copy claims instance before any script asks for it. A copy
	/// brought in by a later scene finds instance already set and removes itself, and the first
	/// copy's sources stay in use.
	/// </summary>
	void Awake () {
		if (instance != null && instance != this) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}
	public void PlayButtonSound () {
		buttonSound.Play ();
	}
	public void storebtnClickSoundftn () {
		storeBtnSound.Play ();
	}
	public void dialogInsoundftn () {
		dialogInSound.Play ();
	}
	public void PlayCollectSound () {
		collectSound.Play ();
	}
	public void PlayStarSound () {
		starSound.Play ();
	}
	public void PlayCompleteSound () {
		completeSound.Play ();
	}
	public void PlayWelldoneSound () {
		welldoneSound.Play ();
	}
	public void PlayFailedSound () {
		failedSound.Play ();
	}
	public void PlayPassThroughSound () {
		passThroughSound.Play ();
	}
	public void PlayFollowRouteSound () {
		followRouteSound.Play ();
	}
	public void PlayIncreaseSpeedSound () {
		increaseSpeedSound.Play ();
	}
	public void flySound_Pause () {
		flySound.Pause ();
		engineSound.Pause ();
	}
	/// <summary>
	/// Safe to call every frame: it starts the clip only when it is idle, so repeated calls don't
	/// restart it from the beginning.
	/// </summary>
	public void flySoundCheck () {
		if (!flySound.isPlaying) {
			flySound.Play ();
		}
	}
	public void PlaneSoundCheck () {
		if (!engineSound.isPlaying) {
			engineSound.Play ();
		}
	}
}

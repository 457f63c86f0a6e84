/*
 * Controls an elevator's legacy animation and three optional sounds: start and stop drive the
 * animation, the running sound plays on move or resume and halts on pause or stop, and OnStop
 * plays the impact sound once.
 */
using UnityEngine;
using EventsPro;

public class elevtor : MonoBehaviour {
    public AudioSource beginAudio;
    public AudioSource runAudio;
    public AudioSource bangAudio;

	// Use this for initialization
	void Start () {
	
	}

    void PauseElevtor()
    {
        // Each audio field is checked first, so an unassigned slot is skipped instead of throwing.
        if ( runAudio && runAudio.isPlaying )
        {
            runAudio.Pause();
        }
    }

    void ResumeElevtor()
    {
        if ( runAudio && !runAudio.isPlaying )
        {
            runAudio.Play();
        }
    }

    void StopElevtor()
    {
        // Uses the legacy Component.animation property, so an Animation component must be on the
        // object.
        animation.Stop();

        if (runAudio && runAudio.isPlaying)
        {
            runAudio.Stop();
        }
    }

    void StartElevtor()
    {
        animation.Play();
    }

    void OnBegin()
    {
        if (beginAudio)
        {
            beginAudio.Play();
        }
    }

    void OnMove()
    {
        if ( runAudio && !runAudio.isPlaying )
        {
            runAudio.Play();
        }
    }

    /// <summary>
    /// The impact sound is not restarted if it is still playing.
    /// </summary>
    void OnStop()
    {
        if ( bangAudio && !bangAudio.isPlaying )
        {
            bangAudio.Play();
        }

        if ( runAudio && runAudio.isPlaying )
        {
            runAudio.Stop();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

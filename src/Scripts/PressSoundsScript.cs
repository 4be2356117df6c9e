using UnityEngine;

//The press's own sounds: switching on and off, the looping sound while it goes down, and the jam at full pressure.
public class PressSoundsScript : MonoBehaviour
{
    public static PressSoundsScript pressSoundsInstance;
    public static bool touchingItem; //set by the item every frame it touches the press

    public AudioSource downSource; //loops while the press goes down
    public AudioSource effectSource;
    public AudioClip pressOnSound, pressOffSound, jamSound;
    public float touchingVolume = 1f;
    public float freeVolume = 0.5f;

    private bool pressOn;
    private bool jamming;

    private void Awake()
    {
        pressSoundsInstance = this;
    }

    private void Update()
    {
        if (downSource.isPlaying && !GameManager.down)
        {
            downSource.Stop();
            jamming = false;
        }
        //the crushing sound is louder while the press is pushing the item
        if (downSource.isPlaying)
        {
            downSource.volume = touchingItem ? touchingVolume : freeVolume;
        }
        touchingItem = false;
    }

    public void TurnPressOn()
    {
        pressOn = true;
        effectSource.PlayOneShot(pressOnSound);
    }

    public void TurnPressOff()
    {
        if (!pressOn)
        {
            return;
        }
        pressOn = false;
        downSource.Stop();
        jamming = false;
        effectSource.PlayOneShot(pressOffSound);
    }

    public void ChangeVolumeDirect(float volume)
    {
        downSource.volume = volume;
    }

    public void PlayDownSound()
    {
        if (!downSource.isPlaying)
        {
            downSource.loop = true;
            downSource.Play();
        }
    }

    public void JamSoundFunction()
    {
        if (!jamming)
        {
            jamming = true;
            effectSource.PlayOneShot(jamSound);
        }
    }
}

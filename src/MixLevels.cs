/*
 * Remembers the player's sound choice in PlayerPrefs and applies it by setting the mixer's exposed
 * music volume and swapping the button sprite. Awake loads the saved flag, which defaults to on
 * when nothing is stored. Start and OnBecameVisible reapply it, and SoundButtonClicked flips it,
 * saves it and applies it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MixLevels : MonoBehaviour
{
    public Sprite soundOnImage;
    public Sprite soundOfImage;

    public AudioMixer audioMixer;

    private bool soundOn = true;       // A local flag to keep track what sound setting we are on.

    const string SOUND = "SoundOnOrOff";  // A local const value as a key to save this flag locally.

    // Use this for initialization
    void Awake()
    {                                        
        // This function is used to check that either the Sound is on or not, previously by the user saved, and we mute and unmute the sound based on this value.
        soundOn = PlayerPrefs.GetInt( SOUND ,1 ) == 1 ? true : false; // Think of this as a ternary operator. or just use if else;
    }

    void Start(){
        TriggetSound (); // A function that can be called anywhere to Mute and Unmute the sound based on the bool holding.
    }

    public void OnBecameVisible(){
        TriggetSound ();
    }

    /// <summary>
    /// Writes the exposed "sfx" mixer parameter. The sound toggle below never calls this; it
    /// changes only the music parameter.
    /// </summary>
    public void SetsfxLevel(float vol)
    {
        audioMixer.SetFloat("sfx", vol);
    }


    public void SetMusicLvl(float vol)
    {
        audioMixer.SetFloat("backGround", vol);
    }


    public void SoundButtonClicked()
    {
        soundOn = !soundOn;                                 // This will update the flag dependent upon its previous value so whenever the button is pressed it gets it opposite value.
        PlayerPrefs.SetInt(SOUND, soundOn ? 1 : 0);         //  We are saving the flag value in PlayerPrefs so next time when the game loads it only mute or unmute the sound based on this value.

        TriggetSound ();         // This will mute or unmute the sound based on the updated value in flag.
    }

    /// <summary>
    /// Needs an Image on the same object. On sets the music parameter to 0 and shows the on sprite.
    /// Off sets it to -80, which mutes the music, and shows the off sprite.
    /// Sound effects keep their level either way.
    /// </summary>
    private void TriggetSound(){
        
        if(soundOn)
        {
            SetMusicLvl (0);
            GetComponent<Image> ().sprite = soundOnImage;
        }
        else 
        {
            SetMusicLvl (-80);
            GetComponent<Image> ().sprite = soundOfImage;
        }
    }

}

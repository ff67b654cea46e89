/*
 * Plays a one-shot sound on the object's AudioSource, using the FxType value as an index into fx.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public enum FxType { clickButton, warning2 }

    public AudioClip[] fx;
    private AudioSource source;

    private void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    public void playFx(FxType type)
    {
        // fx must follow the enum order; MainGame.createScene fills it that way.
        source.PlayOneShot(fx[(int)type]);
    }
}

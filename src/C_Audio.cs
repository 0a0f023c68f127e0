using UnityEngine;

/// <summary>
/// Plays the game's sounds by index through the scene's AudioSource.
/// </summary>
public class C_Audio : MonoBehaviour
{
    #region Data
    private static C_Audio mc_this;
    private AudioSource mc_source;

    [SerializeField]
    private AudioClip[] mmh_clips;
    #endregion

    #region Methods
    private void Awake()
    {
        mc_this = this;
        mc_source = GetComponent<AudioSource>();
    }

    public static void f_PlayOneShot(int _index)
    {
        mc_this.mc_source.PlayOneShot(mc_this.mmh_clips[_index]);
    }
    #endregion
}

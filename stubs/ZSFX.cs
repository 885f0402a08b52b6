// Stand-in for the game's sound effect component: the fields the plug-in sets and an Awake for
// its patch to follow. The game's own Awake work (its audio source) is not rebuilt.
using UnityEngine;

public class ZSFX : MonoBehaviour
{
    public AudioClip[] m_audioClips = new AudioClip[0];
    public float m_maxVol = 1;
    public float m_minVol = 1;
    public float m_vol = 1;

    private void Awake() { }
}
